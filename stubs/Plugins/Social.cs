// Stand-ins for the ad, offer and social SDKs: Tapjoy (zero points, the offer wall shows nothing), Google
// AdMob (never called by the game) and Facebook for Android (nobody signed in: a challenge is recorded
// and sent nowhere). Each records what was asked.
using System.Collections.Generic;

public static class TapjoyPlugin
{
	public static readonly List<string> calls = new List<string>();
	public static void ShowOffers() { calls.Add("ShowOffers"); }
	public static void GetTapPoints() { calls.Add("GetTapPoints"); }
}

public class GoogleAdMobPlugin { }

public class FacebookPluginAndroid
{
	public static readonly List<string> challenges = new List<string>();
	public void sendChallengeToFacebookFriends(string message) { challenges.Add(message); }
}
