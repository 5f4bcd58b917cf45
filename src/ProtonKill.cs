using UnityEngine;
using UnityEngine.SceneManagement;

public class ProtonKill : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D (Collider2D  col) {
		// Only objects on layer 8 end the round, which also sends the game back to the main menu.
		if (col.gameObject.layer == 8) {
			Destroy(col.gameObject);
			SceneManager.LoadScene ("MainMenu");
		}
	}
}
