using UnityEngine;

public class ProtonKiller : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// Destroys whatever enters this trigger, with no layer check.
    /// </summary>
    void OnTriggerEnter2D (Collider2D  coll) {
		Destroy (coll.gameObject);
	}
}
