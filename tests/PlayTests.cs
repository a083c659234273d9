/*
 * Exercises the playable scene end to end through the Run and Play helpers. Every test starts a
 * first launch with seed 1, drives the player with text commands such as load, wait, click, swipe
 * and show, and then inspects scene objects, component fields, saved PlayerPrefs and the Host log.
 * Objects are looked up by name with GameObject.Find, so the scene names used here (ride, watr,
 * Canvas and the templates) must match the scene. The player, scene and static fields are global,
 * which is why the assembly turns off parallel test runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests {


	[Fact]
	public void MainMenuSwapsPanelsAndOpensScreens () {
		Run.Launch ();
		Run.Do ("load scene", "wait 0.1");
		// Panels are shown and hidden by scale, so Run.Scale reads 1 for the visible panel and 0
		// for hidden ones; the menu opens on MainPanel alone.
		Assert.Equal (new[] { 1f, 0f, 0f }, new[] { Run.Scale ("MainPanel"), Run.Scale ("SettingsPanel"), Run.Scale ("iPanel") });
		Run.Do ("click Canvas ShowSettingsPanel");
		Assert.Equal (new[] { 0f, 1f }, new[] { Run.Scale ("MainPanel"), Run.Scale ("SettingsPanel") });
		Run.Do ("click Canvas instruction");
		Assert.Equal (new[] { 0f, 1f }, new[] { Run.Scale ("SettingsPanel"), Run.Scale ("iPanel") });
		// Back from the instructions returns to MainPanel rather than to settings, and the like
		// and rate buttons are checked only through the OpenURL lines they leave in the Host log.
		Run.Do ("click Canvas backfrominstruction", "click Canvas like", "click Canvas rate");
		Assert.Equal (new[] { 1f, 0f }, new[] { Run.Scale ("MainPanel"), Run.Scale ("iPanel") });
		Assert.True (Run.Logged ("OpenURL https://www.facebook.com/telvonex"));
		Assert.True (Run.Logged ("OpenURL https://play.google.com/store/apps/details?id=com.telvonex.swimrun"));
		Run.Do ("click Canvas credits");
		// The credits button saves lastlevel as 4 before loading the Credits scene; the main scene
		// is then loaded again so the market button can be tried from the menu.
		Assert.Equal (4, PlayerPrefs.GetInt ("lastlevel"));
		Assert.Equal ("Credits", Application.loadedLevelName);
		Run.Do ("load scene", "click Canvas market");
		Assert.Equal ("market", Application.loadedLevelName);
	}

	[Fact]
	public void StartGameStartsTheRun () {
		Play.Start ();
		Assert.True (Play.Watr.GetComponent<bglooper> ().gamestart);
		// Starting places the coins template near x 27.3 (one decimal place) and takes the menu
		// objects out of the scene, so Find returns null for each of them.
		Assert.Equal (27.3f, GameObject.Find ("coins").transform.position.x, 1);
		Assert.Null (GameObject.Find ("Canvas"));
		Assert.Null (GameObject.Find ("MainPanel"));
		Assert.Null (GameObject.Find ("monkey_island"));
		Assert.Null (GameObject.Find ("overlay"));
		// After two seconds the ride has moved forward past x 0.5 and floats at the water line
		// near y 1.75.
		Run.Do ("wait 2");
		Assert.True (Play.Ride.transform.position.x > 0.5f);
		Assert.Equal (1.75f, Play.Ride.transform.position.y, 1);
	}

	[Fact]
	public void SwipesJumpSlamAndLand () {
		Play.Start ();
		Rigidbody2D body = Play.Ride.GetComponent<Rigidbody2D> ();
		// A 30-pixel upward swipe is too short to jump, so setjump stays false.
		Run.Do ("wait 1", "swipe 600 200 600 230", "wait 1");
		Assert.False (Play.Ride.GetComponent<touchmove> ().setjump);
		// A 300-pixel upward swipe launches the ride: gravityScale rises to 2.5, the ride climbs
		// above y 4 and tilts nose-up between 0 and 90 degrees.
		Run.Do ("swipe 600 200 600 500", "wait 0.3");
		Assert.Equal (2.5f, body.gravityScale);
		Assert.True (Play.Ride.transform.position.y > 4);
		Assert.True (Play.Ride.transform.eulerAngles.z > 0 && Play.Ride.transform.eulerAngles.z < 90);
		// A downward swipe in the air slams the ride faster than 10 units per second; half a
		// second later it has landed, gravity is back to 1 and the AudioSource at index 1 plays.
		Run.Do ("swipe 600 500 600 200");
		Assert.True (body.velocity.y < -10);
		Run.Do ("wait 0.5");
		Assert.Equal (1f, body.gravityScale);
		Assert.False (Play.Ride.GetComponent<touchmove> ().setjump);
		Assert.True (Play.Ride.GetComponents<AudioSource> ()[1].isPlaying);
		// After a short downward swipe and 0.84 s the ride is back near the surface, between y 0.9
		// and 1.9, and a later long upward swipe still jumps.
		Run.Do ("wait 1", "swipe 600 500 600 490 25", "wait 0.84");
		Assert.InRange (Play.Ride.transform.position.y, 0.9f, 1.9f);
		Run.Do ("swipe 600 200 600 500", "wait 0.3");
		Assert.True (Play.Ride.transform.position.y > 4);
	}

	[Fact]
	public void LongDragPushesTheRideUnderAndEndsTheRun () {
		Play.Start ();
		// A 400-pixel downward drag pushes the ride under, which ends the run: Play.Over is true
		// (game over or key menu) and bglooper.gamestart turns false.
		Run.Do ("wait 0.5", "swipe 600 500 600 100 100");
		Assert.True (Play.Over);
		Assert.False (Play.Watr.GetComponent<bglooper> ().gamestart);
	}

	[Fact]
	public void EnergyDrainsInTheWaterRefillsAboveAndEndsTheRunAtZero () {
		Play.Start ();
		life energy = Play.Ride.GetComponent<life> ();
		Run.Do ("wait 1");
		// The energy bar is an OnGUI box whose width shrinks from 99 after the first second to 89
		// after the third, while showbar is on in the water.
		Assert.Contains ("Box \"energy\" at (30,500,99,20)", Host.drawn);
		Run.Do ("wait 2");
		Assert.True (energy.curHealth < 100 && energy.showbar);
		Assert.Contains ("Box \"energy\" at (30,500,89,20)", Host.drawn);
		// A jump above the water refills energy to 100 and hides the bar.
		Run.Do ("swipe 600 200 600 500", "wait 0.3");
		Assert.Equal (100, energy.curHealth);
		Assert.False (energy.showbar);
		// With the drain speed raised to 200, three seconds empty the bar; curHealth reads exactly
		// 0 and the run has ended.
		energy.speed = 200;
		Run.Do ("wait 3");
		Assert.Equal (0, energy.curHealth);
		Assert.True (Play.Over);
	}

	[Fact]
	public void TheWorldFollowsTheRide () {
		Play.Start ();
		Camera cam = Camera.main;
		Color sky = cam.backgroundColor;
		// The two shared end markers start at 15 and 45, and either IceBerg or island 1 sits at
		// the first one.
		Assert.Equal (15f, SharedVariables.end1);
		Assert.Equal (45f, SharedVariables.end2);
		Assert.Contains (15f, new[] { GameObject.Find ("IceBerg").transform.position.x, GameObject.Find ("island 1").transform.position.x });
		Assert.True (GameObject.Find ("sun").GetComponent<LensFlare> ().enabled);
		Run.Do ("wait 1");
		Assert.NotNull (GameObject.Find ("Splish"));
		Assert.NotEqual (sky, cam.backgroundColor);
		// Teleporting the ride to x 50 moves the camera to x 50 within 0.1 s, pushes end1 to 75 or
		// beyond with an obstacle placed on it, and loops seabed and background2 forward to about
		// 93.03 and 124.04.
		Play.Ride.transform.position = new Vector3 (50, 1.75f, 0);
		Run.Do ("wait 0.1");
		Assert.Equal (50, cam.transform.position.x, 0);
		Assert.True (SharedVariables.end1 >= 75);
		Assert.Contains (SharedVariables.end1, new[] { GameObject.Find ("IceBerg").transform.position.x, GameObject.Find ("island 1").transform.position.x });
		Assert.Equal (93.03f, GameObject.Find ("seabed").transform.position.x, 1);
		Assert.Equal (124.04f, GameObject.Find ("background2").transform.position.x, 1);
		// With CameraBG.timeConstant set to 1, two seconds are enough for the sun's SpriteRenderer
		// to be enabled.
		cam.GetComponent<CameraBG> ().timeConstant = 1;
		Run.Do ("wait 2");
		Assert.True (GameObject.Find ("sun").GetComponent<SpriteRenderer> ().enabled);
	}

	[Fact]
	public void AttackersComeMoveAndGoThenTheMotorboatRush () {
		Play.Start ();
		// Energy drain is set to 0 so the long waits below cannot end the run through exhaustion.
		Play.Ride.GetComponent<life> ().speed = 0;
		GameObject boat = GameObject.Find ("rope boat(Clone)");
		// The rope boat clone present at start moves toward lower x and is destroyed within about
		// five seconds.
		float x = boat.transform.position.x;
		Run.Do ("wait 1");
		Assert.True (boat.transform.position.x < x);
		Run.Do ("wait 4.1");
		Assert.True (boat == null);
		enemyloader e = Play.Watr.GetComponent<enemyloader> ();
		// Pushing mvtime past starttimer plus one, moving the four obstacles to x -100 and making
		// the ride invisible with a negative timer sets up the motorboat phase.
		e.mvtime = e.starttimer + 1;
		Play.Ride.GetComponent<invisible_power> ().isinvisible = true;
		Play.Ride.GetComponent<invisible_power> ().invisbletime = -30;
		foreach (string n in new[] { "IceBerg", "IceBerg 1", "island 1", "island 2" }) GameObject.Find (n).transform.position = new Vector3 (-100, 0, 0);
		Run.Do ("wait 2");
		GameObject motorboat = GameObject.Find ("motorboat(Clone)");
		// The motorboat arrives kinematic at or below y 3.74 with a monkey clone and coinloader
		// switches to waterboat mode; missiles follow within three seconds and a motorboat_window
		// within seven more.
		Assert.True (motorboat.GetComponent<Rigidbody2D> ().isKinematic && motorboat.transform.position.y <= 3.74f);
		Assert.NotNull (GameObject.Find ("monkey(Clone)"));
		Assert.True (Play.Watr.GetComponent<coinloader> ().waterboat);
		Run.Do ("wait 3");
		Assert.True (GameObject.Find ("missile(Clone)") || GameObject.Find ("missile_1(Clone)"));
		Run.Do ("wait 7");
		Assert.NotNull (GameObject.Find ("motorboat_window(Clone)"));
		Run.Do ("wait 15");
		// After 15 more seconds mvc is saved as 1, the ride gets flyinvisible and waterboat mode
		// ends; five seconds later maxvelocity is 3.4 and the saved score is still 0.
		Assert.Equal (1, PlayerPrefs.GetInt ("mvc"));
		Assert.True (Play.Ride.GetComponent<invisible_power> ().flyinvisible);
		Assert.False (Play.Watr.GetComponent<coinloader> ().waterboat);
		Run.Do ("wait 5");
		Assert.Equal (3.4f, Play.Ride.GetComponent<velocity> ().maxvelocity, 3);
		Assert.Equal (0, PlayerPrefs.GetInt ("score"));
	}

	[Fact]
	public void EachIntervalSpawnsOneKindOfAttackerAhead () {
		Play.Start ();
		enemyloader e = Play.Watr.GetComponent<enemyloader> ();
		var kinds = new System.Collections.Generic.HashSet<string> ();
		// Each Swap call adds one attacker kind (the whale comes with its shadow), every new clone
		// starts more than 19 units ahead of the ride, and thirty calls with seed 1 produce all
		// five kinds.
		for (int i = 0; i < 30; i++) {
			int before = e.enemy.Count (o => o != null);
			e.Swap ();
			var added = e.enemy.Where (o => o != null).Skip (before).Select (o => o.name).ToArray ();
			Assert.Contains (string.Join ("+", added), new[] { "rope boat(Clone)", "shark(Clone)", "whale shadow(Clone)+whale(Clone)", "ship_long(Clone)", "cruise(Clone)" });
			Assert.All (e.enemy.Where (o => o != null).Skip (before), o => Assert.True (o.transform.position.x > Play.Ride.transform.position.x + 19));
			kinds.Add (added[0]);
		}
		Assert.Equal (5, kinds.Count);
	}

	[Fact]
	public void SpawnersReuseFreedSlotsAndShortenTheInterval () {
		Play.Start ();
		enemyloader e = Play.Watr.GetComponent<enemyloader> ();
		GameObject[] slots = new GameObject[100];
		// findindex returns the first slot that is null: 1 while slot 0 holds a clone, 0 once the
		// destroyed clone compares equal to null, and -1 when every slot is filled.
		slots[0] = Play.Spawn ("shark", -50, -50);
		Assert.Equal (1, e.findindex (slots));
		Object.Destroy (slots[0]);
		// The short wait is needed because Object.Destroy takes effect only at the end of the
		// frame, so slot 0 is not null before it.
		Run.Do ("wait 0.02");
		Assert.Equal (0, e.findindex (slots));
		for (int i = 0; i < 100; i++) slots[i] = Play.Watr;
		Assert.Equal (-1, e.findindex (slots));
		// Swap is run on the full array; then with gundatime at 50 the spawn interval gunda drops
		// to 3.8, while a gunda already at 2.5 is not reduced further.
		e.enemy = slots;
		e.Swap ();
		e.gundatime = 50;
		Run.Do ("wait 0.02");
		Assert.Equal (3.8f, e.gunda, 3);
		e.gunda = 2.5f;
		e.gundatime = 50;
		Run.Do ("wait 0.02");
		Assert.Equal (2.5f, e.gunda);
	}

	[Fact]
	public void CoinsComeInPatternsAndCountWhenTouched () {
		Play.Start ();
		coinloader c = Play.Watr.GetComponent<coinloader> ();
		var sizes = new System.Collections.Generic.HashSet<int> ();
		for (int i = 0; i < 8; i++) {
			int before = c.enemy.Count (o => o != null);
			// Setting cointimer to 4.99 makes the next frame place a coin pattern; each pattern
			// adds 0, 7, 20 or 25 coins, and the eight rounds with seed 1 give more than one size.
			c.cointimer = 4.99f;
			Run.Do ("wait 0.02");
			sizes.Add (c.enemy.Count (o => o != null) - before);
		}
		Assert.Subset (new System.Collections.Generic.HashSet<int> { 0, 7, 20, 25 }, sizes);
		Assert.True (sizes.Count > 1);
		Assert.All (c.enemy.Where (o => o != null), o => Assert.True (o.transform.position.x > Play.Ride.transform.position.x));
		// A coin placed on the ride is collected within 0.04 s, setting coin_collected to 1 and
		// playing the AudioSource at index 4; a coin left at -50 is gone by the 4.6 s mark.
		Play.Spawn ("coins", Play.Ride.transform.position.x, Play.Ride.transform.position.y);
		Run.Do ("wait 0.04");
		Assert.Equal (1, Play.Watr.GetComponent<guiloader> ().coin_collected);
		Assert.True (Play.Ride.GetComponents<AudioSource> ()[4].isPlaying);
		GameObject coin = Play.Spawn ("coins", -50, -50);
		Run.Do ("wait 4.6");
		Assert.True (coin == null);
		// In waterboat mode the IceBerg sprite is cleared, and leaving the mode gives island 1 its
		// island sprite again.
		c.waterboat = true;
		Run.Do ("wait 0.02");
		Assert.Null (GameObject.Find ("IceBerg").GetComponent<SpriteRenderer> ().sprite);
		c.waterboat = false;
		Run.Do ("wait 0.02");
		Assert.Equal ("island", GameObject.Find ("island 1").GetComponent<SpriteRenderer> ().sprite.name);
	}

	[Fact]
	public void PowerUpsGiveKeysTankFlightAndInvisibility () {
		Play.Start ();
		// Tank level 1 is saved first; a key and a tank placed on the ride are both taken in one
		// step, giving key count 1 and life.powerup.
		PlayerPrefs.SetInt ("tank", 1);
		GameObject ride = Play.Ride;
		Play.Spawn ("key", ride.transform.position.x, ride.transform.position.y);
		Play.Spawn ("tank", ride.transform.position.x, ride.transform.position.y);
		Run.Do ("wait 0.04");
		Assert.Equal (1, PlayerPrefs.GetInt ("key"));
		Assert.True (ride.GetComponent<life> ().powerup);
		// The tank power lasts between 5.84 and 6.24 s from pickup (0.04 + 3 + 2.8 still on, plus
		// 0.4 off), and powerup_timer's first bar is below 100 after three seconds.
		Run.Do ("wait 3");
		Assert.True (Play.Watr.GetComponent<powerup_timer> ().curHealth[0] < 100);
		Run.Do ("wait 2.8");
		Assert.True (ride.GetComponent<life> ().powerup);
		Run.Do ("wait 0.4");
		Assert.False (ride.GetComponent<life> ().powerup);
		// Fly makes the ride kinematic at y 5.15 with a rocket clone and no ride sprite; five
		// seconds later it lands with flyinvisible, half alpha and the ride0 sprite, and full
		// alpha returns four seconds after that.
		Play.Spawn ("fly", ride.transform.position.x, ride.transform.position.y);
		Run.Do ("wait 0.04");
		Assert.True (ride.GetComponent<touchmove> ().fly && ride.GetComponent<Rigidbody2D> ().isKinematic);
		Assert.Equal (5.15f, ride.transform.position.y, 2);
		Assert.NotNull (GameObject.Find ("rocket(Clone)"));
		Assert.Null (ride.GetComponent<SpriteRenderer> ().sprite);
		Run.Do ("wait 5");
		Assert.False (ride.GetComponent<touchmove> ().fly);
		Assert.True (ride.GetComponent<invisible_power> ().flyinvisible);
		Assert.Equal (0.5f, ride.GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal ("ride0", ride.GetComponent<SpriteRenderer> ().sprite.name);
		Run.Do ("wait 4");
		Assert.Equal (1f, ride.GetComponent<SpriteRenderer> ().color.a);
		// The invisible power gives half alpha for five seconds, then full alpha again.
		Play.Spawn ("invisible", ride.transform.position.x, ride.transform.position.y);
		Run.Do ("wait 0.04");
		Assert.True (ride.GetComponent<invisible_power> ().isinvisible);
		Assert.Equal (0.5f, ride.GetComponent<SpriteRenderer> ().color.a);
		Run.Do ("wait 5");
		Assert.False (ride.GetComponent<invisible_power> ().isinvisible);
		Assert.Equal (1f, ride.GetComponent<SpriteRenderer> ().color.a);
	}

	[Fact]
	public void NoPowerUpComesThatTheRideAlreadyHas () {
		Play.Start ();
		// With all three powers active, a poweruptimer of 14.99 lets one frame pass without a fly,
		// tank or invisible clone; with none active, the same step spawns one of them.
		Play.Ride.GetComponent<touchmove> ().fly = true;
		Play.Ride.GetComponent<life> ().powerup = true;
		Play.Ride.GetComponent<invisible_power> ().isinvisible = true;
		Play.Watr.GetComponent<powerup> ().poweruptimer = 14.99f;
		Run.Do ("wait 0.02");
		Assert.Null (GameObject.Find ("fly(Clone)") ?? GameObject.Find ("tank(Clone)") ?? GameObject.Find ("invisible(Clone)"));
		Play.Ride.GetComponent<touchmove> ().fly = false;
		Play.Ride.GetComponent<life> ().powerup = false;
		Play.Ride.GetComponent<invisible_power> ().isinvisible = false;
		Play.Watr.GetComponent<powerup> ().poweruptimer = 14.99f;
		Run.Do ("wait 0.02");
		Assert.NotNull (GameObject.Find ("fly(Clone)") ?? GameObject.Find ("tank(Clone)") ?? GameObject.Find ("invisible(Clone)"));
	}

	[Fact]
	public void TouchingAnAttackerEndsTheRunWithAnExplosion () {
		Play.Start ();
		// A shark clone on the ride blows it up: Explode is logged for the Explodable clone, which
		// is then gone, show draws the Explosion_06 clone but no ride sprite, camera music stops,
		// the ride loses its sprite and collider, gameover is set, and the explosion is gone after
		// 2.1 s.
		Play.Spawn ("shark", Play.Ride.transform.position.x, Play.Ride.transform.position.y);
		Run.Do ("wait 0.04");
		Assert.True (Run.Logged ("Explodable.Explode Explodable(Clone)"));
		Assert.Null (GameObject.Find ("Explodable(Clone)"));
		Run.Do ("show");
		Assert.True (Run.Logged ("Sprite Explosion_06(Clone) at") && !Run.Logged ("Sprite ride"));
		Assert.False (Camera.main.GetComponent<AudioSource> ().isPlaying);
		Assert.Null (Play.Ride.GetComponent<SpriteRenderer> ().sprite);
		Assert.False (Play.Ride.GetComponent<PolygonCollider2D> ().enabled);
		Assert.True (Play.Watr.GetComponent<guiloader> ().gameover);
		Run.Do ("wait 2.1");
		Assert.Null (GameObject.Find ("Explosion_06(Clone)"));
	}

	[Theory]
	[InlineData ("shark", "invisible", false)]
	[InlineData ("shark", "fly", false)]
	[InlineData ("shark", "waterboat", true)]
	[InlineData ("island 1", "waterboat", false)]
	[InlineData ("island 1", "none", true)]
	public void CrashDependsOnThePowerAndTheWaterBoatMode (string what, string state, bool crash) {
		// Invisibility or flight protects the ride from a shark, but waterboat mode does not; an
		// island is harmless in waterboat mode and ends the run otherwise. A crash is read as
		// bglooper.gamestart turning false.
		Play.Start ();
		if (state == "invisible") Play.Ride.GetComponent<invisible_power> ().isinvisible = true;
		if (state == "fly") Play.Ride.GetComponent<touchmove> ().fly = true;
		if (state == "waterboat") Play.Watr.GetComponent<coinloader> ().waterboat = true;
		// A shark is cloned at the origin and then moved onto the ride, while an island is the
		// scene's own object moved there.
		GameObject o = what == "shark" ? Play.Spawn (what, 0, 0) : GameObject.Find (what);
		o.transform.position = Play.Ride.transform.position;
		Run.Do ("wait 0.04");
		Assert.Equal (crash, !Play.Watr.GetComponent<bglooper> ().gamestart);
	}
}
