// Stand-ins for the analytics SDKs (Flurry for Android, Claritics): they record the events asked for,
// for the host and tests, and send nothing.
using System.Collections;
using System.Collections.Generic;

public static class FlurryAndroid
{
	public static readonly List<KeyValuePair<string, Dictionary<string, string>>> events = new List<KeyValuePair<string, Dictionary<string, string>>>();

	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, parameters));
	}
}

public class ClariticsManager
{
	public class ItemPrice
	{
		public string currency;
		public int amount;
	}

	static readonly ClariticsManager s_instance = new ClariticsManager();
	public static ClariticsManager Instance { get { return s_instance; } }

	public readonly List<string> events = new List<string>();
	public string SessionId { get { return "session"; } }

	/// <summary>
	/// Only the event id is kept here; the session id, game id and properties are ignored, unlike
	/// the SDK, which reports them.
	/// </summary>
	public void NotifyCustomEvent(string sessionId, int gameId, int eventId, Hashtable properties) { events.Add("custom " + eventId); }

	public void NotifyBuyItem(string sessionId, int gameId, int category, string itemName, ItemPrice[] prices, int quantity)
	{
		events.Add("buy " + itemName);
	}

	public void NotifyPayment(string sessionId, int gameId, string store, bool success, float amount, string type, float tax, string itemName, int quantity, float discount)
	{
		events.Add("payment " + itemName);
	}

	public void NotifyAchievement(string sessionId, int gameId, string achievement) { events.Add("achievement " + achievement); }
}
