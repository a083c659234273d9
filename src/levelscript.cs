using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// Ads harness. A GUI button shows a Unity Ads video, and banner setup goes through Google Mobile
/// Ads.
/// </summary>
public class levelscript : MonoBehaviour {


	private BannerView bannerView;

	public static levelscript current;

	public float timer;

	void Start () {

		RequestBanner ();

	}



	void Awake () {
		if (Advertisement.isSupported) {
			// The second argument true is test mode, while guiloader passes false for the same
			// call.
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", true);
		} else {
			Debug.Log("Platform not supported");
		}
	}



	static System.Action<ShowResult> ju;

	void OnGUI () {
		// Show the ad whenever the user taps (This is not best practice.  It is
		// only meant to demonstrate how to use the Advertisement object.
		if (GUI.Button(new Rect(10, 10, 150, 50), Advertisement.IsReady() ? "Show Ad" : "Waiting..."))
		{
			// The result is only logged. No reward is granted here.
			var options = new ShowOptions { resultCallback = result =>
				{
					Debug.Log(result.ToString());
				}
			};

			Advertisement.Show(null, options);
			
		}
	}






	// Update is called once per frame
	void Update () {



	}


	/// <summary>
	/// Builds a smart banner at the bottom. Handlers are registered before LoadAd so the load
	/// outcome events are not missed.
	/// </summary>
	void RequestBanner ()
	{
		string adUnitId = " ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

		// Create a smart banner at the bottom of the screen.
		bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;

		// Load a banner ad.
		bannerView.LoadAd (createAdRequest ());
	}





	private AdRequest createAdRequest ()
	{
		// The simulator and the listed device receive test ads. The keyword, gender, birthday and
		// background colour are targeting hints.
		return new AdRequest.Builder ()
			.AddTestDevice (AdRequest.TestDeviceSimulator)
				.AddTestDevice ("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword ("game")
				.SetGender (Gender.Female)
				.SetBirthday (new System.DateTime (1985, 1, 1))
				.TagForChildDirectedTreatment (false)
				.AddExtra ("color_bg", "9B30FF")
				.Build ();
	}



	// Called when an ad request has successfully loaded.
	public void HandleAdLoaded (object sender, System.EventArgs args)
	{
		print ("HandleAdLoaded event received.");
	}

	// Called when an ad request failed to load.
	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print ("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	// Called when an ad is clicked.
	public void HandleAdOpened (object sender, System.EventArgs args)
	{
		print ("HandleAdOpened event received");
	}

	/// <summary>
	/// AdClosing fires before AdClosed, and both only log.
	/// </summary>
	void HandleAdClosing (object sender, System.EventArgs args)
	{
		print ("HandleAdClosing event received");
	}

	// Called when the user returned from the app after an ad click.
	public void HandleAdClosed (object sender, System.EventArgs args)
	{
		print ("HandleAdClosed event received");
	}

	// Called when the ad click caused the user to leave the application.
	public void HandleAdLeftApplication (object sender, System.EventArgs args)
	{
		print ("HandleAdLeftApplication event received");
	}





}
