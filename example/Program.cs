// The host, doing the engine's part for the scripts in src/: it builds their scenes and runs the frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Registers builders for two scenes, loads the main menu, then runs one engine frame per input
// line, using that line's space-separated words as the held buttons. While a Menu object exists,
// the words Start and Quit also go to the menu script. After each frame it writes the scene name,
// adding the score text and the electron's height once an Electron exists. It stops at the end of
// input or when Engine.quit is set.
Game.Run (Console.In, Console.Out);

public static class Game {

	public static void Register () {
		Engine.scenes["MainMenu"] = () => Place ("Menu", 0).AddComponent<UIManagerScript> ();
		Engine.scenes["Scene1"] = () => {
			Score score = Place ("Scorekeeper", 0).AddComponent<Score> ();
			score.scoreUI = new Text { text = "0" };
			GameObject electron = Place ("Electron", -5);
			electron.layer = 8;
			electron.AddComponent<Rigidbody2D> ();
			electron.AddComponent<Collider2D> ();
			Movement movement = electron.AddComponent<Movement> ();
			movement.vSpeed = 20;
			movement.scoreObject = score.gameObject;
			Spawning spawning = Place ("Spawner", 8).AddComponent<Spawning> ();
			// Prefabs stay out of Engine.objects, so they run no frames, touch nothing and cannot
			// be found by Find; copies made by Instantiate join the scene at the prefab's
			// position.
			spawning.proton = Place ("Proton", 8, false);
			spawning.proton.AddComponent<Rigidbody2D> ();
			spawning.proton.AddComponent<Collider2D> ();
			spawning.proton.AddComponent<ProtonKill> ();
			spawning.resistor = Place ("Resistor", 8, false);
			spawning.resistor.AddComponent<Collider2D> ().size = new Vector2 (2, 4);
			spawning.resistor.AddComponent<Resistor> ();
			// Far left, past the electron: the trigger that clears the override, then the wall.
			GameObject exit = Place ("ResistorExit", -9);
			exit.AddComponent<Collider2D> ().size = new Vector2 (1, 100);
			exit.AddComponent<DisableOverrideOnResistorExit> ();
			GameObject wall = Place ("Wall", -11);
			wall.AddComponent<Collider2D> ().size = new Vector2 (1, 100);
			wall.AddComponent<ProtonKiller> ();
		};
	}

	// A prefab is built but left out of the scene.
	static GameObject Place (string name, float x, bool inScene = true) {
		GameObject gameObject = new GameObject (name);
		gameObject.transform.position = new Vector3 (x, 0, 0);
		if (inScene) Engine.objects.Add (gameObject);
		return gameObject;
	}

	public static void Run (TextReader input, TextWriter output) {
		Register ();
		Engine.Load ("MainMenu");
		string line;
		// Engine.quit is tested before ReadLine, so no input after the frame that sets it is read.
		while (!Engine.quit && (line = input.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// Looked up again on every line because a scene change requested through
			// SceneManager.LoadScene takes effect at the end of Engine.Frame, so the output for
			// that frame already names the new scene.
			UIManagerScript menu = GameObject.Find ("Menu")?.GetComponent<UIManagerScript> ();
			if (menu != null && words.Contains ("Start")) menu.StartGame ();
			if (menu != null && words.Contains ("Quit")) menu.LOLQUITGAME ();
			Engine.Frame (words);
			GameObject electron = GameObject.Find ("Electron");
			output.WriteLine (electron == null ? Engine.scene : Engine.scene + " score " + GameObject.Find ("Scorekeeper").GetComponent<Score> ().scoreUI.text + " height " + electron.transform.position.y.ToString ("0.00"));
		}
	}
}
