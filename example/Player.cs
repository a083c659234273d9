// The player: the engine's host part and no more. It holds the build list (Scenes.cs), starts on
// scene 0 and reads one command a line from the file named as its argument, else from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Player {

	public static void Main (string[] args) {
		Start ("playerprefs.txt");
		TextReader input = args.Length > 0 ? new StreamReader (args[0]) : Console.In;
		string line;
		// The quit flag is tested before each read, so once a command sets it no further line is
		// taken; end of input also ends the loop.
		while (!Host.quit && (line = input.ReadLine ()) != null) {
			Run (line);
		}
	}

	/// <summary>
	/// Order matters: the build list must be filled before Host.Load(0) runs, and Scenes.Register
	/// puts splash at index 0.
	/// </summary>
	public static void Start (string prefsFile) {
		Scenes.Register ();
		Host.Reset (prefsFile);
		Host.Load (0);
	}

	static List<string> Words (string line) {
		var words = new List<string> ();
		// Splitting on double quotes leaves the quoted text at odd indexes. Those parts get a
		// leading quote as a mark and are kept whole, while the rest are split on spaces and tabs.
		// Example: click "Main Camera" left gives click, Main Camera, left.
		foreach (string part in line.Trim ().Split ('"').Select ((p, i) => i % 2 == 1 ? "\"" + p : p)) {
			if (part.StartsWith ("\"")) words.Add (part.Substring (1));
			else words.AddRange (part.Split (new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
		}
		return words;
	}

	/// <summary>
	/// Invariant culture, so 0.5 reads the same on a machine whose locale uses a decimal comma; a
	/// word that is not a number throws.
	/// </summary>
	static float Number (string word) { return float.Parse (word, System.Globalization.CultureInfo.InvariantCulture); }

	public static void Wait (float seconds) {
		// Rounds seconds / Host.frame to a whole frame count, with halves going to even, so a wait
		// of at most half a frame steps nothing; quitting mid-wait ends the loop.
		for (int i = (int)Math.Round (seconds / Host.frame); i > 0 && !Host.quit; i--) Host.Step ();
	}

	static void Touch (TouchPhase phase, float x, float y) {
		// Each call holds one touch phase for exactly one stepped frame, which is how swipe gives
		// scripts a Began, a Moved and an Ended frame in turn.
		Host.touch = new UnityEngine.Touch { phase = phase, position = new Vector2 (x, y) };
		Host.Step ();
	}

	// Runs one command; an object or scene that is not there is said, and nothing happens.
	public static void Run (string line) {
		List<string> w = Words (line);
		if (w.Count == 0 || w[0].StartsWith ("#")) return;
		Host.Print ("> " + line.Trim ());
		// Nothing can be pressed before a new scene's first frame.
		if ((w[0] == "click" || w[0] == "mouse") && Host.unstarted) Host.Step ();
		// Looked up for any command with a second word, though only click and mouse use it; an
		// object that is not found gives null.
		GameObject target = w.Count > 1 ? GameObject.Find (w[1]) : null;
		switch (w[0]) {
		case "load":
			int index = Host.SceneIndex (w[1]);
			if (index < 0) Host.Print ("No scene " + w[1] + " in the build list");
			else Host.Load (index);
			break;
		case "wait":
			Wait (Number (w[1]));
			break;
		case "click":
		case "mouse":
			if (target == null) { Host.Print ("No active object " + w[1]); break; }
			if (w[0] == "mouse") Host.Mouse (target);
			else Host.Click (target, w[2], w.Count > 3 ? w[3] : null);
			Host.Step ();
			break;
		case "tap":
			Host.tap = new Vector2 (Number (w[1]), Number (w[2]));
			Host.Step ();
			break;
		case "swipe":
			float x1 = Number (w[1]), y1 = Number (w[2]), x2 = Number (w[3]), y2 = Number (w[4]);
			// Frames defaults to 1. For swipe 0 0 300 0 3 the touch is Began at 0, Moved at 100,
			// 200 and 300, then Ended at 300, five frames stepped in all.
			int frames = w.Count > 5 ? int.Parse (w[5]) : 1;
			Touch (TouchPhase.Began, x1, y1);
			for (int i = 1; i <= frames; i++) Touch (TouchPhase.Moved, x1 + (x2 - x1) * i / frames, y1 + (y2 - y1) * i / frames);
			Touch (TouchPhase.Ended, x2, y2);
			break;
		case "key":
			// Only the word escape holds the key; key with any other word, or none, clears
			// Host.escape and still steps one frame.
			Host.escape = w.Count > 1 && w[1] == "escape";
			Host.Step ();
			break;
		case "show":
			Host.Print ("Scene " + Application.loadedLevel + " \"" + Application.loadedLevelName + "\"");
			foreach (string s in Host.Show ()) Host.Print ("  " + s);
			GameObject ride = GameObject.Find ("ride");
			if (ride != null) Host.Print ("  ride at " + ride.transform.position);
			Host.Print ("  PlayerPrefs: " + string.Join (" ", PlayerPrefs.All));
			break;
		case "quit":
			Host.quit = true;
			break;
		default:
			Host.Print ("Unknown command " + w[0]);
			break;
		}
	}
}
