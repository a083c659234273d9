// The player's build list: each scene that the code loads and that has code here, built in code with the
// objects that the scripts find by name, their components, inspector values and blank placeholder art.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// A scene's position in Host.buildList is its build index, so the order here fixes the
	/// indexes. Clearing first keeps a second Register from appending duplicates.
	/// </summary>
	public static void Register () {
		Host.buildList.Clear ();
		Add ("splash", Splash);
		Add ("car_select", CarSelect);
		Add ("market", Market);
		Add ("SwipeControlXYHorizontal", Countdown);
		// The five playable names take indexes 4 to 8 and share one builder, which reads the
		// loaded scene name to vary itself.
		foreach (string name in new[] { "scene", "venice", "amazon", "nepal", "cairo" }) {
			Add (name, Playable);
		}
		Add ("Credits", Credits);
		Add ("start_scene", StartScene);
		Add ("highscore", Highscore);
		Add ("more", More);
	}

	public static void Add (string name, Action build) {
		// Names are not checked; with a duplicate name, a lookup by FindIndex such as
		// Application.LoadLevel(string) reaches only the first.
		Host.buildList.Add (new KeyValuePair<string, Action> (name, build));
	}

	/// <summary>
	/// Every plain object sits at z 0; x and y default to the origin.
	/// </summary>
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
		// A Text is added only when text is non-null; an empty string still adds one, giving a
		// label with no text.
		if (text != null) o.AddComponent<Text> ().text = text;
		return o;
	}

	/// <summary>
	/// Placeholder assets carry only a name, plus a size for textures, which is 64 by 64 unless
	/// given.
	/// </summary>
	static Sprite Art (string name) { return new Sprite { name = name }; }
	static Texture2D Tex (string name, int width = 64, int height = 64) { return new Texture2D (width, height) { name = name }; }
	static GUISkin Skin (string name) { return new GUISkin { name = name }; }

	/// <summary>
	/// Used by the non-playable scenes; Playable builds its own camera with more components.
	/// </summary>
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
		// 24 ids, achievement_0 to achievement_23.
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
		// Ten car slots: slot 0 uses car0, and slots 1 to 9 use carN_locked; all are 400 by 300.
		c.img = Enumerable.Range (0, 10).Select (i => Tex (i == 0 ? "car0" : "car" + i + "_locked", 400, 300)).ToArray ();
		// picunlock, pricelevel and levelname each hold nine entries, one fewer than img and
		// locklevel, which hold ten.
		c.picunlock = Enumerable.Range (1, 9).Select (i => Tex ("car" + i, 400, 300)).ToArray ();
		c.locklevel = new int[10];
		// Every locklevel entry is 0 except slot 0, which is set to 1.
		c.locklevel[0] = 1;
		c.pricelevel = new[] { 200, 500, 1000, 1500, 2000, 3000, 4000, 5000, 6000 };
		c.levelname = new[] { "JET SKI", "SURFBOARD", "CANOE", "RAFT", "DINGHY", "KAYAK", "SPEEDBOAT", "YACHT", "SUBMARINE" };
		c.dot = new[] { Tex ("dot", 16, 16), Tex ("dot_current", 16, 16) };
		c.newskin2 = Skin ("newskin2");
		c.debugBoxStyle = new GUIStyle ();
	}

	/// <summary>
	/// Eleven prices from 0 to 4000. Each call makes a new array, so the three market lists do not
	/// share one array.
	/// </summary>
	static int[] Prices () { return new[] { 0, 100, 200, 300, 500, 700, 1000, 1500, 2000, 3000, 4000 }; }

	static void Market () {
		Camera ();
		// Each gets an empty Text and no parent.
		foreach (string t in new[] { "ltext", "ctext", "Text 0", "Text 1", "Text 2" }) Ui (t, null, "");
		// The inner Ui call builds the parent panel first; the Text child is then attached to it.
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

	/// <summary>
	/// Counts the templates built since Playable last reset it; it sets each template's x.
	/// </summary>
	static int templates;

	// A template that a spawner clones by name waits far off, where play never reaches it.
	static GameObject Template (string name) {
		// The first template lands at (-1020, -100) and the second at (-1040, -100), each one 20
		// units further left, so no two overlap.
		templates++;
		return Obj (name, -1000 - 20 * templates, -100);
	}

	/// <summary>
	/// Scales the object to width by height and gives it placeholder art and a trigger collider.
	/// </summary>
	static GameObject Solid (GameObject o, float width, float height, string art) {
		o.transform.localScale = new Vector3 (width, height, 1);
		o.AddComponent<SpriteRenderer> ().sprite = Art (art);
		o.AddComponent<PolygonCollider2D> ().isTrigger = true;
		return o;
	}

	// An attacker or pick-up moved by the move script at speed, to the left.
	static GameObject Mover (string name, float width, float height, float speed) {
		GameObject o = Solid (Template (name), width, height, name);
		move m = o.AddComponent<move> ();
		// A negative x moves the object left at speed units. Speed 0 (missiles, pick-ups,
		// piranhas) leaves a still template whose move maxvelocity is 0.
		m.velocity = new Vector3 (-speed, 0, 0);
		m.maxvelocity = speed;
		return o;
	}

	// Blank placeholder art, named after the object, for one that the screen draws.
	static GameObject WithSprite (GameObject o) {
		o.AddComponent<SpriteRenderer> ().sprite = Art (o.name);
		return o;
	}

	/// <summary>
	/// A kinematic body, so scripts move it and physics does not push it.
	/// </summary>
	static GameObject Body (GameObject o) {
		o.AddComponent<Rigidbody2D> ().isKinematic = true;
		return o;
	}

	// The playable scene; one builder serves every playable name, with the background panels that the name needs.
	public static void Playable () {
		// The scene name chooses the number of background panels below.
		string level = Application.loadedLevelName;
		// Reset on each build, so template positions are the same on every load of a playable
		// scene instead of moving further left each time.
		templates = 0;

		// Placed at y 2, unlike the other scenes' camera at the origin.
		GameObject cam = Obj ("Main Camera", 0, 2);
		cam.AddComponent<Camera> ();
		// Marked as playing from the start.
		cam.AddComponent<AudioSource> ().isPlaying = true;
		cam.AddComponent<CameraBG> ().timeConstant = 0.05f;
		cam.AddComponent<CameraMoveScript> ();
		cam.AddComponent<GoogleMobileAdsDemoScript> ();

		GameObject watr = Obj ("watr");
		watr.AddComponent<bglooper> ();
		guiloader gui = watr.AddComponent<guiloader> ();
		gui.m0 = Skin ("pausebutton"); gui.m1 = Skin ("restart"); gui.m2 = Skin ("resume"); gui.m3 = Skin ("home"); gui.m4 = Skin ("rate");
		gui.myskin = Skin ("day"); gui.myskin1 = Skin ("day1"); gui.newskin = Skin ("gameover"); gui.newskin2 = Skin ("night");
		// Six key values, 1 to 6.
		watr.AddComponent<keyloader> ().keyvalue = new[] { 1, 2, 3, 4, 5, 6 };
		watr.AddComponent<enemyloader> ();
		watr.AddComponent<coinloader> ().bkg = new[] { Art ("iceberg"), Art ("island") };
		watr.AddComponent<powerup> ();
		powerup_timer bars = watr.AddComponent<powerup_timer> ();
		bars.maxHealth = new float[] { 100, 100, 100 };
		bars.curHealth = new float[] { 100, 100, 100 };
		// Three parallel arrays, index-matched with the three fgImage textures; each bar starts at
		// 100 of 100, and barDisplay starts at 0.
		bars.barDisplay = new float[3];
		// Ten values counting down from 10 to 1.
		bars.values = new float[] { 10, 9, 8, 7, 6, 5, 4, 3, 2, 1 };
		bars.bgImage = Tex ("bar");
		bars.fgImage = new[] { Tex ("tankbar"), Tex ("flybar"), Tex ("invisiblebar") };
		pause p = watr.AddComponent<pause> ();
		p.m0 = Skin ("pause0"); p.m1 = Skin ("pause1"); p.m2 = Skin ("pause2"); p.m3 = Skin ("pause3"); p.m4 = Skin ("pause4");

		// Starts at y 1.75, the same as the float script's waterLevel below.
		GameObject ride = Obj ("ride", 0, 1.75f);
		ride.AddComponent<Rigidbody2D> ();
		ride.AddComponent<SpriteRenderer> ();
		ride.AddComponent<PolygonCollider2D> ();
		// Six separate AudioSource components on the ride.
		for (int i = 0; i < 6; i++) ride.AddComponent<AudioSource> ();
		touchmove tm = ride.AddComponent<touchmove> ();
		tm.minSwipeDistY = 50;
		tm.minSwipeDistX = 50;
		ride.AddComponent<move> ();
		life l = ride.AddComponent<life> ();
		// Ten ride sprites, ride0 to ride9.
		l.ridepic = Enumerable.Range (0, 10).Select (i => Art ("ride" + i)).ToArray ();
		l.speed = 5;
		l.bgImage = Tex ("energybar");
		l.fgImage = Tex ("energy");
		velocity v = ride.AddComponent<velocity> ();
		v.gravity = new Vector3 (0.5f, 0, 0);
		v.maxvelocity = 3;
		v.acceleration = new Vector2 (2, 0);
		v.rocketvelocity = 6;
		ride.AddComponent<invisible_power> ();
		floaat f = ride.AddComponent<floaat> ();
		f.waterLevel = 1.75f;
		f.floatHeight = 1;
		f.bounceDamp = 0.5f;

		// Both water managers share these templates. They are the first templates in the scene, so
		// splash sits at x -1020 and watermesh at x -1040.
		GameObject splash = Template ("splash");
		splash.AddComponent<ParticleSystem> ();
		GameObject mesh = Template ("watermesh");
		mesh.AddComponent<MeshFilter> ();
		mesh.AddComponent<MeshRenderer> ();
		foreach (string n in new[] { "WaterManager1", "WaterManager2" }) {
			Water w = Obj (n).AddComponent<Water> ();
			w.splash = splash;
			w.watermesh = mesh;
			w.mat = new Material { name = "water" };
		}
		foreach (string n in new[] { "IceBerg", "IceBerg 1", "island 1", "island 2" }) {
			// Four obstacles start at x -100, y 1.55, scaled to 1.5, each with art named after it.
			Solid (Obj (n, -100, 1.55f), 1.5f, 1.5f, n).AddComponent<move> ();
		}

		// The panels' own bglooper runs from the start (gamestart ticked); only watr's waits for StartGame.
		int panels = level == "venice" ? 5 : level == "nepal" ? 3 : 4;
		// Row 0 holds three seabed panels and row 1 two sky quads. Row 2 holds the backgrounds
		// from background2 on: venice gets 5 (background2 to background6), nepal 3 and the other
		// scenes 4.
		string[][] rows = { new[] { "seabed", "seabed1", "seabed2" }, new[] { "Quad", "Quad 1" }, Enumerable.Range (2, panels).Select (i => "background" + i).ToArray () };
		for (int row = 0; row < 3; row++) {
			for (int i = 0; i < rows[row].Length; i++) {
				// x steps by 31.01, the same as venicesw, so panels sit end to end at 0, 31.01 and
				// 62.02; y is -4, 0 and 4 for rows 0, 1 and 2.
				GameObject panel = Obj (rows[row][i], 31.01f * i, 4 * row - 4);
				// Only the sky row gets a renderer, and it carries the sky material.
				if (row == 1) panel.AddComponent<MeshRenderer> ().material = new Material { name = "sky" };
				bglooper b = panel.AddComponent<bglooper> ();
				b.gamestart = true;
				b.venicesw = 31.01f;
				b.timeConstant = 0.05f;
			}
		}
		// The sun sits at (15, 6) with placeholder art.
		GameObject theSun = WithSprite (Obj ("sun", 15, 6));
		theSun.AddComponent<LensFlare> ();
		theSun.AddComponent<sun> ();

		// Coins and key are live scene objects, not far-off templates, at x 10 and x 40; their
		// move gets no velocity here.
		Solid (Obj ("coins", 10, 3), 0.5f, 0.5f, "coin").AddComponent<move> ();
		Solid (Obj ("key", 40, 3), 0.5f, 0.5f, "key").AddComponent<move> ();
		// Width, height and leftward speed for each mover; whale and whale shadow share size and
		// speed.
		Mover ("rope boat", 2, 1, 3);
		Mover ("shark", 2, 1, 4);
		Mover ("whale", 3, 1.5f, 2);
		Mover ("whale shadow", 3, 1.5f, 2);
		Mover ("ship_long", 4, 2, 3);
		Mover ("cruise", 4, 2, 3);
		// Missiles are still Movers given a kinematic body and the rocket script.
		foreach (string n in new[] { "missile", "missile_1" }) Body (Mover (n, 1, 0.5f, 0)).AddComponent<rocket> ();
		// The motorboat script goes on four templates, and only motorboat and monkey get a body.
		Body (WithSprite (Template ("motorboat"))).AddComponent<motorboat> ();
		WithSprite (Template ("motorboat_window")).AddComponent<motorboat> ();
		WithSprite (Template ("motorboat_destroy")).AddComponent<motorboat> ();
		Body (WithSprite (Template ("monkey"))).AddComponent<motorboat> ();
		// Four pairs, index 0 to 3. Each pirhana_eat template is still under move, but its
		// piranamove gets maxvelocity 5.
		for (int i = 0; i < 4; i++) {
			WithSprite (Template ("pirhana_come_" + i)).AddComponent<piranalife> ();
			Mover ("pirhana_eat_" + i, 0.7f, 0.7f, 0).AddComponent<piranamove> ().maxvelocity = 5;
		}
		// Three pick-up templates that stand still.
		foreach (string n in new[] { "tank", "fly", "invisible" }) Mover (n, 1, 1, 0);
		// A falling template whose move takes Physics2D.gravity.
		Body (WithSprite (Template ("rocket"))).AddComponent<move> ().gravity = Physics2D.gravity;
		// This template carries both gameover_explode and Explodable.
		GameObject explodable = WithSprite (Template ("Explodable"));
		explodable.AddComponent<gameover_explode> ();
		explodable.AddComponent<Explodable> ();
		WithSprite (Template ("Explosion_06")).AddComponent<gameover_explode> ();

		GameObject canvas = Ui ("Canvas");
		canvas.AddComponent<FirstScreenFunctions> ();
		// The three panels are children of the Canvas.
		foreach (string n in new[] { "MainPanel", "SettingsPanel", "iPanel" }) Ui (n, canvas);
		WithSprite (Obj ("monkey_island", 3, 3));
		Obj ("overlay").AddComponent<onstart> ().startmenu = new[] { Skin ("startmenu") };

		GameObject gpanel = Ui ("GPanel");
		// Five empty labels and three plain elements sit under GPanel.
		foreach (string n in new[] { "cointext", "keytext", "currentscore", "highscore", "mvcscore" }) Ui (n, gpanel, "");
		foreach (string n in new[] { "videobutton", "t500", "fish_gameover" }) Ui (n, gpanel);
		Ui ("pause_panel");
		foreach (string n in new[] { "Panel", "close", "keybutton", "playagain" }) Ui (n);
		// Keymenu starts at zero scale.
		Ui ("Keymenu").transform.localScale = Vector3.zero;
		Ui ("multiplier", null, "");
		Ui ("texttimer", null, "");
	}

	/// <summary>
	/// Each title object gets a loadimage holding the skin that is passed in.
	/// </summary>
	static GameObject Title (string name, float x, float y, GUISkin skin) {
		GameObject o = Obj (name, x, y);
		o.AddComponent<loadimage> ().mySkin = skin;
		return o;
	}

	static void StartScene () {
		GUISkin skin = Skin ("title");
		// Only start gets an AudioSource.
		Title ("start", 0, -1, skin).AddComponent<AudioSource> ();
		// soundpos is an empty object at (7, -3).
		Obj ("soundpos", 7, -3);
		// sound sits at (-50, -50) and mute at (-60, -50), apart from the other titles near the
		// origin.
		Title ("sound", -50, -50, skin);
		Title ("mute", -60, -50, skin);
		Title ("books", -4, -3, skin);
		Title ("hscore", -2, -3, skin);
		Title ("more", 2, -3, skin);
		Title ("rate", 4, -3, skin);
		foreach (string n in new[] { "flying gunda", "carmonkey" }) {
			// carmonkey is at y -2 and flying gunda at y 3, both at x 0, with kinematic bodies and
			// non-trigger box colliders.
			GameObject mover = Title (n, 0, n == "carmonkey" ? -2 : 3, skin);
			mover.AddComponent<Rigidbody2D> ().isKinematic = true;
			mover.AddComponent<BoxCollider2D> ();
		}
		foreach (string n in new[] { "BG-GROUD", "BG-GROUD1" }) {
			// BG-GROUD is at x -8 and BG-GROUD1 at x 8, each stretched to ten units tall, with
			// trigger colliders.
			GameObject ground = Obj (n, n == "BG-GROUD" ? -8 : 8, 0);
			ground.transform.localScale = new Vector3 (1, 10, 1);
			ground.AddComponent<BoxCollider2D> ().isTrigger = true;
		}
	}

	static void Highscore () {
		// Power gets no components, only its name.
		Obj ("Power");
		display d = Obj ("display").AddComponent<display> ();
		d.mySkin = Skin ("gameover");
		d.m0 = Skin ("kills"); d.m1 = Skin ("score"); d.m2 = Skin ("home"); d.m3 = Skin ("share");
		// Seven button skins, m0 to m6, join a gameover skin and a 64 by 64 background texture.
		d.m4 = Skin ("replay"); d.m5 = Skin ("rate"); d.m6 = Skin ("m6");
		d.t = Tex ("background");
	}

	static void More () {
		Obj ("levelscript").AddComponent<levelscript> ();
	}
}
