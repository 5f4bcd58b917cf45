/*
 * Keeps an integer score that changes every fifth frame according to flags set by the public
 * methods, and shows it in scoreUI every frame. The override flags add to the plain flags rather
 * than replace them, so a plus and a minus can both apply and cancel out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

    public Text scoreUI;

    bool plusPoints;
	bool minusPoints;
	bool plusPointsOverride;
	bool minusPointsOverride;
    int score;
	int counter;

    // Use this for initialization
    void Start () {
        score = 0;
		plusPointsOverride = false;
		minusPointsOverride = false;
    }
	
	// Update is called once per frame
	void Update () {

		// counter starts at 0, so the score can change on frames 0, 5 and 10.
		if (counter % 5 == 0) {
			if (plusPoints || plusPointsOverride) {
				score++;
				Debug.Log ("Points should be increasing");
			}

			if (minusPoints || minusPointsOverride) {
				score--;
				Debug.Log ("Points should be decreasing");
			}
		}

		scoreUI.text = score.ToString ();

		counter++;
    }

	public void increasePoints() {
		Debug.Log ("Increase points again!");
		minusPoints = false;
		plusPoints = true;
	}

	public void decreasePoints() {
		Debug.Log ("Decrease points again!");
		plusPoints = false;
		minusPoints = true;
	}

	public void enableOverride(bool enable) {
		Debug.Log ("Enable plus override");
		if (enable) {
			minusPointsOverride = false;
			plusPointsOverride = true;
		} else {
			plusPointsOverride = false;
			minusPointsOverride = true;
		}
	}

	/// <summary>
	/// After this, the score stays still until another flag setter is called.
	/// </summary>
	public void disableOverride() {
		minusPointsOverride = false;
		plusPointsOverride = false;
		plusPoints = false;
		minusPoints = false;
	}
}
