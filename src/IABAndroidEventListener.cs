using UnityEngine;

// Hands the Android store's purchase results to the menu: a bank purchase (or one a PlayHaven content
// unit presented) is credited; a cancelled or failed one changes nothing. Either way the "purchase in
// progress" popup closes.
public class IABAndroidEventListener : MonoBehaviour
{
	void OnEnable()
	{
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceeded;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelled;
		IABAndroidManager.purchaseFailedEvent += purchaseFailed;
	}
	
	void OnDisable()
	{
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceeded;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelled;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailed;
	}
	
	private MenuController Menu()
	{
		GameObject menu = GameObject.Find("menu");
		return menu == null ? null : menu.GetComponent<MenuController>();
	}
	
	void purchaseSucceeded(string productId)
	{
		Globals.DEBUG_LOG("IABAndroidEventListener : purchase succeeded " + productId);
		MenuController menu = Menu();
		if(menu == null)
		{
			return;
		}
		if(menu.IsDoingPlayphoneInApp)
		{
			menu.UpdateGoldAndCoin_OnPlayHavenPurchase(productId, string.Empty, 1);
		}
		else
		{
			menu.UpdateGoldAndCoinOnPurchase(productId);
		}
		menu.NotificationPopupOkClick(0);
	}
	
	void purchaseCancelled(string productId)
	{
		Globals.DEBUG_LOG("IABAndroidEventListener : purchase cancelled " + productId);
		MenuController menu = Menu();
		if(menu == null)
		{
			return;
		}
		if(menu.IsDoingPlayphoneInApp)
		{
			menu.PlayhavenPurchaseCancel();
		}
		menu.NotificationPopupOkClick(0);
	}
	
	void purchaseFailed(string productId)
	{
		Globals.DEBUG_LOG("IABAndroidEventListener : purchase failed " + productId);
		MenuController menu = Menu();
		if(menu == null)
		{
			return;
		}
		if(menu.IsDoingPlayphoneInApp)
		{
			menu.PlayhavenPurchaseFail();
		}
		menu.NotificationPopupOkClick(0);
	}
}
