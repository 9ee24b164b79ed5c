// Stand-in for Unity's Social API (Game Center): nobody is signed in unless a test signs the local user
// in (Social.SignIn); the native screens show nothing and record that they were asked for.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
		void LoadFriends(Action<bool> callback);
	}

	public interface ILeaderboard
	{
		string id { get; set; }
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			internal bool m_signedIn;
			public string userName { get { return m_signedIn ? "Local player" : ""; } }
			public string id { get { return m_signedIn ? "1" : "0"; } }
			public bool authenticated { get { return m_signedIn; } }
			public void Authenticate(Action<bool> callback) { callback(m_signedIn); }
			public void LoadFriends(Action<bool> callback) { callback(m_signedIn); }
		}

		static readonly LocalUser s_user = new LocalUser();
		public static readonly List<string> shownScreens = new List<string>();

		public static ILocalUser localUser { get { return s_user; } }

		// Only a test's own call signs the local user in.
		public static void SignIn(bool signedIn) { s_user.m_signedIn = signedIn; }

		public static void ShowAchievementsUI() { shownScreens.Add("achievements"); }
		public static void ShowLeaderboardUI() { shownScreens.Add("leaderboard"); }
	}
}
