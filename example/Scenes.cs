// The player's build list: each scene that the code loads and that has code here, built in code with the
// objects that the scripts find by name, their components, inspector values and blank placeholder art.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	public static void Register () {
		Host.buildList.Clear ();
		Add ("splash", Splash);
		Add ("car_select", () => { });
		Add ("market", () => { });
		Add ("SwipeControlXYHorizontal", () => { });
		foreach (string name in new[] { "scene", "venice", "amazon", "nepal", "cairo" }) {
			Add (name, () => { });
		}
		Add ("Credits", Credits);
		Add ("start_scene", () => { });
		Add ("highscore", () => { });
		Add ("more", () => { });
	}

	public static void Add (string name, Action build) {
		Host.buildList.Add (new KeyValuePair<string, Action> (name, build));
	}

	static GameObject Obj (string name, float x = 0, float y = 0) {
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, 0);
		return o;
	}

	// A uGUI element: a RectTransform, with a Text when text is given.
	static GameObject Ui (string name, GameObject parent = null, string text = null) {
		GameObject o = new GameObject (name);
		o.AddComponent<RectTransform> ();
		if (parent != null) o.transform.parent = parent.transform;
		if (text != null) o.AddComponent<Text> ().text = text;
		return o;
	}

	static Sprite Art (string name) { return new Sprite { name = name }; }
	static Texture2D Tex (string name, int width = 64, int height = 64) { return new Texture2D (width, height) { name = name }; }
	static GUISkin Skin (string name) { return new GUISkin { name = name }; }

	static GameObject Camera () {
		GameObject cam = Obj ("Main Camera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<GoogleMobileAdsDemoScript> ();
		return cam;
	}

	static void Splash () {
		Obj ("splash").AddComponent<telvonex> ();
		googleservice g = Obj ("playservice").AddComponent<googleservice> ();
		g.skin = Skin ("playservice");
		g.leaderboard = new[] { "leaderboard_highscore", "leaderboard_mvc" };
		g.achievement = Enumerable.Range (0, 24).Select (i => "achievement_" + i).ToArray ();
	}

	static void Credits () {
		Obj ("credits").AddComponent<tztimer> ();
	}
}
