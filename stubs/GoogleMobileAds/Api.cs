// Stand-in for the Google Mobile Ads plug-in (an ad service): banners and interstitials that load at
// once and print what they are asked. Nothing is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		internal List<string> parts = new List<string> ();

		public class Builder
		{
			AdRequest request = new AdRequest ();
			Builder Add (string part) { request.parts.Add (part); return this; }
			public Builder AddTestDevice (string id) { return Add ("test device " + id); }
			public Builder AddKeyword (string keyword) { return Add ("keyword " + keyword); }
			public Builder SetGender (Gender gender) { return Add ("gender " + gender); }
			public Builder SetBirthday (DateTime birthday) { return Add ("birthday " + birthday.ToString ("yyyy-MM-dd")); }
			public Builder TagForChildDirectedTreatment (bool tag) { return Add ("child directed " + tag); }
			public Builder AddExtra (string key, string value) { return Add (key + " " + value); }
			public AdRequest Build () { return request; }
		}
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView (string adUnitId, AdSize size, AdPosition position)
		{
			Host.Print ("BannerView " + adUnitId.Trim () + " at " + position);
		}

		public void LoadAd (AdRequest request)
		{
			Host.Print ("BannerView.LoadAd " + string.Join (", ", request.parts));
			// Raises AdLoaded synchronously inside LoadAd, unlike the real plug-in, which raises
			// it later, once the ad has arrived.
			if (AdLoaded != null) AdLoaded (this, EventArgs.Empty);
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request)
		{
			// Marks the ad loaded at once, unlike the real plug-in, where loading is asynchronous
			// and IsLoaded stays false until the ad arrives.
			loaded = true;
			Host.Print ("InterstitialAd.LoadAd " + adUnitId.Trim ());
		}

		public bool IsLoaded () { return loaded; }

		public void Show () { Host.Print ("InterstitialAd.Show " + adUnitId.Trim ()); }
	}
}
