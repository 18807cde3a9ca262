// Stands in for Google Play Games' GooglePlayGames.PlayGamesLocalUser: the player's sign-in, refused unless a test allows it.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesLocalUser : ILocalUser
	{
		/// Test-only: the name of the Google account a sign-in gets. Null by default: there is no
		/// account here, so Authenticate reports failure.
		public static string SignInAccountForTest { get; set; }

		public bool authenticated { get; private set; }

		public string userName { get; private set; } = string.Empty;

		internal PlayGamesLocalUser()
		{
		}

		public void Authenticate(Action<bool> callback)
		{
			if (SignInAccountForTest != null)
			{
				authenticated = true;
				userName = SignInAccountForTest;
			}
			if (PlayGamesPlatform.DebugLogEnabled)
				Debug.Log("PlayGames: sign-in " + (authenticated ? "succeeded as " + userName : "failed"));
			if (callback != null)
				callback(authenticated);
		}

		internal void SignOut()
		{
			authenticated = false;
			userName = string.Empty;
		}
	}
}
