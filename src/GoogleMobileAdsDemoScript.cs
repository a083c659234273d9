using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads an interstitial at start and shows it as the scene unloads, when a button that leaves the
/// screen has set click (restart, home) or nlevel (next screen).
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public bool click;
	public bool nlevel;

	private InterstitialAd interstitial;

	void Start () {
		RequestInterstitial ();
	}

	void RequestInterstitial ()
	{
		string adUnitId = " ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

		interstitial = new InterstitialAd (adUnitId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	void OnDestroy () {
		if ((click || nlevel) && interstitial != null && interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}
}
