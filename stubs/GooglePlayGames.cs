// Plain stand-in of the Google Play Games plugin (GooglePlayGames), a sign-in and leaderboard
// service that is not rebuilt. Activated, it is the platform behind UnityEngine.Social: local
// sign-in succeeds, and it keeps the best score per board and each achievement's progress.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		bool authenticated;
		public Dictionary<string, long> scores = new Dictionary<string, long> ();
		public Dictionary<string, double> achievements = new Dictionary<string, double> ();

		static PlayGamesPlatform ()
		{
			Host.resetting += () => instance = null;
		}

		public static PlayGamesPlatform Instance {
			get { return instance ?? (instance = new PlayGamesPlatform ()); }
		}

		public static void Activate ()
		{
			Social.Active = Instance;
		}

		public bool IsAuthenticated ()
		{
			return authenticated;
		}

		public ILocalUser localUser {
			get { return this; }
		}

		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			callback (true);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			long best;
			if (!scores.TryGetValue (board, out best) || score > best)
				scores [board] = score;
			callback (true);
		}

		public void ReportProgress (string achievement, double progress, Action<bool> callback)
		{
			achievements [achievement] = progress;
			callback (true);
		}

		public void ShowAchievementsUI ()
		{
			foreach (KeyValuePair<string, double> a in achievements)
				Debug.Log ("Achievement " + a.Key + ": " + a.Value);
		}

		public void ShowLeaderboardUI ()
		{
			foreach (string board in scores.Keys)
				ShowLeaderboardUI (board);
		}

		public void ShowLeaderboardUI (string board)
		{
			long score;
			scores.TryGetValue (board, out score);
			Debug.Log ("Leaderboard " + board + ": " + score);
		}
	}
}
