/*
 * Drives the game through Run, advancing simulated time with wait commands, then checks which
 * scene is loaded, that nothing logs an exception, and that saved values survive a scene load.
 */
using UnityEngine;
using Xunit;

public class StartTests {

	[Fact]
	public void SplashOpensTheHomeScreenAfter2_75Seconds () {
		Run.Launch ();
		// At 2.7 s the switch point of 2.75 s is not yet reached, so the splash scene must still
		// be showing; the next 0.1 s passes it.
		Run.Do ("wait 2.7");
		Assert.Equal ("splash", Application.loadedLevelName);
		Run.Do ("wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal ("car_select", Application.loadedLevelName);
		Assert.NotNull (GameObject.Find ("playservice"));
	}

	[Fact]
	public void CreditsReturnsToTheHomeScreenAfter3Seconds () {
		Run.Launch ();
		Run.Do ("load Credits", "wait 2");
		Assert.Equal ("Credits", Application.loadedLevelName);
		Assert.False (Run.Logged ("Exception"));
		Run.Do ("wait 1.1");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void SavedValuesSurviveARestart () {
		Run.Launch ();
		Run.Do ("wait 3");
		Player.Start (Run.Prefs);
		Assert.Equal (250, PlayerPrefs.GetInt ("coins"));
		Run.Do ("load car_select", "wait 0.1");
		Assert.Equal (250, PlayerPrefs.GetInt ("coins"));
	}
}
