using UnityEngine;
using Xunit;

public class StartTests {

	[Fact]
	public void SplashOpensTheHomeScreenAfter2_75Seconds () {
		Run.Launch ();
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
		Run.Do ("wait 1.1");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void SavedValuesSurviveARestart () {
		Run.Launch ();
		PlayerPrefs.SetInt ("coins", 42);
		Run.Do ("wait 0.02");
		Player.Start (Run.Prefs);
		Assert.Equal (42, PlayerPrefs.GetInt ("coins"));
	}
}
