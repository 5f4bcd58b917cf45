using UnityEngine;

public class Movement : MonoBehaviour {

    public int vSpeed;

    private Rigidbody2D electronBody;

	private float previousPosition;
	private int counter;

	public GameObject scoreObject;
	private Score scoreFunctions;

    // Use this for initialization
    void Start () {
        electronBody = this.gameObject.GetComponent<Rigidbody2D>();

		counter = 0;

		scoreFunctions = scoreObject.GetComponent<Score> ();
    }
	
	// Update is called once per frame
	void Update () {

		// Used to move the electron up, increased climb speed when the electron is falling
		if (Input.GetButton ("Jump")) {
			electronBody.drag = 0;
			// This if statement increases the climb speed when the electron is falling.
			if (electronBody.velocity.y < 0) {
				// Doubled force while moving the opposite way makes direction reversals quicker.
				electronBody.AddForce (Vector2.up * vSpeed * 2);
			} else {
				electronBody.AddForce (Vector2.up * vSpeed);
			}
		} 
		// Used to move the electron down, increased drop speed when the electron is rising.
		else if (Input.GetButton ("Fall")) {
			electronBody.drag = 0;
			// When rising increase the speed it falls at
			if (electronBody.velocity.y > 0) {
				electronBody.AddForce (Vector2.down * vSpeed * 2);
			} else {
				// Otherwise fall at normal speed
				electronBody.AddForce (Vector2.down * vSpeed);
			}
		} else {
			// High drag while no button is held lets the body settle, which is what makes idle
			// detection possible.
			electronBody.drag = 10;
		}

		// Every 5 updates, check to see whether the score needs to update
		counter++;
		// Samples position every 5 frames; the first check compares against 0 because
		// previousPosition starts unset.
		if (counter % 5 == 0) {
			UpdateScore (previousPosition);
			previousPosition = this.gameObject.transform.position.y;
		}
			
    }

	void UpdateScore(float prevPos) {
		// Exact float equality, so any drift at all counts as moving and raises points.
		if (this.gameObject.transform.position.y == prevPos) {
			scoreFunctions.decreasePoints ();
		} else {
			scoreFunctions.increasePoints ();
		}
	}
}
