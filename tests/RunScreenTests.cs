/*
 * Covers the run's HUD, pause menu, game-over panel, key continue, Play Games reporting, sharing
 * and rewarded video, driven through the same command player as the play tests. Crash places a
 * shark clone on the ride and waits 0.1 s, which is how these tests reach game over. Drawn
 * searches the OnGUI calls collected in Host.drawn. Several tests set PlayerPrefs or static stub
 * fields (Advertisement, PlayGamesPlatform) after Run.Launch, so their starting values depend on
 * that order.
 */
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class RunScreenTests {

	static bool Drawn (string what) { return Host.drawn.Any (d => d.Contains (what)); }

	static void Crash () {
		Play.Spawn ("shark", Play.Ride.transform.position.x, Play.Ride.transform.position.y);
		Run.Do ("wait 0.1");
	}

	[Fact]
	public void HudShowsSavedValuesThenTheRunAndFollowsDayAndNight () {
		Run.Launch ();
		// Saved coins 70 and keys 3 appear as menu labels at (80,60) and (930,70); during the run,
		// collected coins and keys move to labels at (610,10) and (1020,10) under the day skin.
		PlayerPrefs.SetInt ("coins", 70);
		PlayerPrefs.SetInt ("key", 3);
		Run.Do ("load scene", "wait 0.1");
		Assert.True (Drawn ("Label \"70\" at (80,60") && Drawn ("Label \"3\" at (930,70"));
		Run.Do ("click Canvas StartGame", "wait 1");
		Play.Spawn ("coins", Play.Ride.transform.position.x, Play.Ride.transform.position.y);
		Run.Do ("wait 0.5");
		Assert.True (Drawn ("at (10,10,400,200) skin day"));
		Assert.True (Drawn ("Label \"1\" at (610,10") && Drawn ("Label \"3\" at (1020,10"));
		guiloader gui = Play.Watr.GetComponent<guiloader> ();
		float distance = gui.timer;
		// While fly is on, one 0.02 s step adds 0.12 to the distance timer, so in flight the timer
		// runs at 6 per second.
		Play.Ride.GetComponent<touchmove> ().fly = true;
		Run.Do ("wait 0.02");
		Assert.Equal (distance + 0.12f, gui.timer, 3);
		Play.Ride.GetComponent<touchmove> ().fly = false;
		// CameraBG.timeConstant 1 brings night within a second, and the HUD switches to the night
		// skin.
		Camera.main.GetComponent<CameraBG> ().timeConstant = 1;
		Run.Do ("wait 1");
		Assert.True (Drawn ("at (10,10,400,200) skin night"));
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilItsButtons () {
		Play.Start ();
		// A tap at (1245,40) hits the pause button: timeScale becomes 0, audio pauses and
		// pause_panel shows, so the ride does not move during a one-second wait.
		Run.Do ("wait 0.5", "tap 1245 40");
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.Equal (1f, Run.Scale ("pause_panel"));
		float x = Play.Ride.transform.position.x;
		Run.Do ("wait 1");
		Assert.Equal (x, Play.Ride.transform.position.x);
		// Unpause restores timeScale and audio; restart also resets timeScale, stops the run and
		// shows an interstitial; home loads scene index 1, again with timeScale 1.
		Run.Do ("click watr unpause", "click watr like", "click watr rate");
		Assert.Equal (new[] { 1f, 0f }, new[] { Time.timeScale, Run.Scale ("pause_panel") });
		Assert.False (AudioListener.pause);
		Assert.True (Run.Logged ("OpenURL https://www.facebook.com/examplestudio"));
		Run.Do ("tap 1245 40", "click watr restart");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Play.Watr.GetComponent<bglooper> ().gamestart);
		Assert.True (Run.Logged ("InterstitialAd.Show"));
		Run.Do ("wait 0.1", "tap 1245 40", "click watr home");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void GameOverBanksTheCoinsOnceAndShowsThePanel () {
		Play.Start ();
		// The 10 saved coins plus the 2 collected are banked at game over as 12, and the score
		// becomes the highscore because a fresh launch has none saved.
		PlayerPrefs.SetInt ("coins", 10);
		Run.Do ("wait 2");
		Play.Spawn ("coins", Play.Ride.transform.position.x, Play.Ride.transform.position.y);
		Play.Spawn ("coins", Play.Ride.transform.position.x, Play.Ride.transform.position.y);
		Crash ();
		Run.Do ("wait 1");
		int score = PlayerPrefs.GetInt ("score");
		Assert.True (score > 0);
		Assert.Equal (12, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (score, PlayerPrefs.GetInt ("highscore"));
		Assert.Equal (1f, Run.Scale ("GPanel"));
		Assert.Equal (new[] { "12", "0", score.ToString (), score.ToString (), "0" }, new[] { "cointext", "keytext", "currentscore", "highscore", "mvcscore" }.Select (Run.Text));
		// The product is 1 only if videobutton, t500 and fish_gameover are all shown, which the
		// next test ties to an ad being ready.
		Assert.Equal (1f, Run.Scale ("videobutton") * Run.Scale ("t500") * Run.Scale ("fish_gameover"));
		GameObject coins = GameObject.Find ("coins");
		// After game over the coins object sits at the ride's x plus move.final_coin, to the
		// nearest unit.
		Assert.Equal (Play.Ride.transform.position.x + coins.GetComponent<move> ().final_coin, coins.transform.position.x, 0);
		Run.Do ("click watr show_leaderboard", "click watr like", "click watr rate", "click watr home");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void HighscoreStaysAboveTheScoreAndTheVideoButtonNeedsAnAd () {
		Play.Start ();
		// A saved highscore of 1000 above this run's score is kept and shown. With the ad not
		// initialised, the three video scales sum to 0, so all are hidden, and restart reloads the
		// scene named scene without game over or the key menu.
		PlayerPrefs.SetInt ("highscore", 1000);
		Advertisement.initialized = false;
		Run.Do ("wait 1");
		Crash ();
		Assert.Equal (1000, PlayerPrefs.GetInt ("highscore"));
		Assert.Equal ("1000", Run.Text ("highscore"));
		Assert.Equal (0f, Run.Scale ("videobutton") + Run.Scale ("t500") + Run.Scale ("fish_gameover"));
		Run.Do ("click watr restart");
		Assert.Equal ("scene", Application.loadedLevelName);
		Assert.False (Play.Over);
	}

	[Fact]
	public void GameOverDrawnWithOnGuiOutsideTheCanvasScenes () {
		Run.Launch ();
		// arena is registered with Scenes.Playable, so its game over is drawn with OnGUI labels
		// and boxes; the buttons on the row at y 560 are reached by tapping their screen points.
		Scenes.Add ("arena", Scenes.Playable);
		Run.Do ("load arena", "wait 0.1", "click Canvas StartGame", "wait 1");
		Crash ();
		Assert.True (Drawn ("Label \"--GAMEOVER--\"") && Drawn ("Box \"SCORE | "));
		Run.Do ("tap 850 560");
		Assert.True (Run.Logged ("OpenURL https://play.google.com/store/apps/details?id=com.telvonex.swimrun"));
		Run.Do ("tap 530 560");
		Assert.Equal ("arena", Application.loadedLevelName);
		Run.Do ("tap 370 560", "wait 0.02");
		Assert.False (Play.Over);
		Crash ();
		Run.Do ("tap 690 560");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void ContinueWithKeysBringsTheRideBack () {
		Play.Start ();
		// With 3 keys, a crash opens the key menu at x 1 with a countdown from 5 that reads 4 a
		// second later. playagain spends one key, sets played to 1 and puts the ride back above y
		// 6 with the selected vehicle's ride2 sprite, half alpha and its collider on.
		PlayerPrefs.SetInt ("key", 3);
		PlayerPrefs.SetInt ("select_car", 2);
		Run.Do ("wait 1");
		Crash ();
		Assert.Equal (new[] { 1f, 1f, 1f, 1f, 1f }, new[] { "Keymenu", "Panel", "close", "keybutton", "playagain" }.Select (Run.Scale));
		Assert.Equal (new[] { "x 1", "5" }, new[] { Run.Text ("multiplier"), Run.Text ("texttimer") });
		Run.Do ("wait 1");
		Assert.Equal ("4", Run.Text ("texttimer"));
		Run.Do ("click watr playagain");
		Assert.Equal (2, PlayerPrefs.GetInt ("key"));
		Assert.Equal (1, Play.Watr.GetComponent<keyloader> ().played);
		Assert.Equal (0f, Run.Scale ("Keymenu"));
		Assert.True (Play.Watr.GetComponent<bglooper> ().gamestart && Camera.main.GetComponent<AudioSource> ().isPlaying);
		Assert.True (Play.Ride.transform.position.y > 6);
		Assert.Equal ("ride2", Play.Ride.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (0.5f, Play.Ride.GetComponent<SpriteRenderer> ().color.a);
		Assert.True (Play.Ride.GetComponent<PolygonCollider2D> ().enabled);
		// A second crash after 3.5 s shows x 2; left for 5.1 s, the countdown runs out, the key
		// menu closes and game over follows with no key spent.
		Run.Do ("wait 3.5");
		Crash ();
		Assert.Equal ("x 2", Run.Text ("multiplier"));
		Run.Do ("wait 5.1");
		Assert.Equal (0f, Run.Scale ("Keymenu"));
		Assert.True (Play.Watr.GetComponent<guiloader> ().gameover);
		Assert.Equal (2, PlayerPrefs.GetInt ("key"));
	}

	[Fact]
	public void ContinueCostsGrowPerContinueAndGameOverCanBeChosen () {
		Play.Start ();
		keyloader k = Play.Watr.GetComponent<keyloader> ();
		PlayerPrefs.SetInt ("key", 100);
		// With played preset to 5 the multiplier reads x 6 and a continue costs 6 keys, from 100
		// to 94, while played stays 5.
		k.played = 5;
		Run.Do ("wait 1");
		Crash ();
		Assert.Equal ("x 6", Run.Text ("multiplier"));
		Run.Do ("click watr playagain");
		Assert.Equal (new[] { 94, 5 }, new[] { PlayerPrefs.GetInt ("key"), k.played });
		Run.Do ("wait 3.5");
		Crash ();
		// load_gameover trades the key menu for game over; with 5 keys, fewer than the 6 a
		// continue costs at played 5, the crash goes straight to game over.
		Run.Do ("click watr load_gameover");
		Assert.Equal (0f, Run.Scale ("Keymenu"));
		Assert.True (Play.Watr.GetComponent<guiloader> ().gameover);
		PlayerPrefs.SetInt ("key", 5);
		Run.Do ("click watr restart", "wait 0.1", "click Canvas StartGame", "wait 1");
		Play.Watr.GetComponent<keyloader> ().played = 5;
		Crash ();
		Assert.False (Play.Watr.GetComponent<keyloader> ().keymenu);
		Assert.True (Play.Watr.GetComponent<guiloader> ().gameover);
	}

	[Fact]
	public void LeaderboardsAndAchievementsAreReportedOncePerGameOver () {
		Run.Launch ();
		Run.Do ("wait 0.1");
		// didnot is true after the first frame of a signed-in launch and false when sign-in is
		// refused.
		Assert.True (Run.Get<googleservice> ("playservice").didnot);
		PlayerPrefs.SetInt ("highscore", 800);
		PlayerPrefs.SetInt ("mvc", 5);
		Run.Do ("load scene", "wait 0.1", "click Canvas StartGame", "wait 1");
		Crash ();
		Run.Do ("wait 1");
		var platform = (PlayGamesPlatform)Social.Active;
		// The platform holds highscore 800 and mvc 5, achievements whose ids parse from index 12
		// to 0, 1, 2, 12 and 13, and exactly two ReportScore log lines, so each board is reported
		// once.
		Assert.Equal (800, platform.scores["leaderboard_highscore"]);
		Assert.Equal (5, platform.scores["leaderboard_mvc"]);
		Assert.Equal (new[] { 0, 1, 2, 12, 13 }, platform.progress.Keys.Select (a => int.Parse (a.Substring (12))).OrderBy (a => a));
		Assert.Equal (2, Host.log.Count (l => l.StartsWith ("PlayGames ReportScore")));
		Run.Do ("click watr show_leaderboard");
		Assert.True (Run.Logged ("  leaderboard_highscore 800"));
	}

	[Fact]
	public void ARefusedSignInReportsNothing () {
		// refuseSignIn is reset in the finally block so a failing assertion cannot leave later
		// tests with sign-in refused.
		PlayGamesPlatform.refuseSignIn = true;
		try {
			Run.Launch ();
			Run.Do ("wait 0.1", "load scene", "wait 0.1", "click Canvas StartGame", "wait 1");
			Crash ();
			Assert.False (Run.Get<googleservice> ("playservice").didnot);
			Assert.False (Run.Logged ("PlayGames Report"));
		} finally {
			PlayGamesPlatform.refuseSignIn = false;
		}
	}

	[Fact]
	public void ShareWritesAPngAndSendsItOnce () {
		Play.Start ();
		guiloader gui = Play.Watr.GetComponent<guiloader> ();
		gui.upload ();
		gui.upload ();
		Run.Do ("wait 0.02");
		string line = Host.log.Single (l => l.StartsWith ("Android startActivity"));
		Assert.StartsWith ("Android startActivity: action android.content.Intent.ACTION_SEND, extra android.content.Intent.EXTRA_STREAM = file://", line);
		Assert.EndsWith (".png, type image/png", line);
		string file = line.Substring (line.IndexOf ("file://") + 7, line.IndexOf (".png") + 4 - line.IndexOf ("file://") - 7);
		Assert.StartsWith (Application.persistentDataPath, file);
		Assert.Equal (new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes (file).Take (4));
	}

	[Theory]
	[InlineData (ShowResult.Finished, 500)]
	[InlineData (ShowResult.Skipped, 0)]
	[InlineData (ShowResult.Failed, 0)]
	public void RewardedVideoPaysOnlyWhenFinished (ShowResult result, int coins) {
		Play.Start ();
		// The stub calls the result callback at once, so one click settles the reward: 500 coins
		// for Finished, none for Skipped or Failed.
		Advertisement.result = result;
		Run.Do ("click watr playvideo");
		Assert.Equal (coins, PlayerPrefs.GetInt ("coins"));
	}
}
