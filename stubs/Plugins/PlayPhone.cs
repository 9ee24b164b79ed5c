// Stand-in for the PlayPhone MultiNet SDK (MNDirect): no user is signed in; leaderboard scores and
// achievements posted are kept in memory; the virtual shop sells nothing. Requests answer at once.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PlayPhone.MultiNet
{
	using PlayPhone.MultiNet.Providers;

	public static class MNDirect
	{
		static readonly MNWSProvider s_ws = new MNWSProvider();
		static readonly MNAchievementsProvider s_achievements = new MNAchievementsProvider();
		static readonly MNVShopProvider s_vshop = new MNVShopProvider();
		internal static readonly Dictionary<int, List<long>> s_scores = new Dictionary<int, List<long>>();
		internal static int s_gameSetId;
		public static int GameId { get; private set; }

		/// <summary>
		/// The game secret is ignored here, unlike the SDK, which needs it to reach the PlayPhone
		/// service.
		/// </summary>
		public static void Init(int gameId, string gameSecret) { GameId = gameId; }
		public static string MakeGameSecretByComponents(uint a, uint b, uint c, uint d)
		{
			return string.Format("{0:x8}-{1:x8}-{2:x8}-{3:x8}", a, b, c, d);
		}
		public static void ExecAppCommand(string name, string param) { }
		public static void SetDefaultGameSetId(int gameSetId) { s_gameSetId = gameSetId; }
		public static void PostGameScore(long score)
		{
			if (!s_scores.ContainsKey(s_gameSetId)) s_scores[s_gameSetId] = new List<long>();
			s_scores[s_gameSetId].Add(score);
		}
		// the scores posted to a game set (leaderboard), for the host and tests
		public static IList<long> GetPostedScores(int gameSetId)
		{
			List<long> l;
			return s_scores.TryGetValue(gameSetId, out l) ? l : new List<long>();
		}
		public static MNWSProvider GetWSProvider() { return s_ws; }
		public static MNAchievementsProvider GetAchievementsProvider() { return s_achievements; }
		public static MNVShopProvider GetVShopProvider() { return s_vshop; }
	}

	public static class MNDirectButton
	{
		public static bool IsVisible { get; private set; }
		public static void InitWithLocation(int location) { }
		public static void Show() { IsVisible = true; }
		public static void Hide() { IsVisible = false; }
	}

	public static class MNDirectPopup
	{
		public static void Init(int actionsMask) { }
	}

	public static class MNDirectUIHelper
	{
		public static void BindHostActivity() { }
		public static void ShowDashboard() { }
	}
}

namespace PlayPhone.MultiNet.Providers
{
	public class MNWSProvider
	{
		public void Send(MNWSInfoRequestLeaderboard request) { request.Answer(); }
	}

	public class MNAchievementsProvider
	{
		readonly HashSet<int> m_unlocked = new HashSet<int>();
		public void UnlockPlayerAchievement(int achievementId) { m_unlocked.Add(achievementId); }
		public bool IsPlayerAchievementUnlocked(int achievementId) { return m_unlocked.Contains(achievementId); }
	}

	public class MNVShopProvider
	{
		public class VShopPackInfo
		{
			public string Name = "";
			public int CategoryId;
			public int PriceItemId;
			public long PriceValue;
		}

		public bool IsVShopInfoNeedUpdate() { return false; }
		public void DoVShopInfoUpdate() { }
		public VShopPackInfo[] GetVShopPackList() { return new VShopPackInfo[0]; }
	}

	public class MNWSLeaderboardListItem
	{
		readonly string m_nick;
		readonly long m_score;
		readonly int m_place;
		internal MNWSLeaderboardListItem(string nick, long score, int place) { m_nick = nick; m_score = score; m_place = place; }
		public string GetUserNickName() { return m_nick; }
		public string GetOutHiScoreText() { return m_score.ToString(); }
		public long GetOutUserPlace() { return m_place; }
	}

	public class MNWSInfoRequestLeaderboard
	{
		public abstract class LeaderboardMode { }

		// the signed-in player's own place: there is none, nobody is signed in
		public class LeaderboardModeCurrentUser : LeaderboardMode
		{
			public LeaderboardModeCurrentUser(int scope, int period) { }
		}

		// every score posted to the game set, best first
		public class LeaderboardModeAnyGameGlobal : LeaderboardMode
		{
			internal readonly int m_gameSetId;
			public LeaderboardModeAnyGameGlobal(int gameId, int gameSetId, int period) { m_gameSetId = gameSetId; }
		}

		public class RequestResult
		{
			public bool HadError;
			public string ErrorMessage = "";
			public MNWSLeaderboardListItem[] DataEntry = new MNWSLeaderboardListItem[0];
		}

		public delegate void RequestEventHandler(RequestResult result);

		readonly LeaderboardMode m_mode;
		readonly RequestEventHandler m_handler;

		public MNWSInfoRequestLeaderboard(LeaderboardMode mode, RequestEventHandler handler) { m_mode = mode; m_handler = handler; }

		internal void Answer()
		{
			RequestResult result = new RequestResult();
			LeaderboardModeAnyGameGlobal global = m_mode as LeaderboardModeAnyGameGlobal;
			if (global == null)
			{
				result.HadError = true;
				result.ErrorMessage = "no user is signed in";
			}
			else
			{
				int place = 0;
				// Every entry is named Guest here, and places are counted down the sorted scores,
				// so equal scores get different places: 80, 50 and 50 give places 1, 2 and 3.
				result.DataEntry = MNDirect.GetPostedScores(global.m_gameSetId).OrderByDescending(s => s)
					.Select(s => new MNWSLeaderboardListItem("Guest", s, ++place)).ToArray();
			}
			if (m_handler != null) m_handler(result);
		}
	}
}
