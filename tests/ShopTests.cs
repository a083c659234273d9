/*
 * Drives the car_select carousel, the market, the countdown screen and the interstitial rule from
 * a first launch, checking PlayerPrefs, panel scales, UI texts and OnGUI draws. A panel counts as
 * shown when Run.Scale reads 1, and Drawn searches Host.drawn for calls such as the carousel
 * textures and the coin label.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests {

	static bool Drawn (string what) { return Host.drawn.Any (d => d.Contains (what)); }

	[Fact]
	public void CarouselSwipesUnlocksAndOpensTheMarket () {
		Run.Launch ();
		Run.Do ("load car_select", "wait 0.1");
		// The first visit to car_select pays 250 coins on a fresh launch; a long right-to-left
		// swipe moves to vehicle 1, which is drawn locked.
		Assert.Equal (250, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (0f, Run.Scale ("Panel"));
		Assert.True (Drawn ("Label \"250\"") && Drawn ("Texture \"car0\"") && Drawn ("Texture \"dot_current\""));
		Run.Do ("swipe 800 400 300 400 5", "wait 0.2");
		Assert.Equal (1, Run.Get<carselect> ("carselect").imagenumber);
		Assert.True (Drawn ("Texture \"car1_locked\""));
		// runlevel on a locked vehicle shows its 200 price; buylevel pays it, 250 down to 50, and
		// saves car1 as 1.
		Run.Do ("click carselect runlevel");
		Assert.Equal ("UNLOCK  JET SKI\nYOU NEED  200\nFISHCOINS", Run.Text ("Textpanel"));
		Assert.Equal (1f, Run.Scale ("unlock"));
		Run.Do ("click carselect buylevel", "wait 0.1");
		Assert.Equal (50, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("car1"));
		Assert.True (Drawn ("Texture \"car1\""));
		// cancel opens the video panel, whose video pays 500, so 50 becomes 550.
		Run.Do ("click carselect cancel");
		Assert.Equal (1f, Run.Scale ("videopanel"));
		Run.Do ("click carselect playvideo", "click carselect backvideo");
		Assert.Equal ("CONGRATULATIONS U GET 500 FISHCOINS", Run.Text ("videotext"));
		Assert.Equal (550, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (0f, Run.Scale ("videopanel"));
		// runlevel on an owned vehicle saves it as select_car and opens the market, which draws
		// nothing with OnGUI.
		Run.Do ("click carselect runlevel");
		Assert.Equal (1, PlayerPrefs.GetInt ("select_car"));
		Assert.Equal ("market", Application.loadedLevelName);
		Assert.Empty (Host.drawn);
		Run.Do ("click market videomenu");
		Assert.Equal (1f, Run.Scale ("videopanel"));
	}

	[Fact]
	public void CarouselStaysWithinTheFirstAndLastVehicleAndTapsTheEdges () {
		Run.Launch ();
		// Two left swipes reach vehicle 2; a tap with no movement at x 460 steps back to 1, a long
		// rightward swipe goes to 0, and a 100-pixel rightward swipe on the first vehicle leaves
		// it at 0.
		Run.Do ("load car_select", "wait 0.1", "swipe 800 400 300 400", "swipe 800 400 300 400", "wait 0.2");
		Assert.Equal (2, Run.Get<carselect> ("carselect").imagenumber);
		Run.Do ("swipe 460 400 460 400", "wait 0.2");
		Assert.Equal (1, Run.Get<carselect> ("carselect").imagenumber);
		Run.Do ("swipe 500 400 1200 400 5", "wait 0.2");
		Assert.Equal (0, Run.Get<carselect> ("carselect").imagenumber);
		Run.Do ("swipe 600 300 700 300", "wait 0.2");
		Assert.Equal (0, Run.Get<carselect> ("carselect").imagenumber);
	}

	[Fact]
	public void UnlockPanelShowsTheShortfallAndTheFirstLaunchGrantComesOnce () {
		Run.Launch ();
		// Vehicle 2 costs 500, so with 250 coins the text adds the 250 shortfall and getcoins
		// shows instead of unlock; reloading car_select keeps 250 coins and 5 keys, so the
		// first-launch grant is not paid twice.
		Run.Do ("load car_select", "wait 0.1", "swipe 800 400 300 400", "swipe 800 400 300 400", "wait 0.2", "click carselect runlevel");
		Assert.Equal ("UNLOCK  SURFBOARD\nYOU NEED  500\nFISHCOINS\nYOU NEED EXTRA 250\nFISHCOINS", Run.Text ("Textpanel"));
		Assert.Equal (0f, Run.Scale ("unlock"));
		Assert.Equal (1f, Run.Scale ("getcoins"));
		Run.Do ("click carselect cancellevel", "load car_select", "wait 0.1");
		Assert.Equal (250, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (5, PlayerPrefs.GetInt ("key"));
	}

	[Fact]
	public void MarketBuysUpgradesAndKeysAndOpensTheNextScreens () {
		Run.Launch ();
		PlayerPrefs.SetInt ("coins", 700);
		Run.Do ("load market", "wait 0.1");
		// Text 2 shows the saved tank level plus one out of 10 with the next price: level 0 reads
		// 1/10 and 100. Buying tank, fly and invisibility costs 300 in all (700 to 400), and tank
		// level 1 then reads 2/10 and 200.
		Assert.Equal ("1/10\n100", Run.Text ("Text 2"));
		Run.Do ("click market buytank", "click market buyfly", "click market buyinvi");
		Assert.Equal (400, PlayerPrefs.GetInt ("coins"));
		Assert.Equal ("2/10\n200", Run.Text ("Text 2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("fly"));
		// A key costs more than the 400 left, so buykey shows NOT ENOUGH; after the 500-coin
		// video, 900 buys one key and 400 remains.
		Run.Do ("click market buykey");
		Assert.Equal (400, PlayerPrefs.GetInt ("coins"));
		Assert.Equal ("NOT ENOUGH FISHCOINS", Run.Text ("Textnot"));
		Run.Do ("click market cancel", "click market comingsoon", "click market videomenu", "click market playvideo", "wait 0.02");
		Assert.Equal (0f, Run.Scale ("notenough"));
		Assert.Equal ("COMING SOON", Run.Text ("Textnot"));
		Assert.Equal ("900", Run.Text ("ctext"));
		Run.Do ("click market buykey");
		Assert.Equal (new[] { 400, 1 }, new[] { PlayerPrefs.GetInt ("coins"), PlayerPrefs.GetInt ("key") });
		Run.Do ("click market nextlevel");
		Assert.Equal ("SwipeControlXYHorizontal", Application.loadedLevelName);
		Run.Do ("load market", "click market carlevel");
		Assert.Equal ("car_select", Application.loadedLevelName);
	}

	[Fact]
	public void MarketPricesFollowTheLevelUpToCompleted () {
		Run.Launch ();
		PlayerPrefs.SetInt ("coins", 5000);
		PlayerPrefs.SetInt ("fly", 9);
		PlayerPrefs.SetInt ("tank", 8);
		Run.Do ("load market", "wait 0.02");
		// A saved level of 9 reads 10/10 COMPLETED and cannot be bought: tank at 8 costs 3000 once
		// (5000 to 2000), then the second buytank and the fly purchase change nothing.
		Assert.Equal ("10/10\nCOMPLETED", Run.Text ("Text 0"));
		Assert.Equal ("9/10\n3000", Run.Text ("Text 2"));
		Run.Do ("click market buytank", "click market buytank", "click market buyfly");
		Assert.Equal (2000, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (9, PlayerPrefs.GetInt ("tank"));
		Assert.Equal ("10/10\nCOMPLETED", Run.Text ("Text 2"));
	}

	[Fact]
	public void CountdownCountsFiveToOneThenOpensTheRun () {
		Run.Launch ();
		Run.Do ("load SwipeControlXYHorizontal", "wait 0.1");
		// The countdown steps once a second from 5 to 1 and loads the run scene after five
		// seconds; the loadnepal and runlevel buttons load it with no wait.
		Assert.Equal ("5", Run.Text ("timer"));
		Run.Do ("wait 4");
		Assert.Equal ("1", Run.Text ("timer"));
		Run.Do ("wait 1");
		Assert.Equal ("scene", Application.loadedLevelName);
		Run.Do ("load SwipeControlXYHorizontal", "click nepaltoload loadnepal");
		Assert.Equal ("scene", Application.loadedLevelName);
		Run.Do ("load SwipeControlXYHorizontal", "click gamelevel runlevel");
		Assert.Equal ("scene", Application.loadedLevelName);
	}

	[Fact]
	public void InterstitialShowsOnlyWhenAButtonLeavesTheScreen () {
		Run.Launch ();
		// Leaving the market with a load command shows no interstitial, while leaving through the
		// carlevel button does.
		Run.Do ("load market", "wait 0.1", "load Credits");
		Assert.False (Run.Logged ("InterstitialAd.Show"));
		Run.Do ("load market", "wait 0.1", "click market carlevel");
		Assert.True (Run.Logged ("InterstitialAd.Show"));
	}
}
