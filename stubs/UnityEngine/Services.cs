// Stand-ins for the engine's uGUI text, its ad service (Unity Ads) and its social API: plain services
// that answer here; none of them is rebuilt.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		// Ready once initialised; the result a shown ad reports. A test may set either.
		public static bool initialized;
		public static ShowResult result = ShowResult.Finished;

		internal static void Reset () { initialized = false; result = ShowResult.Finished; }

		/// <summary>
		/// Always true in this stub, whereas Unity Ads reports support according to the platform.
		/// </summary>
		public static bool isSupported { get { return true; } }

		public static void Initialize (string gameId, bool testMode)
		{
			initialized = true;
			Host.Print ("Advertisement.Initialize " + gameId + " test mode " + testMode);
		}

		public static bool IsReady () { return initialized; }
		public static bool IsReady (string placement) { return initialized; }

		public static void Show (string placement, ShowOptions options)
		{
			Host.Print ("Advertisement.Show " + (placement ?? "default") + ": " + result);
			// The callback runs at once with the preset result; Unity Ads calls it only after the
			// ad has finished, been skipped or failed.
			if (options != null && options.resultCallback != null) options.resultCallback (result);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
		void ShowLeaderboardUI ();
	}

	// The default platform: it signs nobody in and reports nothing.
	internal class Local : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }
		public void Authenticate (Action<bool> callback) { callback (false); }
		public void ReportScore (long score, string board, Action<bool> callback) { callback (false); }
		public void ReportProgress (string achievementID, double progress, Action<bool> callback) { callback (false); }
		public void ShowLeaderboardUI () { }
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		public static ISocialPlatform Active = new Local ();
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore (score, board, callback); }
		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) { Active.ReportProgress (achievementID, progress, callback); }
		public static void ShowLeaderboardUI () { Active.ShowLeaderboardUI (); }
	}
}
