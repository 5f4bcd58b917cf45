/*
 * Checks the Scene1 rules by calling Engine.Frame directly, and checks the menu and the output
 * format through Game.Run. Each test loads a fresh Scene1, which clears the static objects, timers
 * and contacts, and most tests remove the spawner. It then places prefab copies at chosen x
 * positions, runs frames with the given buttons held and asserts on score text, velocity, position
 * or the current scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

// One class, since the engine's state is static.
public class GameTests {

	// Without the spawner, unless a test wants its random protons.
	static Spawning Scene1 (bool keepSpawner = false) {
		Game.Register ();
		Engine.Load ("Scene1");
		GameObject spawner = GameObject.Find ("Spawner");
		// The removed spawner never starts and so spawns nothing, but its Spawning component still
		// gives tests the proton and resistor prefabs.
		if (!keepSpawner) Engine.objects.Remove (spawner);
		return spawner.GetComponent<Spawning> ();
	}

	static GameObject Place (GameObject prefab, float x) {
		GameObject copy = MonoBehaviour.Instantiate (prefab);
		copy.transform.position = new Vector3 (x, 0, 0);
		return copy;
	}

	static void Frames (int count, params string[] buttons) {
		for (int i = 0; i < count; i++) Engine.Frame (buttons);
	}

	static string ScoreText () => GameObject.Find ("Scorekeeper").GetComponent<Score> ().scoreUI.text;

	[Fact]
	public void MenuStartLoadsScene1AndQuitEndsTheProgram () {
		StringWriter output = new StringWriter ();
		Game.Run (new StringReader ("\nStart\nJump\n"), output);
		// The empty line runs a menu frame and the Start frame ends in Scene1. In the Jump frame
		// the velocity reaches 1/3, so the electron rises 1/3 × 1/60 ≈ 0.0056, printed as 0.01.
		Assert.Equal ("MainMenu\nScene1 score 0 height 0.00\nScene1 score 0 height 0.01\n", output.ToString ());
		output = new StringWriter ();
		Game.Run (new StringReader ("Quit\nStart\n"), output);
		Assert.Equal ("MainMenu\n", output.ToString ());
	}

	[Fact]
	public void JumpAndFallPushWithDoubleForceAgainstTheMotionAndIdleDragSlowsTheElectron () {
		Scene1 ();
		Rigidbody2D body = GameObject.Find ("Electron").GetComponent<Rigidbody2D> ();
		Engine.Frame ("Jump");
		Assert.Equal (1 / 3f, body.velocity.y, 5);
		Engine.Frame ("Fall");
		Assert.Equal (-1 / 3f, body.velocity.y, 5);
		Engine.Frame ("Jump");
		Assert.Equal (1 / 3f, body.velocity.y, 5);
		Engine.Frame ();
		// With no button held, the stub divides velocity by 1 + drag × dt, so this expects a drag
		// of 10 on the idle frame.
		Assert.Equal (1 / 3f / (1 + 10 / 60f), body.velocity.y, 5);
	}

	[Fact]
	public void EveryFiveFramesAStillElectronLowersTheScoreAndAMovingOneRaisesIt () {
		Scene1 ();
		Frames (10);
		Assert.Equal ("-1", ScoreText ());
		Frames (20, "Jump");
		Assert.Equal ("1", ScoreText ());
	}

	[Fact]
	public void AResistorForcesTheScoreUpWhileTheElectronIsInsideAndDownOnceItHasLeft () {
		GameObject resistor = Place (Scene1 ().resistor, -4.95f);
		// Still inside: the forced rise cancels the fall; moving, it rises once, then the forced fall cancels the rise.
		Frames (10);
		Assert.Equal ("0", ScoreText ());
		Frames (15, "Jump");
		Assert.Equal ("1", ScoreText ());
		// Moving from -4.95 to -7.45 in 25 frames is 0.1 a frame, or 6 units a second.
		Assert.Equal (-7.45f, resistor.transform.position.x, 3);
	}

	[Fact]
	public void TheResistorExitTriggerClearsTheOverride () {
		// The resistor leaves the electron by frame 3 and enters the trigger at frame 13.
		Place (Scene1 ().resistor, -6.25f);
		Frames (25, "Jump");
		Assert.Equal ("2", ScoreText ());
	}

	[Fact]
	public void ProtonsSpawnFromOneSecondEveryTwoAndResistorsFromTwoSeconds () {
		Scene1 (true);
		// With timers counted at 60 frames a second, a one-second delay set in Start during frame
		// 1 falls due at frame 61 and a two-second one at frame 121. A two-second repeat then
		// brings the next proton at frame 181.
		Frames (60);
		Assert.Null (GameObject.Find ("Proton"));
		Engine.Frame ();
		GameObject proton = GameObject.Find ("Proton");
		Assert.Null (GameObject.Find ("Resistor"));
		Assert.InRange (proton.GetComponent<Rigidbody2D> ().velocity.x, -10, -4);
		Engine.objects.Remove (proton);
		Frames (60);
		Assert.NotNull (GameObject.Find ("Resistor"));
		Assert.Null (GameObject.Find ("Proton"));
		Frames (60);
		Assert.NotNull (GameObject.Find ("Proton"));
	}

	[Fact]
	public void AProtonEndsTheRoundOnlyWhenItTouchesTheElectron () {
		GameObject proton = Scene1 ().proton;
		// At -9 the proton overlaps the exit trigger but is 4 units from the electron, more than
		// the 1 unit at which two unit boxes overlap; at -5 it sits right on the electron.
		Place (proton, -9);
		Engine.Frame ();
		Assert.Equal ("Scene1", Engine.scene);
		Place (proton, -5);
		Engine.Frame ();
		Assert.Equal ("MainMenu", Engine.scene);
	}

	[Fact]
	public void TheWallDestroysWhateverEntersIt () {
		Place (Scene1 ().resistor, -11);
		Engine.Frame ();
		Assert.Null (GameObject.Find ("Resistor"));
	}
}
