// Stands in for Google Play Games' GooglePlayGames.PlayGamesPlatform: achievements and scores, recorded while signed in.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform sInstance;

		readonly PlayGamesLocalUser mLocalUser = new PlayGamesLocalUser();

		/// Achievement progress reported while signed in, in order (id, percent).
		public readonly List<KeyValuePair<string, double>> ReportedProgress = new List<KeyValuePair<string, double>>();

		/// Achievement increments reported while signed in, in order (id, steps).
		public readonly List<KeyValuePair<string, int>> IncrementedAchievements = new List<KeyValuePair<string, int>>();

		/// Scores reported while signed in, in order (leaderboard id, score).
		public readonly List<KeyValuePair<string, long>> ReportedScores = new List<KeyValuePair<string, long>>();

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (sInstance == null)
					sInstance = new PlayGamesPlatform();
				return sInstance;
			}
		}

		PlayGamesPlatform()
		{
		}

		/// Makes a new platform: not signed in, nothing reported.
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			sInstance = new PlayGamesPlatform();
		}

		/// Makes this platform the one UnityEngine.Social uses.
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser
		{
			get { return mLocalUser; }
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (mLocalUser.authenticated)
				ReportedProgress.Add(new KeyValuePair<string, double>(achievementID, progress));
			Answer("ReportProgress " + achievementID + " " + progress, callback);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			if (mLocalUser.authenticated)
				IncrementedAchievements.Add(new KeyValuePair<string, int>(achievementID, steps));
			Answer("IncrementAchievement " + achievementID + " " + steps, callback);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (mLocalUser.authenticated)
				ReportedScores.Add(new KeyValuePair<string, long>(board, score));
			Answer("ReportScore " + board + " " + score, callback);
		}

		/// Nothing is drawn; the platform's own screens would show here.
		public void ShowAchievementsUI()
		{
			Log("ShowAchievementsUI" + (mLocalUser.authenticated ? string.Empty : ": not signed in"));
		}

		public void ShowLeaderboardUI()
		{
			Log("ShowLeaderboardUI" + (mLocalUser.authenticated ? string.Empty : ": not signed in"));
		}

		public void SignOut()
		{
			mLocalUser.SignOut();
			Log("SignOut");
		}

		/// A report succeeds only while signed in.
		void Answer(string what, Action<bool> callback)
		{
			Log(what + (mLocalUser.authenticated ? string.Empty : ": not signed in"));
			if (callback != null)
				callback(mLocalUser.authenticated);
		}

		static void Log(string message)
		{
			if (DebugLogEnabled)
				Debug.Log("PlayGames: " + message);
		}
	}
}
