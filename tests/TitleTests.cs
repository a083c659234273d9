/*
 * Exercises the title, score and ads scenes by scripting clicks, taps, keys and waits through Run,
 * then checking what Host recorded: the GUI draw calls in Host.drawn, the log lines in Host.log
 * and the quit flag. When a target scene is absent, the test checks the loader's "couldn't be
 * loaded" log line instead of a scene change.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests {

	/// <summary>
	/// Counts the log lines that contain the text, so a message written once per frame can be
	/// tallied.
	/// </summary>
	static int Count (string text) { return Host.log.Count (l => l.Contains (text)); }

	[Fact]
	public void TitleScreenButtonsAndSound () {
		Run.Launch ();
		Run.Do ("load start_scene", "wait 0.1");
		Assert.Contains ("Label \"QUEENSGUARD\" at (300,60,900,350) skin title", Host.drawn);
		Assert.True (Run.Get<AudioSource> ("start").isPlaying);
		Run.Do ("mouse start");
		Assert.Equal (1, PlayerPrefs.GetInt ("instruction"));
		Assert.True (Run.Logged ("Scene 'instruction' couldn't be loaded"));
		// The start, books and rate presses are checked only by their log lines, because their
		// target scenes fail to load instead of switching.
		Run.Do ("mouse start", "mouse books", "mouse rate");
		Assert.True (Run.Logged ("Scene 'scene1' couldn't be loaded") && Run.Logged ("Scene 'book1' couldn't be loaded"));
		Assert.True (Run.Logged ("OpenURL https://play.google.com/store/apps/details?id=com.examplestudio.queensguard"));
		Vector3 soundpos = GameObject.Find ("soundpos").transform.position;
		Assert.Equal (soundpos, GameObject.Find ("sound(Clone)").transform.position);
		// Clicking the sound icon pauses audio and replaces it with a mute icon at the soundpos
		// spot. Clicking mute undoes both.
		Run.Do ("mouse sound(Clone)");
		Assert.True (AudioListener.pause);
		Assert.Null (GameObject.Find ("sound(Clone)"));
		Assert.Equal (soundpos, GameObject.Find ("mute(Clone)").transform.position);
		Run.Do ("mouse mute(Clone)");
		Assert.False (AudioListener.pause);
		Assert.NotNull (GameObject.Find ("sound(Clone)"));
		Run.Do ("mouse hscore");
		Assert.Equal ("highscore", Application.loadedLevelName);
		Run.Do ("load start_scene", "mouse more");
		Assert.Equal ("more", Application.loadedLevelName);
		Run.Do ("load start_scene", "key escape");
		Assert.True (Host.quit);
	}

	[Fact]
	public void TitleMoversTurnBackAtTheGroundMarkers () {
		Run.Launch ();
		Run.Do ("load start_scene");
		foreach (string name in new[] { "flying gunda", "carmonkey" }) {
			Transform mover = GameObject.Find (name).transform;
			// Both bounds start at 0. Sampling once per second for 40 s must show the mover going
			// past 6 on each side while staying inside 10.
			float min = 0, max = 0;
			for (int i = 0; i < 40; i++) {
				Run.Do ("wait 1");
				min = Mathf.Min (min, mover.position.x);
				max = Mathf.Max (max, mover.position.x);
			}
			Assert.True (max > 6 && max < 10, name + " max " + max);
			Assert.True (min < -6 && min > -10, name + " min " + min);
		}
	}

	[Fact]
	public void ScoreScreenShowsTheScoresAndItsButtonsWork () {
		Run.Launch ();
		PlayerPrefs.SetInt ("score", 12);
		PlayerPrefs.SetInt ("highscore", 40);
		Run.Do ("load highscore", "wait 0.1");
		Assert.Contains ("Box \"KILLS \\n12\\n HIGH SCORE \\n 40\" at (450,320,330,330) skin score", Host.drawn);
		Assert.Contains ("Label \"GAME OVER !\" at (450,200,330,100) skin gameover", Host.drawn);
		// These are two taps on the bottom button row. The asserts expect one to open a store page
		// and the other to try loading scene1 with no Power object left.
		Run.Do ("tap 740 690", "tap 610 690");
		Assert.True (Run.Logged ("OpenURL https://play.google.com/store/apps/details?id=com.telvonex.queensguard"));
		Assert.Null (GameObject.Find ("Power"));
		Assert.True (Run.Logged ("Scene 'scene1' couldn't be loaded"));
		Run.Do ("tap 350 690");
		Assert.Equal ("start_scene", Application.loadedLevelName);
		Run.Do ("load highscore", "key escape");
		Assert.Equal ("start_scene", Application.loadedLevelName);
		// The wait lets the score screen draw before the tap. The share URL must carry the score
		// of 12 set above, and the tap also quits.
		Run.Do ("load highscore", "wait 0.1", "tap 480 690");
		Assert.True (Run.Logged ("OpenURL http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link="));
		Assert.True (Run.Logged ("&caption=I Scored 12&"));
		Assert.True (Host.quit);
	}

	[Fact]
	public void AdsHarnessShowsAnAdAndRequestsTheBanner () {
		Run.Launch ();
		Run.Do ("load more");
		Assert.True (Run.Logged ("Advertisement.Initialize YOUR_UNITY_ADS_GAME_ID test mode True"));
		Run.Do ("wait 0.1");
		Assert.True (Run.Logged ("BannerView.LoadAd test device SIMULATOR"));
		Assert.True (Run.Logged ("Log: HandleAdLoaded event received."));
		Assert.Contains ("Button \"Show Ad\" at (10,10,150,50)", Host.drawn);
		// Forcing the result to Skipped sets what Advertisement.Show reports, so a tap at (20,20)
		// inside the Show Ad button logs Skipped.
		UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Skipped;
		Run.Do ("tap 20 20");
		Assert.True (Run.Logged ("Advertisement.Show default: Skipped") && Run.Logged ("Log: Skipped"));
		// With initialized cleared, the next 0.02 s frame draws the same button as Waiting....
		UnityEngine.Advertisements.Advertisement.initialized = false;
		Run.Do ("wait 0.02");
		Assert.Contains ("Button \"Waiting...\" at (10,10,150,50)", Host.drawn);
	}

	[Fact]
	public void LogHelpersWriteEachFrame () {
		Run.Launch ();
		new GameObject ("logger").AddComponent<debug> ();
		Animator animator = new GameObject ("fish").AddComponent<Animator> ();
		animator.behaviours.Add (new fish ());
		Run.Do ("wait 0.1");
		// A wait of 0.1 s gives five frames, so each per-frame helper logs five times. fish writes
		// Hello only after ikPass is set.
		Assert.Equal (5, Count ("Log: Amd"));
		Assert.Equal (0, Count ("Log: Hello"));
		animator.ikPass = true;
		Run.Do ("wait 0.1");
		Assert.Equal (5, Count ("Log: Hello"));
	}
}
