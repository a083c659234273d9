using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the player as a first launch (no saved values) and drives it with its own commands.
public static class Run {

	public static string Prefs = Path.Combine (Path.GetTempPath (), "tests-playerprefs.txt");

	public static void Launch (int seed = 1) {
		File.Delete (Prefs);
		Random.InitState (seed);
		Player.Start (Prefs);
	}

	public static void Do (params string[] commands) {
		foreach (string c in commands) Player.Run (c);
	}

	public static T Get<T> (string name) where T : class { return GameObject.Find (name).GetComponent<T> (); }

	public static float Scale (string name) { return GameObject.Find (name).transform.localScale.x; }

	public static string Text (string name) { return Get<UnityEngine.UI.Text> (name).text; }

	public static bool Logged (string text) { return Host.log.Any (l => l.Contains (text)); }
}

// The playable scene, from its main menu.
public static class Play {

	public static GameObject Ride { get { return GameObject.Find ("ride"); } }
	public static GameObject Watr { get { return GameObject.Find ("watr"); } }

	public static void Start (int seed = 1) {
		Run.Launch (seed);
		Run.Do ("load scene", "wait 0.1", "click Canvas StartGame");
	}

	// Puts a clone of the scene's template at x, y, as the spawners do.
	public static GameObject Spawn (string template, float x, float y) {
		GameObject t = GameObject.Find (template);
		return (GameObject)Object.Instantiate (t, new Vector3 (x, y, 0), t.transform.rotation);
	}

	public static bool Over { get { return Watr.GetComponent<guiloader> ().gameover || Watr.GetComponent<keyloader> ().keymenu; } }
}
