using UnityEngine;

/// <summary>
/// Clears every score flag when anything enters its trigger, so points stop changing until movement
/// sets them again.
/// </summary>
public class DisableOverrideOnResistorExit : MonoBehaviour {

	public GameObject scoreObject;
	private Score scoreFunctions;

	// Use this for initialization
	void Start () {
		scoreObject = GameObject.Find ("Scorekeeper");
		scoreFunctions = scoreObject.GetComponent<Score> ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D (Collider2D  col) {
		scoreFunctions.disableOverride ();
	}
}
