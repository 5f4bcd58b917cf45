/*
 * Button handlers that load the scene Scene1 or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManagerScript : MonoBehaviour {

	public void StartGame() {
        SceneManager.LoadScene ("Scene1");
	}
    
    public void LOLQUITGAME() {
        Application.Quit ();
    }
}
