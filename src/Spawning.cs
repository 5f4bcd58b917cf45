using UnityEngine;

public class Spawning : MonoBehaviour {

    public GameObject proton; // Proton that's to be spawned
    public GameObject resistor; // Resistor that's to be spawned

    GameObject spawnedObject; // Object spawned from the two above
    Vector2 v; // Random direction the spawned proton is pushed in

	// Use this for initialization
	void Start () {
		// Protons start after 1s and repeat every 2s; resistors start after 2s and repeat every
		// 15s.
		InvokeRepeating ("SpawnProton", 1f, 2f);
		InvokeRepeating ("SpawnResistor", 2f, 15f);
	}
	
	// Update is called once per frame
	void Update () {

	}

	// Spawns a proton and pushes it in a random direction between given values
	void SpawnProton() {
		spawnedObject = Instantiate (proton);
		// X is always negative, so protons move left; Y varies from -5 to 5, and the impulse is
		// doubled.
		v = new Vector2 (Random.Range (-5.0f, -2.0f), Random.Range (-5.0f, 5.0f));
		spawnedObject.GetComponent<Rigidbody2D> ().AddForce (v * 2, ForceMode2D.Impulse);
	}

	// Spawns a resistor
	void SpawnResistor() {
		spawnedObject = Instantiate (resistor);
	}
}
