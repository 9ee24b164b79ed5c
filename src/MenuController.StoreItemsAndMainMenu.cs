/*
 * Runs the menu's store and main menu: buying, equipping and repairing store items, building and
 * labelling the store's left and right tab panels, showing the coin and gold bar HUD, and opening
 * or closing the main menu. A purchase reads the item's prices and the player's balances, takes
 * whichever currency the item is priced in, applies the item to the player data, sends analytics
 * and a popup, then refreshes the HUD and saves. The string CurrentStoretab is shared state: the
 * tab init and show methods set it, and UpdatestoreTabButton picks its layout from it.
 * CurrentPopUp records the visible screen, and showHUD reads it. The settings methods copy slider
 * values into Globals and PlayerPrefs, and GetMenuSettingData reads them back. The #define turns
 * on the DEBUG symbol for this file alone.
 */
#define DEBUG
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MenuController : MonoBehaviour {	
	
	/// <summary>
	/// Buys the item at index, which must be in range of obj_items.m_ItemsData. A cost below zero
	/// marks a currency the item is not sold in: coin-only items have a negative gold bar cost,
	/// gold-bar-only items have a negative coin cost, and items with both costs positive need both.
	/// Example: with 500 coins owned, a cost of 200 coins and -1 gold bars leaves 300 coins. A
	/// balance that falls short only shows a yes/no popup and takes nothing.
	/// </summary>
	private void OnTapStoreItemsBuy( int index ) {
		string notifyMsg;
		// Set only when money was actually taken; it gates granting the item, the analytics calls
		// and the success popup.
		bool bFlag = false;
		
		sm.PlaySound( eSound.ButtonClick );
		
		ItemsData item_data = obj_items.m_ItemsData[index];	
		int cost_coins = item_data.GetItemCostInCoins();
		int cost_goldbar = item_data.GetItemCostInGoldBar();
		
		/* retriving the currency information */
		int cur_coins = obj_playerData.GetCoinsOwned ();
		int cur_goldbar = obj_playerData.GetGoldBarOwned ();
		
		/* check for the cost of price */
		if( cur_coins <= 0 && cur_goldbar <= 0 ){
			/* we want some money to buy things lets download more game */
			Globals.gtxtRresources.TryGetValue("not_enough_goldbar_coins", out notifyMsg);
			ShowNotificationPopup( NotifyPopUp.NOTIFY_YES_NO, notifyMsg, string.Empty);
		}
		else if( cost_goldbar < 0 && cost_coins > 0 ) {
			/* purchase with coins */
			if( cur_coins >= cost_coins ) {
				
				bFlag = true;
				/* updating the player currency */
				cur_coins -= cost_coins;
				obj_playerData.SetCoinsOwned( cur_coins );
		
			}
			else {
				/* we want some money to buy things lets download more game */
				Globals.gtxtRresources.TryGetValue("not_enough_coins", out notifyMsg);
				ShowNotificationPopup( NotifyPopUp.NOTIFY_YES_NO, notifyMsg, string.Empty );
			}
		}
		else if( cost_coins < 0 && cost_goldbar > 0 ) {
			/* purchase with gold_bar */
			if( cur_goldbar >= cost_goldbar ) {
				bFlag = true;
				/* updting player gold_bar */
				cur_goldbar -= cost_goldbar;
				obj_playerData.SetGoldBarOwned( cur_goldbar );
			}
			else {
				/* we want some money to buy things lets download more game */
				Globals.gtxtRresources.TryGetValue("not_enough_gold_bars", out notifyMsg);
				ShowNotificationPopup( NotifyPopUp.NOTIFY_YES_NO, notifyMsg, string.Empty );
			}
		}
		else if( cost_goldbar > 0 && cost_coins > 0 ) {
			// Both balances must cover their costs. Neither is debited unless both are, so a
			// partial charge cannot happen.
			if( cur_coins >= cost_coins && cur_goldbar >= cost_goldbar ) {
				bFlag = true;
				
				/* updting player gold_bar */				
				cur_goldbar -= cost_goldbar;
				
				/* updating the player currency */
				cur_coins -= cost_coins;
				
				obj_playerData.SetCoinsOwned( cur_coins );
				obj_playerData.SetGoldBarOwned( cur_goldbar );				
			}
			else {
				/* we want some money to buy things lets download more game */
				Globals.gtxtRresources.TryGetValue("not_enough_goldbar_coins", out notifyMsg);
				ShowNotificationPopup( NotifyPopUp.NOTIFY_YES_NO, notifyMsg, string.Empty );
			}
		}
		
		
		/* notify that the player has successfully bought */
		if( bFlag ) {			
			// The item type decides how the purchase is applied: medikit and attack booster counts
			// rise by the item's count, and armour replaces the player's armour.
			if( item_data.GetItemType() == eItemsTypes.MEDIKIT ) {
				/* increment the noOfMedKits */
				obj_playerData.IncrementNoOfMedKitsAvailiableByValue( item_data.GetItemCount() );
				// Selects the radio button on child 0 of the right popup; boosters use child 1 and
				// armour uses child 2.
				hStorePopUpRightName.GetChild(0).gameObject.GetComponent<UIRadioBtn>().Value = true;
				// itemPrice is a field reused by every branch. It records coins when the coin cost
				// is positive, and otherwise the gold bar cost as "cash". For an item priced in
				// both currencies, only the coin part reaches the analytics call.
				itemPrice = new ClariticsManager.ItemPrice();
			
				if (cost_coins > 0) {
					itemPrice.currency = "coin";
					itemPrice.amount = cost_coins;
				} else {
					itemPrice.currency = "cash";
					itemPrice.amount = cost_goldbar;
				}

				// Each branch sends one ItemPrice under a fixed item name, which is what tells the
				// purchases apart in analytics.
				ClariticsManager.Instance.NotifyBuyItem(ClariticsManager.Instance.SessionId, 10, 0, "Med Packs", new ClariticsManager.ItemPrice[]{itemPrice}, 1);
				// The Flurry event is sent only when Globals.gFlurry is on; the call above runs
				// either way.
				if (Globals.gFlurry) {
					Dictionary<string, string> flurryParams = new Dictionary<string, string>();
					flurryParams.Add("Medikit", "Med_Packs");
					FlurryAndroid.logEvent("Store", flurryParams);
				}
			}
			else if( item_data.GetItemType() == eItemsTypes.ATTACK_BOOSTER ) {
				obj_playerData.IncrementNoOfAttackBoosterAvailiableByValue( item_data.GetItemCount() );
				hStorePopUpRightName.GetChild(1).gameObject.GetComponent<UIRadioBtn>().Value = true;
			
				itemPrice = new ClariticsManager.ItemPrice();
			
				if (cost_coins > 0) {
					itemPrice.currency = "coin";
					itemPrice.amount = cost_coins;
				} else {
					itemPrice.currency = "cash";
					itemPrice.amount = cost_goldbar;
				}

				ClariticsManager.Instance.NotifyBuyItem(ClariticsManager.Instance.SessionId, 10, 0, "Booster", new ClariticsManager.ItemPrice[]{itemPrice}, 1);
				if (Globals.gFlurry) {
					Dictionary<string, string> flurryParams = new Dictionary<string, string>();
					flurryParams.Add("Booster", "Booster");
					FlurryAndroid.logEvent("Store", flurryParams);
				}
			}
			else if( item_data.GetItemType() == eItemsTypes.AMMO ) {
			}
			else if( item_data.GetItemType() == eItemsTypes.ARMOR ) {
				// The armour use count is raised before the armour-specific popup is chosen.
				obj_playerData.IncrementNoOfTimesArmorUsed();
				hStorePopUpRightName.GetChild(2).gameObject.GetComponent<UIRadioBtn>().Value = true;
				Armor new_armor = item_data.GetArmour();
				
				// Each armour kind shows its own OK popup and sets bOnPurchedArmorClicked, so the
				// generic success popup below is skipped. An armour index that no case matches
				// leaves the flag false, so the generic popup appears instead.
				switch( new_armor.m_ArmorIndex ) {
				case eArmorType.ARMOR_HEAVY:					
					Globals.gtxtRresources.TryGetValue("heavy_armor_purchase_msg", out notifyMsg);
					ShowNotificationPopup( NotifyPopUp.NOTIFY_OK, "" + notifyMsg, string.Empty );
					bOnPurchedArmorClicked = true;
					break;
				case eArmorType.ARMOR_LIGHT:
					Globals.gtxtRresources.TryGetValue("light_armor_purchase_msg", out notifyMsg);
					ShowNotificationPopup( NotifyPopUp.NOTIFY_OK, "" + notifyMsg, string.Empty );
					bOnPurchedArmorClicked = true;
				
					itemPrice = new ClariticsManager.ItemPrice();
			
					if (cost_coins > 0) {
						itemPrice.currency = "coin";
						itemPrice.amount = cost_coins;
					} else {
						itemPrice.currency = "cash";
						itemPrice.amount = cost_goldbar;
					}
	
					ClariticsManager.Instance.NotifyBuyItem(ClariticsManager.Instance.SessionId, 10, 0, "Armor Light", new ClariticsManager.ItemPrice[]{itemPrice}, 1);
					if (Globals.gFlurry) {
						Dictionary<string, string> flurryParams = new Dictionary<string, string>();
						flurryParams.Add("Armor", "Armor_Light");
						FlurryAndroid.logEvent("Store", flurryParams);
					}

					break;
				case eArmorType.ARMOR_MEDIUM:
					Globals.gtxtRresources.TryGetValue("medium_armor_purchase_msg", out notifyMsg);
					ShowNotificationPopup( NotifyPopUp.NOTIFY_OK, "" + notifyMsg, string.Empty );
					bOnPurchedArmorClicked = true;
				
					itemPrice = new ClariticsManager.ItemPrice();
			
					if (cost_coins > 0) {
						itemPrice.currency = "coin";
						itemPrice.amount = cost_coins;
					} else {
						itemPrice.currency = "cash";
						itemPrice.amount = cost_goldbar;
					}

					ClariticsManager.Instance.NotifyBuyItem(ClariticsManager.Instance.SessionId, 10, 0, "Armor Medium", new ClariticsManager.ItemPrice[]{itemPrice}, 1);
					if (Globals.gFlurry) {
						Dictionary<string, string> flurryParams = new Dictionary<string, string>();
						flurryParams.Add("Armor", "Armor_Medium");
						FlurryAndroid.logEvent("Store", flurryParams);
					}
					break;
				case eArmorType.ARMOR_REGEN_ARMOUR:					
					Globals.gtxtRresources.TryGetValue("regen_armor_purchase_msg", out notifyMsg);
					ShowNotificationPopup( NotifyPopUp.NOTIFY_OK, "" + notifyMsg, string.Empty );
					bOnPurchedArmorClicked = true;
				
					itemPrice = new ClariticsManager.ItemPrice();
			
					if (cost_coins > 0) {
						itemPrice.currency = "coin";
						itemPrice.amount = cost_coins;
					} else {
						itemPrice.currency = "cash";
						itemPrice.amount = cost_goldbar;
					}

					ClariticsManager.Instance.NotifyBuyItem(ClariticsManager.Instance.SessionId, 10, 0, "Armor Elite", new ClariticsManager.ItemPrice[]{itemPrice}, 1);
					if (Globals.gFlurry) {
						Dictionary<string, string> flurryParams = new Dictionary<string, string>();
						flurryParams.Add("Armor", "Armor_Elite");
						FlurryAndroid.logEvent("Store", flurryParams);
					}
					break;
				case eArmorType.ARMOR_REGEN_HP:					
					Globals.gtxtRresources.TryGetValue("regenhp_armor_purchase_msg", out notifyMsg);
					ShowNotificationPopup( NotifyPopUp.NOTIFY_OK, "" + notifyMsg, string.Empty );
					bOnPurchedArmorClicked = true;
				
					itemPrice = new ClariticsManager.ItemPrice();
			
					if (cost_coins > 0) {
						itemPrice.currency = "coin";
						itemPrice.amount = cost_coins;
					} else {
						itemPrice.currency = "cash";
						itemPrice.amount = cost_goldbar;
					}

					ClariticsManager.Instance.NotifyBuyItem(ClariticsManager.Instance.SessionId, 10, 0, "Armor Max", new ClariticsManager.ItemPrice[]{itemPrice}, 1);
					if (Globals.gFlurry) {
						Dictionary<string, string> flurryParams = new Dictionary<string, string>();
						flurryParams.Add("Armor", "Armor_Max");
						FlurryAndroid.logEvent("Store", flurryParams);
					}
					break;
				}
				// Runs after the switch for every armour kind, including one that no case matched.
				obj_playerData.SetPlayerArmor( item_data.GetArmour() );
			}
			
			// bOnPurchedArmorClicked is a field. It is cleared right after this check so it cannot
			// hold back the popup for the next purchase.
			if( bOnPurchedArmorClicked == false ) {
				Globals.gtxtRresources.TryGetValue("purchase_success_msg", out notifyMsg);
				ShowNotificationPopup( NotifyPopUp.NOTIFY_OK, notifyMsg, string.Empty );			
			}
			bOnPurchedArmorClicked = false;
		}
		
		// Runs whether or not the purchase went through, so after every tap the HUD shows, and the
		// saves store, the current balances.
		updateHUD();	
		
		obj_playerData.SaveItemData();
		obj_playerData.SaveCoinAndGoldBarData();	
	}
	
	/// <summary>
	/// Marks the item equipped, then sets the items tab as current before calling sortBy with -1
	/// and an empty string.
	/// </summary>
	private void OnTapStoreItemsOwned( int index ) {
		sm.PlaySound( eSound.ButtonClick );
		
		ItemsData item_data = obj_items.m_ItemsData[index];
		item_data.SetItemStatus( eItemsStatus.EQUIPPED );

		CurrentStoretab = "Storeitem";
		sortBy( -1, string.Empty );
	}
	
	private void OnTapStoreItemsRepair( int index ) {
		// a repair is paid as that armour is bought, at the cost its row shows, and makes it whole again
		OnTapStoreItemsBuy( index );
		
		ItemsData item_data = obj_items.m_ItemsData[index];
		// The status is read back after OnTapStoreItemsBuy has run, so any change that call made
		// to it is what gets tested here.
		if( item_data.GetItemStatus() != eItemsStatus.REPAIR ) {
			item_data.SetItemStatus( eItemsStatus.EQUIPPED );	
		}
		
		CurrentStoretab = "Storeitem";
		sortBy( -1, string.Empty );
	}
	
	/* customize_popup_left tab's functions */
	
	private void Initcustomize_popup_left_tab1(){
		// Each tab init builds its catalog while CurrentStoretab names that tab, then hides the
		// tab. Weapons and items build through CreateStorecat2; bank and packs build through
		// CreateStorecat1.
		CurrentStoretab = "StoreWeapons";
		CreateStorecat2();	
		hStorePopUpLeftName_tab1.gameObject.SetActiveRecursively(false);
	}
	
	private void Showcustomize_popup_left_tab1(){
		hStorePopUpLeftName_tab1.gameObject.SetActiveRecursively(true);	
	}
	
	private void Hidecustomize_popup_left_tab1(){
		hStorePopUpLeftName_tab1.gameObject.SetActiveRecursively(false);	
	}
	
	/*  end */
	
	/* customize_popup_left tab 2  'items' */
	
	private void Initcustomize_popup_left_tab2(){
		CurrentStoretab = "Storeitem";
		CreateStorecat2();
		hStorePopUpLeftName_tab2.gameObject.SetActiveRecursively(false);
	}
	
	private void Showcustomize_popup_left_tab2(){
		hStorePopUpLeftName_tab2.gameObject.SetActiveRecursively(true);	
	}
	
	private void Hidecustomize_popup_left_tab2(){
		hStorePopUpLeftName_tab2.gameObject.SetActiveRecursively(false);	
	}
	
	/* end */
	
	/* customize_popup_left tab 3  'bank' */
	
	private void Initcustomize_popup_left_tab3(){
		CurrentStoretab = "Storebank";
		CreateStorecat1();	
		hStorePopUpLeftName_tab3.gameObject.SetActiveRecursively(false);
	}
	
	private void Showcustomize_popup_left_tab3(){
		hStorePopUpLeftName_tab3.gameObject.SetActiveRecursively(true);	
	}
	
	private void Hidecustomize_popup_left_tab3(){
		hStorePopUpLeftName_tab3.gameObject.SetActiveRecursively(false);	
	}
	
	/* end */
	
	/* customize_popup_left tab 4  'packs' */
	
	private void Initcustomize_popup_left_tab4(){
		CurrentStoretab = "Storepacks";
		CreateStorecat1();
		hStorePopUpLeftName_tab4.gameObject.SetActiveRecursively(false);
	}
	
	private void Showcustomize_popup_left_tab4(){
		hStorePopUpLeftName_tab4.gameObject.SetActiveRecursively(true);	
	}
	
	private void Hidecustomize_popup_left_tab4(){
		hStorePopUpLeftName_tab4.gameObject.SetActiveRecursively(false);	
	}
	
	/* end */
	
	private void Initcustomize_popup_left(){		
		// The four inits run in order and each overwrites CurrentStoretab, so the last line makes
		// the weapons tab current again.
		Initcustomize_popup_left_tab1();
		Initcustomize_popup_left_tab2();
		Initcustomize_popup_left_tab3();
		Initcustomize_popup_left_tab4();
		CurrentStoretab = "StoreWeapons";
	}
	
	private void Showcustomize_popup_left(){
		// Scans the left popup's children by name for weapons_bt and selects its radio button.
		// Then the panel is activated and the weapons list is shown.
		int count = hStorePopUpLeftName.transform.GetChildCount();
		for( int i = 0 ; i <= count - 1 ; i++ ) {
			if( hStorePopUpLeftName.transform.GetChild(i).name.Equals("weapons_bt") ) {
				hStorePopUpLeftName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
			}
		}
		hStorePopUpLeftName.gameObject.SetActiveRecursively(true);		
		ShowStoreWeapons();
	}
	
	private void Hidecustomize_popup_left(){
		hStorePopUpLeftName.gameObject.SetActiveRecursively(false);	
	}
	/* end */
	
	private void Initcustomize_popup_right(){
		hStorePopUpRightName.gameObject.SetActiveRecursively(false);	
	}
	
	private void Showcustomize_popup_right(){
		// Showing the right popup resets CurrentStoretab to weapons before the labels refresh, so
		// each opening starts on the weapons tab.
		sm.PlaySound( eSound.PopUpDisplay );
		
		hStorePopUpRightName.gameObject.SetActiveRecursively(true);	
		CurrentStoretab = "StoreWeapons";
		
		UpdatestoreTabButton();
	}
	
	/// <summary>
	/// Relabels children 0 to 5 of the right popup, and shows or hides them, for the tab named in
	/// CurrentStoretab; a value that matches no case changes nothing. txt holds the store_all
	/// string, used as the label of child 3, or of child 4 on the packs tab.
	/// </summary>
	private void UpdatestoreTabButton() {
		string txt = string.Empty;
		Globals.gtxtRresources.TryGetValue("store_all", out txt);
		string sub1 = string.Empty;
		
		switch( CurrentStoretab ) {
			case "StoreWeapons":						
				
				// Price labels refresh only when Globals.gPlayPhone is set. Each weapon still for
				// sale shows its coin cost if that is above zero, otherwise its gold bar cost; for
				// example, coins 0 and gold bars 5 shows 5. The loop is bounded by weaponCost, so
				// m_Weapons needs at least as many entries.
				if( Globals.gPlayPhone ) {
					for( int i = 0 ; i < weaponCost.Length; ++i ) {
						WeaponData weapon_data = obj_weapon.m_Weapons[i];
						if( weapon_data.GetWeaponStatus() == eStatus.BUY ) {
							Globals.DEBUG_LOG( "Update weapon ==== > weaponCost[" + i +"] :" + weaponCost[i] );
							if( weaponCost[i] != null ) {
								SpriteText tmpSpriteText = weaponCost[i].GetComponent<SpriteText>();
								if( weapon_data.GetWeaponCostInCoins() > 0 )
									tmpSpriteText.Text = "" + weapon_data.GetWeaponCostInCoins();
								else
									tmpSpriteText.Text = "" + weapon_data.GetWeaponCostInGoldBar();
								
								Globals.DEBUG_LOG( "Weapon " + i + " cost:" + tmpSpriteText.Text );
							}
						}
					}
				}	                                            
				
				hStorePopUpRightName.transform.GetChild(3).GetComponentInChildren<SpriteText>().Text = txt;
				sub1 = string.Empty;
				Globals.gtxtRresources.TryGetValue("store_wepons_sub1", out sub1);
				hStorePopUpRightName.transform.GetChild(2).gameObject.GetComponentInChildren<SpriteText>().Text = sub1;
				
				sub1 = string.Empty;
				Globals.gtxtRresources.TryGetValue("store_wepons_sub2", out sub1);
				hStorePopUpRightName.transform.GetChild(0).gameObject.GetComponentInChildren<SpriteText>().Text = sub1;
				
				// The weapons tab leaves only children 2 and 0 visible, the two labelled with the
				// sub strings above.
				hStorePopUpRightName.transform.GetChild(3).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(2).gameObject.SetActiveRecursively(true);
				hStorePopUpRightName.transform.GetChild(0).gameObject.SetActiveRecursively(true);
				hStorePopUpRightName.transform.GetChild(1).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(4).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(5).gameObject.SetActiveRecursively(false);
				
				// current_weaponIndex is used directly as a child index of the right popup, with
				// -1 meaning nothing is selected.
				if( current_weaponIndex != -1 ) {
					hStorePopUpRightName.transform.GetChild(current_weaponIndex).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
			break;
			
			case "Storeitem":
				if( Globals.gPlayPhone ) {
					// Same price rule as the weapons loop, bounded by itemCost, so m_ItemsData
					// needs at least itemCost.Length entries.
					for( int i = 0 ; i < itemCost.Length; ++i ) {
						ItemsData item_data = obj_items.m_ItemsData[i];
						if( item_data.GetItemStatus() == eItemsStatus.BUY  ) {
							if( itemCost[i] != null ) {
								SpriteText tmpSpriteText = itemCost[i].GetComponent<SpriteText>();
								if( item_data.GetItemCostInCoins() > 0 )
									tmpSpriteText.Text = "" + item_data.GetItemCostInCoins();
								else
									tmpSpriteText.Text = "" + item_data.GetItemCostInGoldBar();
								
								Globals.DEBUG_LOG( "Item " + i + " cost:" + tmpSpriteText.Text );
							}							
						}
					}
				}
							
				hStorePopUpRightName.transform.GetChild(3).GetComponentInChildren<SpriteText>().Text = txt;
				sub1 = string.Empty;
				Globals.gtxtRresources.TryGetValue("store_items_sub1", out sub1);
				hStorePopUpRightName.transform.GetChild(2).gameObject.GetComponentInChildren<SpriteText>().Text = sub1;
				
				sub1 = string.Empty;
				Globals.gtxtRresources.TryGetValue("store_items_sub2", out sub1);
				hStorePopUpRightName.transform.GetChild(0).gameObject.GetComponentInChildren<SpriteText>().Text = sub1;
				
				sub1 = string.Empty;
				Globals.gtxtRresources.TryGetValue("store_items_sub3", out sub1);
				hStorePopUpRightName.transform.GetChild(1).gameObject.GetComponentInChildren<SpriteText>().Text = sub1;
				
				sub1 = string.Empty;
				Globals.gtxtRresources.TryGetValue("store_items_sub4", out sub1);
				hStorePopUpRightName.transform.GetChild(4).gameObject.GetComponentInChildren<SpriteText>().Text = sub1;
				
				// The items tab shows children 0, 1 and 2; child 4 gets a label but stays hidden.
				hStorePopUpRightName.transform.GetChild(3).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(2).gameObject.SetActiveRecursively(true);
				hStorePopUpRightName.transform.GetChild(0).gameObject.SetActiveRecursively(true);
				hStorePopUpRightName.transform.GetChild(1).gameObject.SetActiveRecursively(true);
				hStorePopUpRightName.transform.GetChild(4).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(5).gameObject.SetActiveRecursively(false);
				
				// current_itemIndex is also a raw child index, and -1 skips the selection.
				if( current_itemIndex != -1 ) {
					hStorePopUpRightName.transform.GetChild(current_itemIndex).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
			break;
			
			case "Storepacks":
				if( Globals.gPlayPhone ) {
					// Same price rule again, bounded by packCost against m_PacksData.
					for( int i = 0 ; i < packCost.Length; ++i ) {
						PacksData pack_data = obj_packs.m_PacksData[i];
						if( pack_data.GetPackStatus() == ePacksStatus.BUY  ) {
							if( packCost[i] != null ) {
								SpriteText tmpSpriteText = packCost[i].GetComponent<SpriteText>();
								if( pack_data.GetPackCostInCoins() > 0 )
									tmpSpriteText.Text = "" + pack_data.GetPackCostInCoins();
								else
									tmpSpriteText.Text = "" + pack_data.GetPackCostInGoldBar();
								
								Globals.DEBUG_LOG( "Pack " + i + " cost:" + tmpSpriteText.Text );
							}							
						}
					}
				}								
				
				hStorePopUpRightName.transform.GetChild(4).GetComponentInChildren<SpriteText>().Text = txt;
				sub1 = string.Empty;
				Globals.gtxtRresources.TryGetValue("store_packs_sub1", out sub1);
				hStorePopUpRightName.transform.GetChild(2).gameObject.GetComponentInChildren<SpriteText>().Text = sub1;
				
				sub1 = string.Empty;
				Globals.gtxtRresources.TryGetValue("store_packs_sub2", out sub1);
				hStorePopUpRightName.transform.GetChild(0).gameObject.GetComponentInChildren<SpriteText>().Text = sub1;
				
				// The packs tab hides all six children, then selects the radio button on child 3.
				hStorePopUpRightName.transform.GetChild(3).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(2).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(0).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(1).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(4).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(5).gameObject.SetActiveRecursively(false);
				
				hStorePopUpRightName.transform.GetChild(3).gameObject.GetComponent<UIRadioBtn>().Value = true;
			break;
			
			case "Storebank":				
				// bonusText and m_BankData share indexes. Only rows with a positive bonus get
				// text: a bonus of 20 gives "+20% " followed by the free_text string. Rows with no
				// bonus keep whatever text they already had.
				for( int i = 0 ; i < bonusText.Length ; ++i ) {
					if( bonusText[i] != null ) {
						BankData bank_data = obj_bank.m_BankData[i];
						int bonus = bank_data.GetBonusPercentage();
						if( bonus > 0 ) {
							SpriteText tmpSpriteText = bonusText[i].GetComponent<SpriteText>();
							sub1 = string.Empty;
							Globals.gtxtRresources.TryGetValue("free_text", out sub1);
							tmpSpriteText.Text = "+" + bonus + "% " + sub1;
						}
					}
				}
			
				// Child 3 gets its label, but all six children end up hidden for the bank tab.
				hStorePopUpRightName.transform.GetChild(3).GetComponentInChildren<SpriteText>().Text = txt;
				hStorePopUpRightName.transform.GetChild(3).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(2).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(0).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(1).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(4).gameObject.SetActiveRecursively(false);
				hStorePopUpRightName.transform.GetChild(5).gameObject.SetActiveRecursively(false);
				
			break;
		}		
	}//end of function UpdatestoreTabButton()
	
	private void Hidecustomize_popup_right(){
		hStorePopUpRightName.gameObject.SetActiveRecursively(false);	
	}
	
	private void InitStorePopUp() {
		// The right popup is set up before the left one, whose tab inits build each catalog; the
		// whole store popup is hidden at the end.
		Initcustomize_popup_right();
		Initcustomize_popup_left();		
				
		hStorePopUpName.gameObject.SetActiveRecursively(false);
	}//end of function InitStorePopUp()
	
	private void showHUD() {
		// Passing true includes inactive children, so the balances are written before the HUD is
		// activated below.
		SpriteText[] tmpText = menuHud.GetComponentsInChildren<SpriteText>(true);
		for( int i = 0 ; i < tmpText.Length ; ++i ) {
			if( tmpText[i].name == "gold_bar_text" ) {
				tmpText[i].Text = obj_playerData.GetGoldBarOwned().ToString();
			}
			else if( tmpText[i].name =="gold_coin_text") {
				tmpText[i].Text = obj_playerData.GetCoinsOwned().ToString();
			}
		}
		

		menuHud.SetActiveRecursively(true);
		// The more coins button is hidden only after the activation above, which would otherwise
		// turn it back on. This depends on CurrentPopUp already being set.
		if (CurrentPopUp == "StorePopUp")  {
			menuHud.transform.FindChild("more_coins_btn").gameObject.SetActiveRecursively(false);
		}
	}//end of function showHUD();
	
	private void updateHUD() {
		// Does the same text refresh as showHUD without changing whether the HUD is visible.
		SpriteText[] tmpText = menuHud.GetComponentsInChildren<SpriteText>(true);
		for( int i = 0 ; i < tmpText.Length ; ++i ) {
			if( tmpText[i].name == "gold_bar_text" ) {
				tmpText[i].Text = obj_playerData.GetGoldBarOwned().ToString();
			}
			else if( tmpText[i].name =="gold_coin_text") {
				tmpText[i].Text = obj_playerData.GetCoinsOwned().ToString();
			}
		}
	}//end of function updateHUD();
	
	private void HideHud() {
		menuHud.SetActiveRecursively(false);	
	}
	
	private void ShowStorePopUp() {
		sm.PlaySound( eSound.PopUpDisplay );
		
		// The previous screen is hidden first. Then the store opens, and the right panel resets
		// the tab to weapons. CurrentPopUp is set before ShowHidebottomBar and SetGlobleButtons
		// run.
		HideCurrentScreen();
		
		hStorePopUpName.gameObject.SetActiveRecursively(true);
		
		Showcustomize_popup_left();
		Showcustomize_popup_right();
		CurrentPopUp = "StorePopUp";
		ShowHidebottomBar( true );
		
		SetGlobleButtons();
	}//end of function ShowStorePopUp()
	
	private void HideStorePopUp() {
		hStorePopUpName.gameObject.SetActiveRecursively(false);
	}//end of function HideStorePopUp()
	
	private void InitMainMenu() {
		hMainMenu.gameObject.SetActiveRecursively(false);	
	}
	
	private void HideMainMenu() {
		hMainMenu.gameObject.SetActiveRecursively(false);
		
		//disable the animation menu
		if( animatedMenu_ptr != null ) {
			animatedMenu_ptr.SetActiveRecursively(false);			
		}		
		
		// Clearing CurrentPopUp leaves no screen recorded as current once the main menu is hidden.
		CurrentPopUp = null;
	}
	
	private void PlayMenuMusic()
	{
		m_musicController.Play();
	}
	
	private void ShowMainMenu() {
		HideCurrentScreen();
		
		Globals.DEBUG_LOG( "in the show main menu" );
		if( animatedMenu_ptr != null ) {
			Globals.DEBUG_LOG( "in the show main menu in the animatuion " );
			animatedMenu_ptr.SetActiveRecursively(true);
			Utility.FindTransform( animatedMenu_ptr.transform, "Rotating_2" ).animation.Play();
		}
		
		sm.PlaySound( eSound.ChairSound );
		
		// Menu music starts five seconds later through Invoke, which finds the method by its
		// string name, so PlayMenuMusic must keep this exact name.
		Invoke("PlayMenuMusic",5f);
		
		// PlayerPrefs.GetInt returns 0 when the Language key is missing, so the logo then uses the
		// Languages value 0.
		int langIndex = PlayerPrefs.GetInt("Language");
		ChangeLogo((Languages)langIndex,"tr_title");
		
		hMainMenu.gameObject.SetActiveRecursively(true);                       
	
		if( !Globals.gIsfacebookAvailable ) {
			Utility.FindTransform( hMainMenu.transform, "facebook" ).gameObject.SetActiveRecursively(false);
		}	
		
		if( !Globals.gIsGameCenterAvailable ) {
			Utility.FindTransform( hMainMenu.transform, "gamecenter" ).gameObject.SetActiveRecursively(false);
		}
		
		// The more games button and the notification icon stay only when GMG availability and
		// gPlayheaven are both on. The else branch therefore runs only in that case, and it
		// refreshes the badge count.
		if ( (!Globals.gIsGMGAvailable) || !Globals.gPlayheaven ) {
			Utility.FindTransform( hMainMenu.transform, "getmoregame" ).gameObject.SetActiveRecursively(false);
			hNotificationIcon.gameObject.SetActiveRecursively(false);
		}
		else if( Globals.gPlayheaven ) {
			HandleOnBadgeUpdate(0,PlayHavenManager.instance.Badge);
		}
		
		// The DVD launch button is hidden every time the main menu is shown.
		hDVDLaunchBtn.gameObject.SetActiveRecursively(false);
		
		CurrentPopUp = "MainMenu";
		SetGlobleButtons();
		
		// The content request is made only after the menu is active and its buttons are set.
		if(Globals.gPlayheaven) {
			PlayHavenManager.instance.ContentRequest("main_menu");
		}
	}//end of function ShowMainMenu()
	
	private void UpdateMusicVolume() {
		// Without a slider this returns and leaves the stored music volume unchanged.
		if( musicBarComp == null ) {
			return;
		}
		// The value is kept in Globals and PlayerPrefs only; unlike the sound volume, nothing here
		// passes it to a player.
		Globals.gMusicVol = musicBarComp.Value;
		PlayerPrefs.SetFloat("music_volume", Globals.gMusicVol );
	}
	
	private void UpdateSoundVolume() {
		if( soundBarComp == null ) {
			return;
		}
		
		Globals.gSoundVol = soundBarComp.Value;
		
		PlayerPrefs.SetFloat("sound_volume", Globals.gSoundVol);
		
		// The sound manager gets the new volume at once, so sound effects change while the slider
		// moves.
		sm.SetVolume( Globals.gSoundVol );
	}
	
	/// <summary>
	/// Only sound_volume is checked. When it exists the other two keys are read as well, and
	/// PlayerPrefs.GetFloat gives 0 for a missing key. With no saved sound volume, both volumes
	/// default to 0.5 and sensitivity to Globals.gDefaultMouseSensitivity.
	/// </summary>
	private void GetMenuSettingData() {
	/* get the settings */
		if( PlayerPrefs.HasKey("sound_volume") ) {
			Globals.gSoundVol = PlayerPrefs.GetFloat("sound_volume");
			Globals.gMusicVol = PlayerPrefs.GetFloat("music_volume");
			Globals.gMouseSensitivity = PlayerPrefs.GetFloat("mouse_sensitivity");
		}
		else {
			Globals.gSoundVol = 0.5f;
			Globals.gMusicVol = 0.5f;
			Globals.gMouseSensitivity = Globals.gDefaultMouseSensitivity;
		}
	}//end of function
	
	private void UpdateMouseSensitivity() {
		if( mouseSensitivityBarComp == null ) {
			return;
		}
		
		// The value saved is Globals.gMouseSensitivity as it stands after SetMouseSensitivity
		// runs, not the raw slider value.
		Globals.SetMouseSensitivity( mouseSensitivityBarComp.Value );
		
		PlayerPrefs.SetFloat("mouse_sensitivity", Globals.gMouseSensitivity );
	}
	
}
