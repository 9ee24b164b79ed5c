// Stand-in for Unity's Social API (Game Center): nobody is signed in; the native screens show nothing and
// record that they were asked for.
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
			public string userName { get { return ""; } }
			public string id { get { return "0"; } }
			public bool authenticated { get { return false; } }
			/// <summary>
			/// The callback runs at once with false; Unity reports the result later,
			/// asynchronously.
			/// </summary>
			public void Authenticate(Action<bool> callback) { callback(false); }
			public void LoadFriends(Action<bool> callback) { callback(false); }
		}

		static readonly LocalUser s_user = new LocalUser();
		public static readonly List<string> shownScreens = new List<string>();

		public static ILocalUser localUser { get { return s_user; } }

		public static void ShowAchievementsUI() { shownScreens.Add("achievements"); }
		public static void ShowLeaderboardUI() { shownScreens.Add("leaderboard"); }
	}
}
