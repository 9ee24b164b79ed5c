// Stand-ins for the in-app billing SDKs: Prime31's IABAndroid (Google Play billing) and PlayHaven.
// A purchase answers unpaid (cancelled), through the messages and events the game listens to; only a
// test's own call (SucceedNextPurchase) may make the next purchase succeed.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class IABAndroid
{
	static bool s_succeedNext;
	public static readonly List<string> purchasesAsked = new List<string>();

	// For tests only: the next purchase is paid.
	public static void SucceedNextPurchase() { s_succeedNext = true; }

	public static void startCheckBillingAvailableRequest() { Send("billingSupported", "1"); }

	public static void purchaseProduct(string productId)
	{
		purchasesAsked.Add(productId);
		bool paid = s_succeedNext;
		s_succeedNext = false;
		Send(paid ? "purchaseSucceeded" : "purchaseCancelled", productId);
	}

	// the native plug-in answers by a message to the object named "IABAndroidManager"
	static void Send(string message, string value)
	{
		GameObject manager = GameObject.Find("IABAndroidManager");
		if (manager != null) manager.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}
}

public class IABAndroidManager : MonoBehaviour
{
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseCancelledEvent;
	public static event Action<string> purchaseFailedEvent;

	void billingSupported(string supported) { if (billingSupportedEvent != null) billingSupportedEvent(supported == "1"); }
	void purchaseSucceeded(string productId) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(productId); }
	void purchaseCancelled(string productId) { if (purchaseCancelledEvent != null) purchaseCancelledEvent(productId); }
	void purchaseFailed(string productId) { if (purchaseFailedEvent != null) purchaseFailedEvent(productId); }
}

namespace PlayHaven
{
	public class Purchase
	{
		public string productIdentifier = "";
		public int quantity = 1;
		public string receipt = "";
	}

	public enum PurchaseResolution { Buy, Cancel, Error }
}

// PlayHaven content: interstitials, cross-promotion and badges show nothing; requests are recorded.
public class PlayHavenManager
{
	static readonly PlayHavenManager s_instance = new PlayHavenManager();
	public static PlayHavenManager instance { get { return s_instance; } }

	public delegate void BadgeUpdateHandler(int requestId, string badge);
	public delegate void PurchasePresentedHandler(int requestId, PlayHaven.Purchase purchase);
	public event BadgeUpdateHandler OnBadgeUpdate;
	public event PurchasePresentedHandler OnPurchasePresented;

	public readonly List<string> requests = new List<string>();
	public readonly List<PlayHaven.PurchaseResolution> resolutions = new List<PlayHaven.PurchaseResolution>();
	int m_nextRequest = 1;

	public string Badge { get { return ""; } }

	public int ContentRequest(string placement) { requests.Add(placement); return m_nextRequest++; }
	public void ShowCrossPromotionWidget() { requests.Add("more_games"); }
	public void ClearBadge() { }
	public int BadgeRequest()
	{
		if (OnBadgeUpdate != null) OnBadgeUpdate(m_nextRequest, Badge);
		return m_nextRequest++;
	}
	public void PollForBadgeRequests() { }
	public void ProductPurchaseResolutionRequest(PlayHaven.PurchaseResolution resolution) { resolutions.Add(resolution); }
	public void ProductPurchaseTrackingRequest(PlayHaven.Purchase purchase, PlayHaven.PurchaseResolution resolution) { }

	// For tests only: a content unit presents a purchase, as PlayHaven does when a person picks one.
	public void PresentPurchase(PlayHaven.Purchase purchase)
	{
		if (OnPurchasePresented != null) OnPurchasePresented(m_nextRequest++, purchase);
	}
}
