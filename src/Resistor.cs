/*
 * Moves 0.1 units left every frame; while a layer 8 collider is inside its trigger, the
 * Scorekeeper's score is forced upward.
 */
using UnityEngine;

public class Resistor : MonoBehaviour {

	public GameObject scoreObject;
	private Score scoreFunctions;

	// Use this for initialization
	void Start () {
		scoreObject = GameObject.Find ("Scorekeeper");
		scoreFunctions = scoreObject.GetComponent<Score> ();
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.Translate (-0.1f, 0, 0);
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.layer == 8) {
			scoreFunctions.enableOverride (true);
		}
	}

	/// <summary>
	/// Leaving flips the override to subtracting instead of clearing it.
	/// </summary>
	void OnTriggerExit2D (Collider2D col) {
		if (col.gameObject.layer == 8) {
			scoreFunctions.enableOverride (false);
		}
	}
}
