// Stand-in for the Google Play Games plugin: no sign-in service is reached. The local user signs in
// at once and the log says so; the achievements and leaderboards screens are log lines.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static bool DebugLogEnabled;

		public static PlayGamesPlatform Activate() {
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			Debug.Log("Play Games: signed in");
			callback(true);
		}

		public void ShowAchievementsUI() { Debug.Log("Play Games: achievements screen"); }
		public void ShowLeaderboardUI() { Debug.Log("Play Games: leaderboards screen"); }
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Invitation {}
	public class TurnBasedMatch {}
}
