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

	public static bool Logged (string text) { return Host.log.Any (l => l.Contains (text)); }
}
