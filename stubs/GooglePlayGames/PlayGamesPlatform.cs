// Stand-in for the Google Play Games plug-in (sign-in and the game's server): a plain platform that
// signs in here and keeps the best score per leaderboard and the progress per achievement.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		// A test may make the sign-in refuse.
		public static bool refuseSignIn;
		bool signedIn;
		public Dictionary<string, long> scores = new Dictionary<string, long> ();
		public Dictionary<string, double> progress = new Dictionary<string, double> ();

		public static PlayGamesPlatform Activate ()
		{
			if (!(Social.Active is PlayGamesPlatform)) Social.Active = new PlayGamesPlatform ();
			return (PlayGamesPlatform)Social.Active;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate (Action<bool> callback)
		{
			signedIn = !refuseSignIn;
			Host.Print ("PlayGames sign-in: " + signedIn);
			callback (signedIn);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			long best;
			if (!scores.TryGetValue (board, out best) || score > best) scores[board] = score;
			Host.Print ("PlayGames ReportScore " + board + " " + score);
			callback (true);
		}

		public void ReportProgress (string achievementID, double value, Action<bool> callback)
		{
			progress[achievementID] = value;
			Host.Print ("PlayGames ReportProgress " + achievementID + " " + value);
			callback (true);
		}

		public void ShowLeaderboardUI ()
		{
			Host.Print ("PlayGames leaderboards:");
			foreach (var s in scores) Host.Print ("  " + s.Key + " " + s.Value);
		}
	}
}
