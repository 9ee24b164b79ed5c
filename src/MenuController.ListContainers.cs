/*
 * Builds one row of a store scroll list: a container object under the list, a shared item
 * background, and then, depending on which list it belongs to, the rows for weapons, items, packs
 * or bank offers. The list's name picks the branch, and the untyped data argument is cast to the
 * record type that branch expects. Each piece is loaded from the menu asset bundle, placed
 * relative to the container through its EZScreenPlacement, and then parented to the container or
 * to the buy button. Buy, equip, redeem and repair buttons are pointed back at this MenuController
 * by method name, with the record's index as the argument. Text comes from the record or from the
 * Globals.gtxtRresources lookup, and some labels are also stored in the weaponCost, itemCost,
 * packCost and bonusText arrays.
 */
using UnityEngine;

//====================================================================================================
/// <summary>
/// This class is used for all the UIscroll list conatiners
/// Here all the containers are instantiated to be used into UIscrollList
/// </summary>
public partial class MenuController : MonoBehaviour
{
	/// <summary>
	/// Builds the row for one record and appends it to scrollList as its last step. The tutorial
	/// flag applies only to the weapon list, where it swaps the usual z depths of about 84–87 for
	/// 0–5 (and -1 for the buy text) so the row's layers stay in the same front-to-back order,
	/// lower z nearer the camera. The other lists ignore the flag and always use the 84–87 depths.
	/// </summary>
	void CreateContiner (int index, UIScrollList scrollList, object data,bool tutorial=false)
	{
		// These locals are reused for each piece in turn. Each piece must be fully set up and
		// parented before the next load replaces the reference.
		GameObject menuItemObject = null;
		EZScreenPlacement locationMenu = null;
		GameObject textObj = null;
		SpriteText text = null;
		SpriteText[] textArray;
		// Holds the result of each localized text lookup. It is reset to empty before most lookups
		// so an earlier string does not stay in place.
		string GET_SPRINT_FROM_CSV = string.Empty;
		
		// The container takes its name from index, so rows built with the same index get the same
		// GameObject name.
		GameObject go = new GameObject ("Container" + index);
		UIListItemContainer uiListItem = go.AddComponent<UIListItemContainer> ();
		EZScreenPlacement location = go.AddComponent<EZScreenPlacement> ();
		

		// The container depth follows the tutorial flag: 87 in the normal store, 5 in tutorial
		// mode.
		if(!tutorial){
			location.screenPos.z = 87f;
		}else
		{
			location.screenPos.z = 5f;
		}
		// Placement is relative to the scroll list's transform on both axes, so screenPos offsets
		// are measured from the list and not from the screen edges.
		location.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
		location.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
		location.relativeObject = scrollList.transform;
		// Parenting to the list makes the container's transform a child of the list's transform,
		// matching the relativeObject set above.
		go.transform.parent = scrollList.transform;
		
		//get mission backgroung
		menuItemObject = (GameObject)Instantiate (Utility.LoadResource (Menubg + "weponsitems/wepons_item_bg",LoadAssetBundles.abMenuPrefabs));
		// The shared item background is loaded for every list type. It sits at the container's
		// depth (87, or 4 in tutorial mode) so the parts added later can be placed over it.
		locationMenu = menuItemObject.GetComponent<EZScreenPlacement> ();
		locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
		locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
		if(!tutorial){
			locationMenu.screenPos.z = 87f;
		}else
		{
			locationMenu.screenPos.z = 4f;
		}
		// SetCamera is called before relativeObject is set, and the same order is used for most
		// pieces below.
		locationMenu.SetCamera ();
		locationMenu.relativeObject = go.transform;
		menuItemObject.transform.parent = go.transform;

		// Concatenating with string.Empty turns the list name into a plain string for the switch.
		// A name that matches no case leaves the container holding only the background, and it is
		// still added to the list.
		switch(string.Empty+scrollList.name)
		{
		case "tab_list1" :
		case "T_tab_list1" :
			// The explicit cast throws InvalidCastException when data is not a WeaponData, so
			// callers must pass the record type that matches the list. The T_tab_list1 name shares
			// this path and is used with tutorial set.
			WeaponData wepondata = (WeaponData)data;
		{	
				// Name label for the weapon, at depth 86 (or 1 in tutorial mode), just in front of
				// the background.
				textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "store_item_name_text",LoadAssetBundles.abMenuPrefabs));

				locationMenu = null;
				locationMenu = textObj.GetComponent<EZScreenPlacement> ();
				locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
				locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
				if(!tutorial){
					locationMenu.screenPos.z = 86f;
				}else
				{
					locationMenu.screenPos.z = 1f;
				}
				locationMenu.SetCamera();
				locationMenu.relativeObject = go.transform;
				text = textObj.GetComponent<SpriteText>();
			// Underscores in the weapon name become spaces for display; for example "A_B" is shown
			// as "A B".
			string txt = string.Empty+wepondata.GetWeaponName();
					
				//replace underscore with empty space
					
				txt = txt.Replace('_',' ');

				text.text = string.Empty+txt;
				text.SetCamera();
				textObj.transform.parent = go.transform;

			//instatiate wepon locked stats
				
				textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "weponsitems/weapons_item1",LoadAssetBundles.abMenuPrefabs));
					// First stat row. The prefab's SpriteText children are filled by name: one
					// gets a localized caption and the other the bullets-per-magazine value.
					locationMenu = null;
					locationMenu = textObj.GetComponent<EZScreenPlacement> ();
					locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
					locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
					if(!tutorial){
						locationMenu.screenPos.z = 87f;
					}else
					{
						locationMenu.screenPos.z = 2f;
					}
					locationMenu.SetCamera();
					locationMenu.relativeObject = go.transform;
					// textArray gathers SpriteTexts from the object and all its descendants,
					// including inactive ones, while the loop bound is the direct child count. The
					// code relies on the two lining up index by index.
					textArray = textObj.GetComponentsInChildren<SpriteText>(true);
					for (int j=0; j< textObj.transform.GetChildCount() ; j++)
					{
					// In tutorial mode each text child's own placement is pulled forward to depth
					// 1 so it draws over the depth 2 row.
					if(tutorial){
						locationMenu = null;
						locationMenu = textArray[j].gameObject.GetComponent<EZScreenPlacement> ();
						locationMenu.screenPos.z = 1f;
					}
									// Children whose names match neither case keep their prefab
									// text, but SetCamera is still called on them below.
									switch (string.Empty+textArray[j].name)
									{
									case "wepons_item_pro_text1" :
										// The caption comes from the localized table by a fixed
										// key. Prefixing string.Empty turns a null out value into
										// an empty label.
										Globals.gtxtRresources.TryGetValue("wepons_item_pro_text1",out GET_SPRINT_FROM_CSV);
										textArray[j].Text = string.Empty+GET_SPRINT_FROM_CSV;
										break;
									case "wepons_item_pro_value1" :
										// The number is turned into display text by string
										// concatenation.
										textArray[j].Text = string.Empty+wepondata.GetBulletsPerMagazine();
										break;						
									}
					textArray[j].SetCamera();
					}
				textObj.transform.parent = go.transform;

				
				// Second stat row, built the same way as the first, showing reload time under the
				// text2/value2 names.
				textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "weponsitems/weapons_item2",LoadAssetBundles.abMenuPrefabs));
					locationMenu = null;
					locationMenu = textObj.GetComponent<EZScreenPlacement> ();
					locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
					locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
					if(!tutorial){
						locationMenu.screenPos.z = 87f;
					}else
					{
						locationMenu.screenPos.z = 2f;
					}
					locationMenu.SetCamera();
					locationMenu.relativeObject = go.transform;
					textArray = textObj.GetComponentsInChildren<SpriteText>(true);
					for (int j=0; j< textObj.transform.GetChildCount() ; j++)
					{
					if(tutorial){
						locationMenu = null;
						locationMenu = textArray[j].gameObject.GetComponent<EZScreenPlacement> ();
						locationMenu.screenPos.z = 1f;
					}

									switch (textArray[j].name)
									{
									case "wepons_item_pro_text2" :
										GET_SPRINT_FROM_CSV= string.Empty;
										Globals.gtxtRresources.TryGetValue("wepons_item_pro_text2",out GET_SPRINT_FROM_CSV);
										textArray[j].Text = string.Empty+GET_SPRINT_FROM_CSV;
										break;
									case "wepons_item_pro_value2" :
										// The reload time is shown exactly as the record returns
										// it, with no rounding or units added.
										textArray[j].Text = string.Empty+wepondata.GetReloadTime();
										break;						
									}
					textArray[j].SetCamera();
					}
				textObj.transform.parent = go.transform;

				
				// Third stat row, showing torso damage. It sits at depth 86 (1 in tutorial mode),
				// one step in front of the first two rows.
				textObj = (GameObject)Instantiate ( Utility.LoadResource(Menubg + "weponsitems/weapons_item3",LoadAssetBundles.abMenuPrefabs));
					locationMenu = null;
					locationMenu = textObj.GetComponent<EZScreenPlacement> ();
					locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
					locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
					if(!tutorial){
						locationMenu.screenPos.z = 86f;
					}else
					{
						locationMenu.screenPos.z = 1f;
					}
					locationMenu.SetCamera();
					locationMenu.relativeObject = go.transform;
					textArray = textObj.GetComponentsInChildren<SpriteText>(true);
					for (int j=0; j< textObj.transform.GetChildCount() ; j++)
					{
					if(tutorial){
						locationMenu = null;
						locationMenu = textArray[j].gameObject.GetComponent<EZScreenPlacement> ();
						locationMenu.screenPos.z = 1f;
					}

									switch (textArray[j].name)
									{
									case "wepons_item_pro_text3" :
										GET_SPRINT_FROM_CSV= string.Empty;
										Globals.gtxtRresources.TryGetValue("wepons_item_pro_text3",out GET_SPRINT_FROM_CSV);
										textArray[j].Text = string.Empty+GET_SPRINT_FROM_CSV;
										break;
									case "wepons_item_pro_value3" :
										textArray[j].Text = string.Empty+wepondata.GetWeaponTorsoDamage ();
										break;						
									}
					textArray[j].SetCamera();
					}
				textObj.transform.parent = go.transform;

				// A mission unlock number of -1 marks the weapon as available in the store. Any
				// other value takes the locked branch further down, which shows a disabled
				// background and the coming_soon_txt text.
				if (wepondata.GetMissionUnlockNo () == -1) {
							// BUY, OWNED and EQUIPPED each get a different control. Any other
							// status adds only the gun background.
							if (wepondata.GetWeaponStatus () == eStatus.BUY) {

									// The buy button is at depth 85 (0 in tutorial mode), the
									// front-most layer of the row.
									textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "weponsitems/wepons_buy_bg", LoadAssetBundles.abMenuPrefabs));
									locationMenu = null;
									locationMenu = textObj.GetComponent<EZScreenPlacement> ();
									locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
									locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
									if (!tutorial) {
											locationMenu.screenPos.z = 85f;
									} else {
											locationMenu.screenPos.z = 0f;
									}
								locationMenu.SetCamera ();
									locationMenu.relativeObject = go.transform;
									// The button calls OnTapStoreWeponeBuy on this controller by
									// name, with the weapon index cast to int as methodIndex, so
									// the handler can tell which weapon was tapped.
									UIButton godbutton = textObj.GetComponent<UIButton> ();
									godbutton.scriptWithMethodToInvoke = this.gameObject.GetComponent<MenuController> ();
									godbutton.methodToInvoke = "OnTapStoreWeponeBuy";
									godbutton.methodIndex = (int)wepondata.GetWeaponIndex ();

									text = textObj.GetComponentInChildren<SpriteText> ();
									GET_SPRINT_FROM_CSV = string.Empty;
									Globals.gtxtRresources.TryGetValue ("buy_button_text", out GET_SPRINT_FROM_CSV);
									text.text = GET_SPRINT_FROM_CSV;
									// A GlowingButton component is added to the buy text, so this
									// label carries that extra behaviour in both normal and
									// tutorial mode.
									text.gameObject.AddComponent<GlowingButton> ();
									text.SetCamera ();
							
							// In tutorial mode the buy text is pushed to depth -1, in front of the
							// button at 0, and the placement is reapplied to it and its children.
							if(tutorial){
								locationMenu = null;
								locationMenu = text.gameObject.GetComponent<EZScreenPlacement> ();
								locationMenu.screenPos.z = -1f;
								locationMenu.PositionOnScreenRecursively ();
							}
									textObj.transform.parent = go.transform;
									// Only the GATLING_GOLD weapon also gets a redeem button. It
									// calls OnTapStoreWeponeRedeem with the same weapon index and
									// uses the redeem_button_text string.
									if (wepondata.GetWeaponIndex () == eWeapons.GATLING_GOLD) {
										
											GameObject redeemObj;
											redeemObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "weponsitems/wepons_redeem_bg", LoadAssetBundles.abMenuPrefabs));
											locationMenu = null;
											locationMenu = redeemObj.GetComponent<EZScreenPlacement> ();
											locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
											locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
											if (!tutorial) {
													locationMenu.screenPos.z = 85f;
											} 
											else {
													locationMenu.screenPos.z = 0f;
											}
								locationMenu.SetCamera ();
											locationMenu.relativeObject = go.transform;
											UIButton redeembutton = redeemObj.GetComponent<UIButton> ();
											redeembutton.scriptWithMethodToInvoke = this.gameObject.GetComponent<MenuController> ();
											redeembutton.methodToInvoke = "OnTapStoreWeponeRedeem";
											redeembutton.methodIndex = (int)wepondata.GetWeaponIndex ();
											text = redeemObj.GetComponentInChildren<SpriteText> ();
											GET_SPRINT_FROM_CSV = string.Empty;
											Globals.gtxtRresources.TryGetValue ("redeem_button_text", out GET_SPRINT_FROM_CSV);
											text.text = GET_SPRINT_FROM_CSV;
											text.SetCamera ();
											redeemObj.transform.parent = go.transform;
											
								}
									// A price of -1 or lower means no gold-bar price, so the
									// gold-bar label is skipped.
									if (wepondata.GetWeaponCostInGoldBar () > -1) {
											GameObject goldBgObj = null;
											
											goldBgObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "gold_bar_bg", LoadAssetBundles.abMenuPrefabs));//gold_bar_bg
											locationMenu = null;
											locationMenu = goldBgObj.GetComponent<EZScreenPlacement> ();
											locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
											locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
											if (!tutorial) {
													locationMenu.screenPos.z = 86f;
											}
											else
											{
												locationMenu.screenPos.z = 1f;
											}
									locationMenu.relativeObject = go.transform;
											// The price label is parented to the buy button and
											// not to the container, so it moves and is destroyed
											// with that button. Its placement is still set
											// relative to the container.
											goldBgObj.transform.parent = textObj.transform;
											goldBgObj.GetComponentInChildren<SpriteText> ().Text = string.Empty + wepondata.GetWeaponCostInGoldBar ();
									// On gPlayPhone builds the label's transform is stored by
									// weapon index so other code can reach the price text of this
									// row.
									if(Globals.gPlayPhone){ 
										weaponCost[(int)wepondata.GetWeaponIndex ()] =  goldBgObj.GetComponentInChildren<SpriteText> ().transform;
									}
								}
								
								// Coin price label, added under the same -1 rule as the gold-bar
								// label.
								if (wepondata.GetWeaponCostInCoins () > -1) {
										GameObject goldCoinBgObj = null;
										
										goldCoinBgObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "gold_coin_bg", LoadAssetBundles.abMenuPrefabs));
										locationMenu = null;
										locationMenu = goldCoinBgObj.GetComponent<EZScreenPlacement> ();
										locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
										locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
										if (!tutorial) {
												locationMenu.screenPos.z = 85f;
										} 
										else {
												locationMenu.screenPos.z = 0f;
										}
										// The coin label gets a fixed x offset only when there is
										// no gold-bar price: -288 on 854_480 HD screens, -360 on
										// other HD screens and -180 on non-HD screens. When both
										// prices exist, it keeps the prefab's x.
										if(wepondata.GetWeaponCostInGoldBar()<=-1)
									{	
										if (Globals.isHDScreen) {
											if (ResolutionProcessor.resolution_suffix.Equals ("854_480")) {
													locationMenu.screenPos.x = -288f;
											} else {
													locationMenu.screenPos.x = -360f;
											}
										} else {
											locationMenu.screenPos.x = -180f;
											
										}
									}
										locationMenu.relativeObject = go.transform;
										goldCoinBgObj.transform.parent = textObj.transform;
										goldCoinBgObj.GetComponentInChildren<SpriteText> ().Text = string.Empty + wepondata.GetWeaponCostInCoins ();

									// In tutorial mode the coin amount text is pulled forward to
									// depth 1 and its placement reapplied.
									if(tutorial){
										locationMenu = null;
										text = goldCoinBgObj.GetComponentInChildren<SpriteText> ();
										locationMenu = text.gameObject.GetComponent<EZScreenPlacement> ();
										locationMenu.screenPos.z = 1f;
										locationMenu.PositionOnScreenRecursively ();
									}
									// This writes to the same weaponCost slot as the gold-bar
									// branch. When a weapon has both prices, the coin label is the
									// one left in the array.
									if(Globals.gPlayPhone){
										weaponCost[(int)wepondata.GetWeaponIndex ()] =  goldCoinBgObj.GetComponentInChildren<SpriteText> ().transform;
									}
								}
						} else if (wepondata.GetWeaponStatus () == eStatus.OWNED) {
							
								// Owned weapons get an equip button that calls
								// OnTapStoreWeponeOwned with the weapon index, labeled with
								// equip_button_text.
								textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "weponsitems/equp_bg", LoadAssetBundles.abMenuPrefabs));
								locationMenu = null;
								locationMenu = textObj.GetComponent<EZScreenPlacement> ();
								locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
								locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
								if (!tutorial) {
										locationMenu.screenPos.z = 85f;
								} else {
										locationMenu.screenPos.z = 0f;
								}
									locationMenu.SetCamera ();
								locationMenu.relativeObject = go.transform;

								textObj.GetComponent<UIButton> ().scriptWithMethodToInvoke = this.gameObject.GetComponent<MenuController> ();
								textObj.GetComponent<UIButton> ().methodToInvoke = "OnTapStoreWeponeOwned";
								textObj.GetComponent<UIButton> ().methodIndex = (int)wepondata.GetWeaponIndex ();
									text = textObj.GetComponentInChildren<SpriteText> ();
									GET_SPRINT_FROM_CSV = string.Empty;
									Globals.gtxtRresources.TryGetValue ("equip_button_text", out GET_SPRINT_FROM_CSV);
									text.text = GET_SPRINT_FROM_CSV;
								text.SetCamera ();

									textObj.transform.parent = go.transform;
								
						} else if (wepondata.GetWeaponStatus () == eStatus.EQUIPPED) {
							
								// The equipped marker is renamed to equp_status_text, so any code
								// that finds it by name does not depend on the instance name Unity
								// gives the loaded copy.
								textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "weponsitems/equp_status_text", LoadAssetBundles.abMenuPrefabs));
								textObj.name = "equp_status_text";
							locationMenu = null;

								locationMenu = textObj.GetComponent<EZScreenPlacement> ();
								locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
								locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
								if (!tutorial) {
										locationMenu.screenPos.z = 86f;
								} else {
										locationMenu.screenPos.z = 1f;
								}
								locationMenu.SetCamera ();
								locationMenu.relativeObject = go.transform;

								text = textObj.GetComponent<SpriteText> ();


									GET_SPRINT_FROM_CSV = string.Empty;
									Globals.gtxtRresources.TryGetValue ("equp_status_text", out GET_SPRINT_FROM_CSV);
									text.text = GET_SPRINT_FROM_CSV;
								text.SetCamera ();
									textObj.transform.parent = go.transform;

						}
						// The gun image prefab is picked by weapon index: the enum's ToString
						// value is appended to gun_bg_, so each weapon needs a matching prefab
						// under weponsbg.
						string eqipBgName = "gun_bg_" + wepondata.GetWeaponIndex ();
				//get rep an weapon item background
				menuItemObject = (GameObject)Instantiate (Utility.LoadResource(Menubg + "weponsitems/weponsbg/" + eqipBgName,LoadAssetBundles.abMenuPrefabs));
				locationMenu = menuItemObject.GetComponent<EZScreenPlacement> ();
				locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
				locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
				if(!tutorial){
					locationMenu.screenPos.z = 86f;
				}
				else
				{
					locationMenu.screenPos.z = 1f;
				}
				// The gun image offset depends on the screen: (-64, 15) on 854_480 HD screens,
				// (-80, 19) on other HD screens and (-40, 9.5) on non-HD screens.
				if(Globals.isHDScreen){
					if(ResolutionProcessor.resolution_suffix.Equals("854_480"))
					{
						locationMenu.screenPos.x =-64f;
						locationMenu.screenPos.y = 15f;
					}else
					{
						locationMenu.screenPos.x =-80f;
						locationMenu.screenPos.y = 19f;
					}
				}
				else{
					locationMenu.screenPos.x =-40f;
					locationMenu.screenPos.y = 9.5f;
				}

				locationMenu.SetCamera ();
				locationMenu.relativeObject = go.transform;
				menuItemObject.transform.parent = go.transform;
			}else
			{
				// Locked weapon: the same gun image is shown one layer further forward, at 85 (0
				// in tutorial mode), and has no buy or equip control.
				string eqipBgName = "gun_bg_" + wepondata.GetWeaponIndex ();
				//get rep an weapon item background
				menuItemObject = (GameObject)Instantiate (Utility.LoadResource(Menubg + "weponsitems/weponsbg/" + eqipBgName,LoadAssetBundles.abMenuPrefabs));
				locationMenu = menuItemObject.GetComponent<EZScreenPlacement> ();
				locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
				locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
				if(!tutorial){
					locationMenu.screenPos.z = 85f;
				}else
				{
					locationMenu.screenPos.z = 0f;
				}
				if(Globals.isHDScreen){
					if(ResolutionProcessor.resolution_suffix.Equals("854_480"))
					{
						locationMenu.screenPos.x =-64f;
						locationMenu.screenPos.y = 15f;
					}else
					{
						locationMenu.screenPos.x =-80f;
						locationMenu.screenPos.y = 19f;
					}
				}
				else{
					locationMenu.screenPos.x =-40f;
					locationMenu.screenPos.y = 9.5f;
				}

				locationMenu.SetCamera ();
				locationMenu.relativeObject = go.transform;
				// The image's button is set to DISABLED, so a locked weapon cannot be tapped.
				UIButton wepButton = menuItemObject.GetComponent<UIButton>();
				wepButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);

				menuItemObject.transform.parent = go.transform;

  
				// The status text prefab is reused for the locked label. Its SpriteText object is
				// renamed coming_soon_txt and filled from that key.
				textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "weponsitems/equp_status_text",LoadAssetBundles.abMenuPrefabs));
				locationMenu = null;

				locationMenu = textObj.GetComponent<EZScreenPlacement> ();
				locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
				locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
				if(!tutorial){
					locationMenu.screenPos.z = 85f;
				}else
				{
					locationMenu.screenPos.z = 0f;
				}
				locationMenu.SetCamera ();
				locationMenu.relativeObject = go.transform;

				text = textObj.GetComponent<SpriteText> ();
				text.name = "coming_soon_txt";
				GET_SPRINT_FROM_CSV = string.Empty;
				Globals.gtxtRresources.TryGetValue ("coming_soon_txt", out GET_SPRINT_FROM_CSV);
				text.text = GET_SPRINT_FROM_CSV;
				text.SetCamera ();
				textObj.transform.parent = go.transform;
			}
		}
			// The weapon case ends here, after the braced block holding all weapon rows.
			break;
			
		case "tab_list2":
			//items screen
			ItemsData itemsData = (ItemsData)data;
		{
				// Items other than armor load an icon prefab named after the lower-case item type
				// under items/, so each type needs a matching asset.
				if (itemsData.GetItemType () != eItemsTypes.ARMOR) {
						Globals.DEBUG_LOG ("******************ScreenNames.StorePopUpLeftName_tab2");
						textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "items/" + (itemsData.GetItemType ()).ToString ().ToLower (), LoadAssetBundles.abMenuPrefabs));
						locationMenu = null;
						locationMenu = textObj.GetComponent<EZScreenPlacement> ();
						locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
						locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
						locationMenu.screenPos.z = 86f;
						locationMenu.SetCamera ();
						locationMenu.relativeObject = go.transform;
						textObj.transform.parent = go.transform;
				} else {

						// Armor picks its icon from the armor index instead. Only these five
						// indexes load a prefab; any other index leaves textObj null when it is
						// used below.
						switch (itemsData.GetArmour ().m_ArmorIndex) {
						case eArmorType.ARMOR_HEAVY:
								textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "items/" + eArmorType.ARMOR_HEAVY.ToString ().ToLower (), LoadAssetBundles.abMenuPrefabs));
								break;
						case eArmorType.ARMOR_LIGHT:
								textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "items/" + eArmorType.ARMOR_LIGHT.ToString ().ToLower (), LoadAssetBundles.abMenuPrefabs));
								break;
						case eArmorType.ARMOR_MEDIUM:
								textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "items/" + eArmorType.ARMOR_MEDIUM.ToString ().ToLower (), LoadAssetBundles.abMenuPrefabs));
								break;
						case eArmorType.ARMOR_REGEN_ARMOUR:
								textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "items/" + eArmorType.ARMOR_REGEN_ARMOUR.ToString ().ToLower (), LoadAssetBundles.abMenuPrefabs));
								break;
						case eArmorType.ARMOR_REGEN_HP:
								textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "items/" + eArmorType.ARMOR_REGEN_HP.ToString ().ToLower (), LoadAssetBundles.abMenuPrefabs));
								break;
						}
						locationMenu = textObj.GetComponent<EZScreenPlacement> ();
						locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
						locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
						locationMenu.screenPos.z = 86f;
						locationMenu.SetCamera ();
						locationMenu.relativeObject = go.transform;
						textObj.transform.parent = go.transform;
				}
				// Name label for the item, at depth 86 like the icon.
				textObj = (GameObject)Instantiate ( Utility.LoadResource(Menubg + "store_item_name_text",LoadAssetBundles.abMenuPrefabs));
				locationMenu = null;
				locationMenu = textObj.GetComponent<EZScreenPlacement> ();
				locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
				locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
				locationMenu.screenPos.z = 86f;
				locationMenu.SetCamera ();
				locationMenu.relativeObject = go.transform;
				text = textObj.GetComponent<SpriteText> ();

			
				
			eItemsTypes itemType= itemsData.GetItemType ();
			string txt;
			
			// Armor shows the armor's own name, and every other type shows its enum name. Either
			// way, underscores are replaced with spaces next.
			if(itemType == eItemsTypes.ARMOR)
			{	
				txt = itemsData.GetArmour().m_Name;
			}else
			{
				txt = string.Empty+itemsData.GetItemType();
			}
				
				//replace underscore with empty space
				
				txt = txt.Replace('_',' ');
			
			// Attack boosters swap their name for the localized booster_txt string. The label set
			// here is overwritten by the non-armor branch below with the same value, so with a
			// count of 3 the label reads "3 " followed by that string.
			if(itemType == eItemsTypes.ATTACK_BOOSTER){

				string booster="";
				Globals.gtxtRresources.TryGetValue ("booster_txt", out booster);
				txt= string.Empty+ booster;
				text.text = string.Empty+itemsData.GetItemCount()+" "+txt;
			}

			
			// Non-armor labels are prefixed with the item count, for example "5 NAME". Armor
			// labels are only a leading space and the name.
			if(itemType != eItemsTypes.ARMOR)
			{
				text.text = string.Empty+itemsData.GetItemCount()+" "+txt;
			}else
			{
				text.text = " "+txt;
			}

			text.SetCamera ();
			textObj.transform.parent = go.transform;


				//instatiate wepon locked stats
				if(itemsData.GetItemType() == eItemsTypes.ARMOR)
				{
					// Armor gets three stat rows from its Armor record: damage absorb, health
					// reduction and total health.
					Armor armorData = itemsData.GetArmour();
					
				
					
					// Damage-absorb row. Its SpriteText children are filled by name, with the same
					// index pairing between the text array and the child count as the weapon rows.
					textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "items/store_item1",LoadAssetBundles.abMenuPrefabs));
					locationMenu = null;
					locationMenu = textObj.GetComponent<EZScreenPlacement> ();
					locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
					locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
					locationMenu.screenPos.z = 86f;
					locationMenu.SetCamera();
					locationMenu.relativeObject = go.transform;
					textArray = textObj.GetComponentsInChildren<SpriteText>(true);
					for (int i=0; i< textObj.transform.GetChildCount() ; i++)
					{
								switch (textArray[i].name)
								{
								case "items_pro_text1" :
									// The caption object is renamed to its text key before the
									// lookup, so the renamed object can later be found under the
									// key name.
									textArray[i].name= "store_items_armor_damage_absorb";
									Globals.gtxtRresources.TryGetValue("store_items_armor_damage_absorb",out GET_SPRINT_FROM_CSV);
									textArray[i].Text = string.Empty+GET_SPRINT_FROM_CSV;
									break;
								case "items_pro_value1" :
									textArray[i].Text = string.Empty+armorData.m_DamageAbsorb;
									break;						
								}
						
						textArray[i].SetCamera();
					}
					
					textObj.transform.parent = go.transform;
					
					
					// Health-reduction row, at depth 87, behind the first row at 86.
					textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "items/store_item2",LoadAssetBundles.abMenuPrefabs));
					locationMenu = null;
					locationMenu = textObj.GetComponent<EZScreenPlacement> ();
					locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
					locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
					locationMenu.screenPos.z = 87f;
					locationMenu.SetCamera();
					locationMenu.relativeObject = go.transform;
					textArray = textObj.GetComponentsInChildren<SpriteText>(true);
					for (int i=0; i< textObj.transform.GetChildCount() ; i++)
					{
								switch (textArray[i].name)
								{
								case "items_pro_text2" :
									textArray[i].name = "store_items_armor_health_reduction";
									Globals.gtxtRresources.TryGetValue("store_items_armor_health_reduction",out GET_SPRINT_FROM_CSV);
									textArray[i].Text = string.Empty+GET_SPRINT_FROM_CSV;
									break;
								case "items_pro_value2" :
									textArray[i].Text = string.Empty+armorData.m_HealthReduction;
									break;						
								}
						
						textArray[i].SetCamera();
					}
					
					textObj.transform.parent = go.transform;
					
					
					// Total-health row, at depth 87 like the second row.
					textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "items/store_item3",LoadAssetBundles.abMenuPrefabs));
					locationMenu = null;
					locationMenu = textObj.GetComponent<EZScreenPlacement> ();
					locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
					locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
					locationMenu.screenPos.z = 87f;
					locationMenu.SetCamera();
					locationMenu.relativeObject = go.transform;
					textArray = textObj.GetComponentsInChildren<SpriteText>(true);
					for (int i=0; i< textObj.transform.GetChildCount() ; i++)
					{
						switch (textArray[i].name)
						{
						case "items_pro_text3":
							textArray[i].name = "store_items_armor_total_health";
							Globals.gtxtRresources.TryGetValue("store_items_armor_total_health",out GET_SPRINT_FROM_CSV);
							textArray[i].Text = string.Empty+GET_SPRINT_FROM_CSV;
							break;
						case "items_pro_value3" :
							textArray[i].Text = string.Empty+armorData.m_TotalHealth;
							break;						
						}
						
						textArray[i].SetCamera();
					}
					
					textObj.transform.parent = go.transform;
					
				}

				
			
				
				// The item is available once its unlock level is at or below the player's level-up
				// state cast to int. For example, unlock level 4 opens at state 4 or higher.
				if (itemsData.GetItemUnLocklevel () <= (int)obj_playerData.GetPlayerLevelUpState ()) {
						// Available items show one control per status: buy, equip, an equipped
						// marker or repair. Any other status adds nothing here.
						if (itemsData.GetItemStatus () == eItemsStatus.BUY) {
								textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "items/items_buy_bg", LoadAssetBundles.abMenuPrefabs));
								locationMenu = null;
								locationMenu = textObj.GetComponent<EZScreenPlacement> ();
								locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
								locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
								locationMenu.screenPos.z = 85f;
								locationMenu.SetCamera ();
								locationMenu.relativeObject = go.transform;
								UIButton godbutton = textObj.GetComponent<UIButton> ();
								godbutton.scriptWithMethodToInvoke = this.gameObject.GetComponent<MenuController> ();
								godbutton.methodToInvoke = "OnTapStoreItemsBuy";
								godbutton.methodIndex = (int)itemsData.GetItemIndex ();
								text = textObj.GetComponentInChildren<SpriteText> ();

								GET_SPRINT_FROM_CSV = string.Empty;
								Globals.gtxtRresources.TryGetValue ("buy_button_text", out GET_SPRINT_FROM_CSV);
								text.text = GET_SPRINT_FROM_CSV;			
								text.SetCamera ();
								textObj.transform.parent = go.transform;
								// The item buy row follows the weapon buy pattern. The handler is
								// OnTapStoreItemsBuy, and the price labels hang under the button.
								if (itemsData.GetItemCostInGoldBar () > -1) {
											GameObject goldBgObj;
											goldBgObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "gold_bar_bg", LoadAssetBundles.abMenuPrefabs));//gold_bar_bg
											locationMenu = null;
											locationMenu = goldBgObj.GetComponent<EZScreenPlacement> ();
											locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
											locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
											locationMenu.screenPos.z = 85f;
									locationMenu.relativeObject = go.transform;
									goldBgObj.transform.parent = textObj.transform;
											goldBgObj.GetComponentInChildren<SpriteText> ().Text = string.Empty + itemsData.GetItemCostInGoldBar ();
									if(Globals.gPlayPhone){
										itemCost[(int)itemsData.GetItemIndex ()] = goldBgObj.GetComponentInChildren<SpriteText> ().transform;
										}
								}
								if (itemsData.GetItemCostInCoins () > -1) {
										GameObject goldCoinBgObj = null;
										
										goldCoinBgObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "gold_coin_bg", LoadAssetBundles.abMenuPrefabs));
										locationMenu = null;
										locationMenu = goldCoinBgObj.GetComponent<EZScreenPlacement> ();
										locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
										locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
										locationMenu.screenPos.z = 85f;
									// The same fallback x offsets as the weapon coin label apply
									// when the item has no gold-bar price.
									if(itemsData.GetItemCostInGoldBar()<=-1)
									{	
										if (Globals.isHDScreen) {
											if (ResolutionProcessor.resolution_suffix.Equals ("854_480")) {
													locationMenu.screenPos.x = -288f;
											} else {
													locationMenu.screenPos.x = -360f;
											}
										} else {
											locationMenu.screenPos.x = -180f;
											
										}
									}
										locationMenu.relativeObject = go.transform;
										goldCoinBgObj.transform.parent = textObj.transform;
										goldCoinBgObj.GetComponentInChildren<SpriteText> ().Text = string.Empty + itemsData.GetItemCostInCoins ();
									if(Globals.gPlayPhone){ 
										itemCost[(int)itemsData.GetItemIndex ()] = goldCoinBgObj.GetComponentInChildren<SpriteText> ().transform;
									}
								}
						} else if (itemsData.GetItemStatus () == eItemsStatus.OWNED) {
								// Equip button for an owned item, calling OnTapStoreItemsOwned.
								// Its text is read from a SpriteText on the button object itself,
								// not from a child.
								textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "items/equp_bg", LoadAssetBundles.abMenuPrefabs));
								locationMenu = null;
								locationMenu = textObj.GetComponent<EZScreenPlacement> ();
								locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
								locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
								locationMenu.screenPos.z = 85f;
								locationMenu.SetCamera ();
								locationMenu.relativeObject = go.transform;
								textObj.GetComponent<UIButton> ().scriptWithMethodToInvoke = this.gameObject.GetComponent<MenuController> ();
								textObj.GetComponent<UIButton> ().methodToInvoke = "OnTapStoreItemsOwned";
								textObj.GetComponent<UIButton> ().methodIndex = (int)itemsData.GetItemIndex ();
								text = textObj.GetComponent<SpriteText> ();

								GET_SPRINT_FROM_CSV = string.Empty;
								Globals.gtxtRresources.TryGetValue ("equip_button_text", out GET_SPRINT_FROM_CSV);
								text.text = GET_SPRINT_FROM_CSV;
								text.SetCamera ();
								textObj.transform.parent = go.transform;
						} else if (itemsData.GetItemStatus () == eItemsStatus.EQUIPPED) {
								// Marker for an equipped item, renamed and filled from the
								// equp_status_text key like the weapon version.
								textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "items/equp_status_text", LoadAssetBundles.abMenuPrefabs));
								textObj.name = "equp_status_text";
								locationMenu = null;
								locationMenu = textObj.GetComponent<EZScreenPlacement> ();
								locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
								locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
								locationMenu.screenPos.z = 85f;
								locationMenu.SetCamera ();
								locationMenu.relativeObject = go.transform;
								text = textObj.GetComponent<SpriteText> ();
								GET_SPRINT_FROM_CSV = string.Empty;
								Globals.gtxtRresources.TryGetValue ("equp_status_text", out GET_SPRINT_FROM_CSV);
								
								text.text = GET_SPRINT_FROM_CSV;
								text.SetCamera ();
								textObj.transform.parent = go.transform;
					
						} else if (itemsData.GetItemStatus () == eItemsStatus.REPAIR) {
								// Repair control, calling OnTapStoreItemsRepair with the item
								// index. Its label is a SpriteText on the root object.
								textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "items/items_repair_bg", LoadAssetBundles.abMenuPrefabs));
								locationMenu = null;
								locationMenu = textObj.GetComponent<EZScreenPlacement> ();
								locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
								locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
								locationMenu.screenPos.z = 85f;
								locationMenu.SetCamera ();
								locationMenu.relativeObject = go.transform;
								UIButton repairbutton = textObj.GetComponent<UIButton> ();
								repairbutton.scriptWithMethodToInvoke = this.gameObject.GetComponent<MenuController> ();
								repairbutton.methodToInvoke = "OnTapStoreItemsRepair";
								repairbutton.methodIndex = (int)itemsData.GetItemIndex ();

								textObj.transform.parent = go.transform;
								text = textObj.GetComponent<SpriteText> ();
								GET_SPRINT_FROM_CSV = string.Empty;
								Globals.gtxtRresources.TryGetValue ("repair_button_text", out GET_SPRINT_FROM_CSV);
								text.text = GET_SPRINT_FROM_CSV;
								text.SetCamera ();
								// GetComponentsInChildren includes the root's own UIButton first.
								// The prefab must hold at least three buttons: the second gets the
								// gold-bar cost and the third the coin cost.
								UIButton[] repairArray = textObj.GetComponentsInChildren<UIButton> ();
					
								repairArray [1].GetComponentInChildren<SpriteText> ().Text = string.Empty + itemsData.GetItemCostInGoldBar ();
								repairArray [2].GetComponentInChildren<SpriteText> ().Text = string.Empty + itemsData.GetItemCostInCoins ();
						}
				} else {
						// Locked items show an unlock message only for armor. It is the
						// unlockinlevel_text string, a space and the required level; for example,
						// level 6 gives the text followed by " 6". Other locked items get no
						// status control.
						if(itemsData.GetItemType() == eItemsTypes.ARMOR)
						{
							
							textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "items/equp_status_text",LoadAssetBundles.abMenuPrefabs));
							locationMenu = null;
							locationMenu = textObj.GetComponent<EZScreenPlacement> ();
							locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
							locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
							locationMenu.screenPos.z = 85f;
							locationMenu.SetCamera();
							locationMenu.relativeObject = go.transform;
							text = textObj.GetComponent<SpriteText> ();
							text.name = "unlockinlevel_text";
							GET_SPRINT_FROM_CSV = string.Empty;
							Globals.gtxtRresources.TryGetValue("unlockinlevel_text",out GET_SPRINT_FROM_CSV);
							text.text = GET_SPRINT_FROM_CSV+" "+itemsData.GetItemUnLocklevel();
							text.SetCamera();
							textObj.transform.parent = go.transform;
						}
					
				} 
						
			
			break;
		}
		case "tab_list3":
			//packs screen
			PacksData packsData = (PacksData)data;
		{
				// Packs get a name label showing the pack type's enum name as it is, without
				// replacing underscores.
				textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "store_item_name_text",LoadAssetBundles.abMenuPrefabs));
				locationMenu = null;
				locationMenu = textObj.GetComponent<EZScreenPlacement> ();
				locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
				locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
				locationMenu.screenPos.z = 86f;
				locationMenu.SetCamera();
				locationMenu.relativeObject = go.transform;
				text = textObj.GetComponent<SpriteText> ();
				
				
				text.text = string.Empty+packsData.GetPackType();
				
				
				text.SetCamera();
				textObj.transform.parent = go.transform;

				// As with weapons, a mission unlock number of -1 makes the pack buyable. Any other
				// value shows the unlockinlevel_text message with that number.
				if(packsData.GetMissionUnlockNo() == -1)
				{
					// Only the BUY status adds a control. Other statuses leave the unlocked pack
					// with its name, image and contents only.
					if (packsData.GetPackStatus () == ePacksStatus.BUY) {
							textObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "items/items_buy_bg", LoadAssetBundles.abMenuPrefabs));
							locationMenu = null;
							locationMenu = textObj.GetComponent<EZScreenPlacement> ();
							locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
							locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
							locationMenu.screenPos.z = 85f;
						locationMenu.SetCamera ();
							locationMenu.relativeObject = go.transform;
							UIButton godbutton = textObj.GetComponent<UIButton> ();
							godbutton.scriptWithMethodToInvoke = this.gameObject.GetComponent<MenuController> ();
							godbutton.methodToInvoke = "OnTapStorePacksBuy";
							godbutton.methodIndex = (int)packsData.GetPackIndex ();



							text = textObj.GetComponentInChildren<SpriteText> ();
							GET_SPRINT_FROM_CSV = string.Empty;
							Globals.gtxtRresources.TryGetValue("buy_button_text",out GET_SPRINT_FROM_CSV);
							text.text = GET_SPRINT_FROM_CSV;
							text.SetCamera ();
							textObj.transform.parent = go.transform;
							// Gold-bar and coin labels hang under the pack's buy button, and on
							// gPlayPhone builds they are stored in packCost by pack index.
							if (packsData.GetPackCostInGoldBar () > -1) {
									
									GameObject goldBgObj;
									goldBgObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "gold_bar_bg", LoadAssetBundles.abMenuPrefabs));//gold_bar_bg
									locationMenu = null;
									locationMenu = goldBgObj.GetComponent<EZScreenPlacement> ();
									locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
									locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
									locationMenu.screenPos.z = 85f;
									locationMenu.relativeObject = go.transform;
									goldBgObj.transform.parent = textObj.transform;
									goldBgObj.GetComponentInChildren<SpriteText> ().Text = string.Empty + packsData.GetPackCostInGoldBar ();
								if(Globals.gPlayPhone){ 
									packCost[(int)packsData.GetPackIndex ()] = goldBgObj.GetComponentInChildren<SpriteText> ().transform;
									}
							}
						
							if (packsData.GetPackCostInCoins () > -1) {
									GameObject goldCoinBgObj = null;
									
									goldCoinBgObj = (GameObject)Instantiate (Utility.LoadResource (Menubg + "gold_coin_bg", LoadAssetBundles.abMenuPrefabs));
									locationMenu = null;
									locationMenu = goldCoinBgObj.GetComponent<EZScreenPlacement> ();
									locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
									locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
									locationMenu.screenPos.z = 85f;
							// The same fallback x offsets as the other coin labels apply when the
							// pack has no gold-bar price.
							if(packsData.GetPackCostInGoldBar()<=-1)
							{	
								if (Globals.isHDScreen) {
									if (ResolutionProcessor.resolution_suffix.Equals ("854_480")) {
											locationMenu.screenPos.x = -288f;
									} else {
											locationMenu.screenPos.x = -360f;
									}
								} else {
									locationMenu.screenPos.x = -180f;
									
								}
							}
									locationMenu.relativeObject = go.transform;
									goldCoinBgObj.transform.parent = textObj.transform;
									goldCoinBgObj.GetComponentInChildren<SpriteText> ().Text = string.Empty + packsData.GetPackCostInCoins ();
								if(Globals.gPlayPhone){ 
									// When a pack has both prices, the coin label replaces the
									// gold-bar label in packCost, because this write comes second.
									packCost[(int)packsData.GetPackIndex () ] = goldCoinBgObj.GetComponentInChildren<SpriteText> ().transform;
								}
							}

					}
				}else
				{
						// The locked label uses the weapon status text prefab even in the packs
						// list, renamed unlockinlevel_text.
						textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "weponsitems/equp_status_text",LoadAssetBundles.abMenuPrefabs));
						locationMenu = null;
						locationMenu = textObj.GetComponent<EZScreenPlacement> ();
						locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
						locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
						locationMenu.screenPos.z = 85f;
						locationMenu.SetCamera();
						locationMenu.relativeObject = go.transform;
						text = textObj.GetComponent<SpriteText> ();
						text.name = "unlockinlevel_text";
						GET_SPRINT_FROM_CSV = string.Empty;
						Globals.gtxtRresources.TryGetValue("unlockinlevel_text",out GET_SPRINT_FROM_CSV);
						text.text = GET_SPRINT_FROM_CSV+" "+packsData.GetMissionUnlockNo();
						text.SetCamera();
						textObj.transform.parent = go.transform;
				
						
				}
			
			// Pack image prefabs are named pack_bg_ plus the pack index enum's ToString value.
			string packBgName = "pack_bg_"+ packsData.GetPackIndex();

			menuItemObject = (GameObject)Instantiate (Utility.LoadResource(Menubg + "packs/" + packBgName, LoadAssetBundles.abMenuPrefabs));
			// The starting width and offsets are replaced before use. The offsets are replaced
			// straight away for the pack image, and the width before the content loop.
			int packItemWidth = 150;
			int packItemOffsetX = -50;
			int packItemOffsetY = 60;

			// Pack image offset: (20, 0) on non-HD screens, (0, 10) on 854_480 HD screens and (0,
			// 6) on other HD screens.
			if(!Globals.isHDScreen){
				packItemOffsetX =20;
				packItemOffsetY  =0;
			}else
			{
				if(ResolutionProcessor.resolution_suffix.Equals("854_480"))
				{
					packItemOffsetX  =0;
					packItemOffsetY  =10;
				}else
				{
					packItemOffsetX =0;
					packItemOffsetY  =6;
				}
			}
			locationMenu = menuItemObject.GetComponent<EZScreenPlacement> ();
			locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
			locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
			locationMenu.screenPos.x =packItemOffsetX ;
			locationMenu.screenPos.y =packItemOffsetY;
			locationMenu.screenPos.z = 86f;
			locationMenu.SetCamera ();
			locationMenu.relativeObject = go.transform;
			menuItemObject.transform.parent = go.transform;


			// The content icons use their own width and starting offset per screen: 75/-25/30 on
			// non-HD, 125/-70/40 on 854_480 HD and 150/-100/60 on other HD screens.
			int packCount = packsData.GetPackCount ();
			if(!Globals.isHDScreen){
				packItemWidth  =75;
				packItemOffsetX =-25;
				packItemOffsetY  =30;
			}else{
				if(ResolutionProcessor.resolution_suffix.Equals("854_480"))
				{
					packItemWidth  =125;
					packItemOffsetX =-70;
					packItemOffsetY  =40;
				}else
				{
					packItemWidth  =150;
					packItemOffsetX =-100;
					packItemOffsetY  =60;
				}
			}
			
				// One content icon is added per count, loaded as pack_item1, pack_item2 and so on.
				// A count of zero or less adds none, and counts above three load further prefabs
				// without setting their text.
				for(int i=1;i<=packCount;i++){

						packBgName = "pack_item"+i;

						menuItemObject = (GameObject)Instantiate (Utility.LoadResource(Menubg + "packs/" + packBgName, LoadAssetBundles.abMenuPrefabs));
						locationMenu = menuItemObject.GetComponent<EZScreenPlacement> ();
						locationMenu.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
						locationMenu.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
						// Icons are laid out left to right one width apart. On a large HD screen
						// the x values are -100, 50 and 200 for i = 1, 2 and 3.
						locationMenu.screenPos.x =packItemOffsetX +(packItemWidth*(i-1));
						locationMenu.screenPos.y =packItemOffsetY;
						locationMenu.screenPos.z = 84f;
						locationMenu.SetCamera ();
						locationMenu.relativeObject = go.transform;
						menuItemObject.transform.parent = go.transform;
						string packsItemTxt = string.Empty;
						// The first two icons show "X " and the matching sub-type count, for
						// example "X 4".
						switch(i){
						case 1:
								packsItemTxt = string.Empty+packsData.GetPackSubType1Count();
								menuItemObject.GetComponentInChildren<SpriteText>().Text ="X "+packsItemTxt ;
								break;
						case 2:
								packsItemTxt = string.Empty+packsData.GetPackSubType2Count();
								menuItemObject.GetComponentInChildren<SpriteText>().Text ="X "+packsItemTxt ;
								break;
						case 3:
								packsItemTxt = string.Empty+packsData.GetPackSubType3Count();
								// The third icon's label is the fixed text "X 1". The sub-type 3
								// count is read but not written into the label.
								menuItemObject.GetComponentInChildren<SpriteText>().Text ="X 1";
								break;
						}
						
				}

		}
			break;
			
		case "tab_list4":
			//Coins screen
			BankData bankItem = (BankData)data;
		{
				//instatiate bank index and the bank Fb lock background
				textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "bankitems/" + (bankItem.GetBankItemType()).ToString().ToLower() ,LoadAssetBundles.abMenuPrefabs));
				locationMenu = null;
				locationMenu = textObj.GetComponent<EZScreenPlacement> ();
				locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
				locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
				locationMenu.screenPos.z = 86f;
				locationMenu.SetCamera();
				locationMenu.relativeObject = go.transform;
				textObj.transform.parent = go.transform;

				//instatiate bank item name gold pieces
				textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "store_item_name_text",LoadAssetBundles.abMenuPrefabs));
				locationMenu = null;
				locationMenu = textObj.GetComponent<EZScreenPlacement> ();
				locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
				locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
				locationMenu.screenPos.z = 86f;
				locationMenu.SetCamera();
				locationMenu.relativeObject = go.transform;
				text = textObj.GetComponent<SpriteText> ();
				string bankText = string.Empty;
				// Conversion offers (CONV_GOLD1 and CONV_GOLD2) show the quantity and its coin
				// value. Other offers show the quantity plus any bonus.
				int qnt = bankItem.GetQuantity();
				if(bankItem.GetBankItemType() == eBankItemsTypes.CONV_GOLD1 || bankItem.GetBankItemType()== eBankItemsTypes.CONV_GOLD2)
				{
					// Conversion label: quantity, " G TO ", quantity times Globals.CONV_RATE, "
					// C". With quantity 10 the middle number is 10 × CONV_RATE.
					bankText = string.Concat(qnt," G TO ",qnt*Globals.CONV_RATE," C");
					
				}else
				{
					int qty = bankItem.GetQuantity();
					int bonus = bankItem.GetBonusPercentage();
					if(bonus>0)
					{
							// The bonus is a whole-number percentage with integer division. For
							// 100 at 20% the bonus is 20, giving 120; for 15 at 10% it is 150 /
							// 100 = 1, giving 16.
							int bonusPer = (qty*bonus)/100;
							qty = qty+bonusPer;
							Globals.DEBUG_LOG("bonus : "+bonusPer);
					}
					// The total is joined to the bank data type's text, and underscores are then
					// replaced with spaces.
					bankText = string.Concat(qty," ",bankItem.GetBankDataType());
					bankText = bankText.Replace('_',' ');
				}
				text.text = string.Empty+bankText;
				text.SetCamera();
				textObj.transform.parent = go.transform;
			

				// Only BUY offers get a button. It calls OnTapStoreBankBuy with the bank item
				// index.
				if(bankItem.GetBankItemStatus() == eStatus.BUY)
				{
					textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "bankitems/bank_buy_bg" , LoadAssetBundles.abMenuPrefabs));
					locationMenu = null;
					locationMenu = textObj.GetComponent<EZScreenPlacement> ();
					locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
					locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
					locationMenu.screenPos.z = 85f;
					locationMenu.SetCamera();
					locationMenu.relativeObject = go.transform;
					UIButton godbutton = textObj.GetComponent<UIButton>();
					godbutton.scriptWithMethodToInvoke = this.gameObject.GetComponent<MenuController> ();
					godbutton.methodToInvoke = "OnTapStoreBankBuy";
					godbutton.methodIndex  =(int)bankItem.GetBankItemIndex();
					text = textObj.GetComponentInChildren<SpriteText>();
					GET_SPRINT_FROM_CSV = string.Empty;
					Globals.gtxtRresources.TryGetValue("buy_button_text",out GET_SPRINT_FROM_CSV );
					text.text = GET_SPRINT_FROM_CSV;
					text.SetCamera();
					textObj.transform.parent = go.transform;

					int Bp = bankItem.GetBonusPercentage();
					
					// A bonus tag is added only to non-conversion offers with a positive bonus.
					// For 20 it reads "+20% " followed by the free_text string.
					if(Bp>0 && bankItem.GetBankItemType() != eBankItemsTypes.CONV_GOLD1 && bankItem.GetBankItemType()!= eBankItemsTypes.CONV_GOLD2)
					{
						textObj = (GameObject)Instantiate (Utility.LoadResource(Menubg + "weponsitems/equp_status_text",LoadAssetBundles.abMenuPrefabs));
						textObj.name = "bonus_text";
						locationMenu = null;
						locationMenu = textObj.GetComponent<EZScreenPlacement> ();
						locationMenu.relativeTo.horizontal =  EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
						locationMenu.relativeTo.vertical =  EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
						locationMenu.screenPos.z = 86f;
						locationMenu.SetCamera();
						locationMenu.relativeObject = go.transform;
						text = textObj.GetComponent<SpriteText> ();
						GET_SPRINT_FROM_CSV = string.Empty;
						Globals.gtxtRresources.TryGetValue("free_text",out GET_SPRINT_FROM_CSV);
						text.Text = "+"+Bp+"% " + GET_SPRINT_FROM_CSV;
						text.SetCamera();
						// The bonus tag's transform is stored in bonusText by bank item index so
						// other code can reach it.
						bonusText[(int)bankItem.GetBankItemIndex()] = textObj.transform;
						textObj.transform.parent = go.transform;		
					}
				}

		}
			break;
		}
		index++;
		// The finished container is added to the scroll list only after all of its parts have been
		// created and parented.
		scrollList.AddItem (uiListItem);
	}

}
