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
		Add ("car_select", CarSelect);
		Add ("market", Market);
		Add ("SwipeControlXYHorizontal", Countdown);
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

	static void CarSelect () {
		Camera ();
		GameObject panel = Ui ("Panel");
		Ui ("Textpanel", panel, "");
		foreach (string b in new[] { "unlock", "getcoins", "cancel", "back" }) Ui (b, panel);
		GameObject video = Ui ("videopanel");
		Ui ("videotext", video, "");
		Ui ("back_video", video);
		Ui ("unity_video", video);
		Ui ("Button");
		Ui ("Button1");
		GameObject o = Obj ("carselect");
		carselect c = o.AddComponent<carselect> ();
		c.swipeCtrl = o.AddComponent<SwipeControlXY> ();
		c.img = Enumerable.Range (0, 10).Select (i => Tex (i == 0 ? "car0" : "car" + i + "_locked", 400, 300)).ToArray ();
		c.picunlock = Enumerable.Range (1, 9).Select (i => Tex ("car" + i, 400, 300)).ToArray ();
		c.locklevel = new int[10];
		c.locklevel[0] = 1;
		c.pricelevel = new[] { 200, 500, 1000, 1500, 2000, 3000, 4000, 5000, 6000 };
		c.levelname = new[] { "JET SKI", "SURFBOARD", "CANOE", "RAFT", "DINGHY", "KAYAK", "SPEEDBOAT", "YACHT", "SUBMARINE" };
		c.dot = new[] { Tex ("dot", 16, 16), Tex ("dot_current", 16, 16) };
		c.newskin2 = Skin ("newskin2");
		c.debugBoxStyle = new GUIStyle ();
	}

	static int[] Prices () { return new[] { 0, 100, 200, 300, 500, 700, 1000, 1500, 2000, 3000, 4000 }; }

	static void Market () {
		Camera ();
		foreach (string t in new[] { "ltext", "ctext", "Text 0", "Text 1", "Text 2" }) Ui (t, null, "");
		Ui ("videotext", Ui ("videopanel"), "");
		Ui ("Textnot", Ui ("notenough"), "");
		market m = Obj ("market").AddComponent<market> ();
		m.tankmarket = Prices ();
		m.flymarket = Prices ();
		m.invikmarket = Prices ();
		m.newskin2 = Skin ("newskin2");
	}

	static void Countdown () {
		Ui ("timer", null, "");
		Obj ("nepaltoload").AddComponent<nepaltoload> ();
		Obj ("gamelevel").AddComponent<gamelevel> ();
	}
}
