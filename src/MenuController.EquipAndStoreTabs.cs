/*
 * Menu handlers for the equip screen, the store tabs, level-selection objectives and the back
 * button, sharing MenuController state such as CurrentPopUp, PreviosPopUp and CurrentStoretab.
 * UpdateEquipScreen swaps each equipment slot's placeholder for a freshly instantiated prefab
 * matching the player's loadout and wires it to storeBtnPress with a slot index. ShowtEquipScreen
 * runs that rebuild and then reveals the screen. The store tab handlers record the active tab in
 * CurrentStoretab, which the sort-button handlers switch on. onTapBack reads CurrentPopUp, and for
 * the store also PreviosPopUp, to pick the screen to return to.
 */
using System;
using UnityEngine;
public partial class MenuController : MonoBehaviour {
	
	/// <summary>
	/// Slots are found by child index of hEquipScreenLeft: 4 primary, 5 secondary, 6 medkit, 1
	/// booster, 2 armor. Each slot follows the same steps. It finds the placeholder by name,
	/// instantiates a prefab from Menubg through the menu asset bundle, copies the placeholder's
	/// screen placement, destroys the placeholder, and gives the new object the placeholder's name.
	/// </summary>
	private void UpdateEquipScreen(){
	   string assetNameBg = "gun_bg";	
		// Holds the most recently built slot object and is reused across the slot blocks below
		// rather than reset between them.
		GameObject value=null;
		// c is assigned in the weapon blocks and g stays null; EZGUIAttachToParent overwrites both
		// of its parameters, so neither value reaches the placement it builds.
		EZScreenPlacement c =null;
		EZScreenPlacement g =null;
	string Str_back_1 = "equip_item_name_text";
      string Str_back_2 = "equip_item_pro_text1";
      string Str_back_3 = "equip_item_pro_text2";
      
	 Transform thisChild = hEquipScreenLeft.GetChild(4).FindChild("pri_"+assetNameBg);
	 Globals.DEBUG_LOG("name of object is :"+hEquipScreenLeft.GetChild(4).name);
	 {
		// A primary weapon whose category is not PRIMARY leaves this slot unchanged and value
		// null, so the button wiring after this block is skipped.
		if(obj_playerData.GetPrimaryWeapon() != eWeapons.NONE){
			// Search of the weapon currently present --> temp
			WeaponData tempWeaponData = obj_weapon.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()];
			
			if(tempWeaponData.GetWeaponCategory() == eWeaponCategory.PRIMARY){
					// The prefab name is gun_bg_ followed by the weapon's index, so each weapon
					// needs its own background prefab under weponsitems/weponsbg.
					string classname = assetNameBg+"_"+tempWeaponData.GetWeaponIndex();
				value  = (GameObject)Instantiate(Utility.LoadResource(Menubg+"weponsitems/weponsbg/"+classname,
       				LoadAssetBundles.abMenuPrefabs));				
				
			    c = value.GetComponent<EZScreenPlacement>();
				EZScreenPlacement actualShadeboxPlacement = thisChild.gameObject.GetComponent<EZScreenPlacement>();
			
				c.relativeTo.horizontal = actualShadeboxPlacement.relativeTo.horizontal;
			    c.relativeTo.vertical = actualShadeboxPlacement.relativeTo.vertical;
			    c.SetCamera();
			    c.screenPos = actualShadeboxPlacement.screenPos;
			    c.relativeObject = actualShadeboxPlacement.relativeObject;
				
				value.transform.parent = actualShadeboxPlacement.transform.parent;
				Destroy(thisChild.gameObject);
				// Taking the placeholder's name lets the next UpdateEquipScreen call find this
				// object as the slot to replace.
				value.name="pri_"+assetNameBg;
				GameObject gameObj_1 = hEquipScreenLeft.GetChild(4).FindChild(Str_back_1).gameObject;
				gameObj_1.GetComponent<SpriteText>().Text =""+tempWeaponData.GetWeaponName();
				GameObject gameObj_2 = hEquipScreenLeft.GetChild(4).FindChild(Str_back_2).gameObject;
				string resourceString1;
				// TryGetValue leaves resourceString1 null when the key is missing, and that null
				// is what the label receives.
				Globals.gtxtRresources.TryGetValue(Str_back_2, out resourceString1);
				gameObj_2.GetComponent<SpriteText>().Text = resourceString1;
				GameObject gameObj_3 = hEquipScreenLeft.GetChild(4).FindChild(Str_back_3).gameObject;
				gameObj_3.GetComponent<SpriteText>().Text =""+tempWeaponData.GetTotalBulletsAvailable();
			}            			
		}	
		else{
			string classname = assetNameBg+"_emptygun";
			value  = (GameObject)Instantiate(Utility.LoadResource(Menubg+"weponsitems/weponsbg/"+classname,
       				LoadAssetBundles.abMenuPrefabs));				
				
			    c = value.GetComponent<EZScreenPlacement>();
				EZScreenPlacement actualShadeboxPlacement = thisChild.gameObject.GetComponent<EZScreenPlacement>();
			
				c.relativeTo.horizontal = actualShadeboxPlacement.relativeTo.horizontal;
			    c.relativeTo.vertical = actualShadeboxPlacement.relativeTo.vertical;
			    c.SetCamera();
			    c.screenPos = actualShadeboxPlacement.screenPos;
			    c.relativeObject = actualShadeboxPlacement.relativeObject;
				
				value.transform.parent = actualShadeboxPlacement.transform.parent;
				Destroy(thisChild.gameObject);
				value.name="pri_"+assetNameBg;
				GameObject gameObj_1 = hEquipScreenLeft.GetChild(4).FindChild(Str_back_1).gameObject;
				string resourceString1;
				Globals.gtxtRresources.TryGetValue("primary_weapon_txt", out resourceString1);
				gameObj_1.GetComponent<SpriteText>().Text =resourceString1;
				GameObject gameObj_2 = hEquipScreenLeft.GetChild(4).FindChild(Str_back_2).gameObject;
				gameObj_2.GetComponent<SpriteText>().Text = string.Empty;
				GameObject gameObj_3 = hEquipScreenLeft.GetChild(4).FindChild(Str_back_3).gameObject;
				gameObj_3.GetComponent<SpriteText>().Text = string.Empty;
		}
		if(value != null){
			Globals.DEBUG_LOG("primary weapon seleted");
				// methodIndex tells storeBtnPress which slot was tapped: 3 for primary, then 4
				// secondary, 5 medkit, 6 booster and 7 armor below.
				value.GetComponent<UIButton>().scriptWithMethodToInvoke = this;
				value.GetComponent<UIButton>().methodToInvoke = "storeBtnPress";
				value.GetComponent<UIButton>().methodIndex = 3;
				value.AddComponent<ButtonRollOver>();
		}
	 }
		{				
			// Repeats the primary steps on child 5; the weapon name is shown but both property
			// lines are blanked.
			thisChild =   hEquipScreenLeft.GetChild(5).FindChild("sec_"+assetNameBg);
			Globals.DEBUG_LOG("tm_guntm_gun::"+thisChild);
			if(obj_playerData.GetSecondaryWeapon() != eWeapons.NONE){
			// Search of the weapon currently present --> temp
			WeaponData tempWeaponData = obj_weapon.m_Weapons[(int)obj_playerData.GetSecondaryWeapon()];
			if(tempWeaponData.GetWeaponCategory() == eWeaponCategory.SECONDARY){
					string classname = assetNameBg+"_"+tempWeaponData.GetWeaponIndex();
				value  = (GameObject)Instantiate(Utility.LoadResource(Menubg+"weponsitems/weponsbg/"+classname,
       				LoadAssetBundles.abMenuPrefabs));				
				
			    c = value.GetComponent<EZScreenPlacement>();
				EZScreenPlacement actualShadeboxPlacement = thisChild.gameObject.GetComponent<EZScreenPlacement>();
			
				c.relativeTo.horizontal = actualShadeboxPlacement.relativeTo.horizontal;
			    c.relativeTo.vertical = actualShadeboxPlacement.relativeTo.vertical;
			    c.SetCamera();
			    c.screenPos = actualShadeboxPlacement.screenPos;
			    c.relativeObject = actualShadeboxPlacement.relativeObject;
				
				value.transform.parent = actualShadeboxPlacement.transform.parent;
				Destroy(thisChild.gameObject);
				value.name="sec_"+assetNameBg;
				GameObject gameObj_1 = hEquipScreenLeft.GetChild(5).FindChild(Str_back_1).gameObject;
	      		gameObj_1.GetComponent<SpriteText>().Text =""+tempWeaponData.GetWeaponName();
				GameObject gameObj_2 = hEquipScreenLeft.GetChild(5).FindChild(Str_back_2).gameObject;
				gameObj_2.GetComponent<SpriteText>().Text = string.Empty;
				GameObject gameObj_3 = hEquipScreenLeft.GetChild(5).FindChild(Str_back_3).gameObject;
				gameObj_3.GetComponent<SpriteText>().Text = string.Empty;
			}            			
		}
		else{
		 string classname = assetNameBg+"_emptygun";
				value  = (GameObject)Instantiate(Utility.LoadResource(Menubg+"weponsitems/weponsbg/"+classname,
       				LoadAssetBundles.abMenuPrefabs));				
				
			    c = value.GetComponent<EZScreenPlacement>();
				EZScreenPlacement actualShadeboxPlacement = thisChild.gameObject.GetComponent<EZScreenPlacement>();
			
				c.relativeTo.horizontal = actualShadeboxPlacement.relativeTo.horizontal;
			    c.relativeTo.vertical = actualShadeboxPlacement.relativeTo.vertical;
			    c.SetCamera();
			    c.screenPos = actualShadeboxPlacement.screenPos;
			    c.relativeObject = actualShadeboxPlacement.relativeObject;
				
				value.transform.parent = actualShadeboxPlacement.transform.parent;
				Destroy(thisChild.gameObject);
				value.name="sec_"+assetNameBg;
				GameObject gameObj_1 = hEquipScreenLeft.GetChild(5).FindChild(Str_back_1).gameObject;
				string resourceString1;
				Globals.gtxtRresources.TryGetValue("secondary_weapon_txt", out resourceString1);
				gameObj_1.GetComponent<SpriteText>().Text =resourceString1;
				GameObject gameObj_2 = hEquipScreenLeft.GetChild(5).FindChild(Str_back_2).gameObject;
				gameObj_2.GetComponent<SpriteText>().Text = string.Empty;
				GameObject gameObj_3 = hEquipScreenLeft.GetChild(5).FindChild(Str_back_3).gameObject;
				gameObj_3.GetComponent<SpriteText>().Text = string.Empty;
		}
		
		
		if(value != null){
			Globals.DEBUG_LOG("secondary weapon seleted");
            value.AddComponent<ButtonRollOver>();
			value.GetComponent<UIButton>().scriptWithMethodToInvoke = this;
			value.GetComponent<UIButton>().methodToInvoke = "storeBtnPress";
			value.GetComponent<UIButton>().methodIndex = 4;
		}
	 }	
	
        int availableReturnTmVar = obj_playerData.GetNoOfMedKitsAvailiable();
		thisChild =  hEquipScreenLeft.GetChild(6).FindChild("medkit_bg");
		GameObject medback_1 = hEquipScreenLeft.GetChild(6).FindChild(Str_back_1).gameObject;
		
		// A positive stock shows the enum name and count and loads items/medkit (the lower-cased
		// enum name); an empty stock shows medkit_txt and loads items/emptymedkit.
		if(availableReturnTmVar > 0){
			eItemsTypes tityVar = eItemsTypes.MEDKIT;
			// Concatenating the enum yields its name, MEDKIT, not its number.
			medback_1.GetComponent<SpriteText>().Text = ""+tityVar;
			GameObject medback_2 = hEquipScreenLeft.GetChild(6).FindChild(Str_back_2).gameObject;
			medback_2.GetComponent<SpriteText>().Text = ""+obj_playerData.GetNoOfMedKitsAvailiable();
			value  = (GameObject)Instantiate(Utility.LoadResource(Menubg+"items/"+eItemsTypes.MEDKIT.ToString().ToLower(),
       				LoadAssetBundles.abMenuPrefabs)); 
			// Only value and thisChild affect the result here, since the placement arguments are
			// replaced inside.
			EZGUIAttachToParent(c,g,value,thisChild);
		}
		else{
			string resourceString1;
			Globals.gtxtRresources.TryGetValue("medkit_txt", out resourceString1);
			medback_1.GetComponent<SpriteText>().Text = resourceString1;
			GameObject medback_2 = hEquipScreenLeft.GetChild(6).FindChild(Str_back_2).gameObject;
			medback_2.GetComponent<SpriteText>().Text = string.Empty;
			value  = (GameObject)Instantiate(Utility.LoadResource(Menubg+"items/emptymedkit",
       				LoadAssetBundles.abMenuPrefabs)); 
			EZGUIAttachToParent(c,g,value,thisChild);
		}
        value.name="medkit_bg";		
		if( value != null ){
			Globals.DEBUG_LOG("medkit seleted");
			value.AddComponent<ButtonRollOver>(); 
			value.GetComponent<UIButton>().scriptWithMethodToInvoke = this;
			value.GetComponent<UIButton>().methodToInvoke = "storeBtnPress";
			value.GetComponent<UIButton>().methodIndex = 5;
		}	
	 
       int availableAttackBoostemVar = obj_playerData.GetNoOfAttackBoosterAvailiable();
	   thisChild = hEquipScreenLeft.GetChild(1).FindChild("booster_bg");
	   medback_1 = hEquipScreenLeft.GetChild(1).FindChild(Str_back_1).gameObject;
	   Globals.DEBUG_LOG("ATTACK_BOOSTER::"+availableAttackBoostemVar);
		// Both branches show the booster_txt label; only a positive stock adds the count line and
		// loads items/attack_booster instead of items/emptybooster.
		if( availableAttackBoostemVar > 0){
			string resourceString1;
			Globals.gtxtRresources.TryGetValue("booster_txt", out resourceString1);
			medback_1.GetComponent<SpriteText>().Text = resourceString1+"";
			medback_1 = hEquipScreenLeft.GetChild(1).FindChild(Str_back_2).gameObject;
			medback_1.GetComponent<SpriteText>().Text = ""+obj_playerData.GetNoOfAttackBoosterAvailiable();
			value  = (GameObject)Instantiate(Utility.LoadResource(Menubg+"items/"+eItemsTypes.ATTACK_BOOSTER.ToString().ToLower(),
       				LoadAssetBundles.abMenuPrefabs));	
			EZGUIAttachToParent(c,g,value,thisChild);			
		}
		else{
			string resourceString1;
			Globals.gtxtRresources.TryGetValue("booster_txt", out resourceString1);
			medback_1.GetComponent<SpriteText>().Text = resourceString1;
			medback_1 = hEquipScreenLeft.GetChild(1).FindChild(Str_back_2).gameObject;
			medback_1.GetComponent<SpriteText>().Text = string.Empty;
			value  = (GameObject)Instantiate(Utility.LoadResource(Menubg+"items/emptybooster",
       				LoadAssetBundles.abMenuPrefabs));	
			EZGUIAttachToParent(c,g,value,thisChild);
		}
		value.name="booster_bg";
		if( value != null){
			Globals.DEBUG_LOG("booster  seleted");
			value.AddComponent<ButtonRollOver>(); 
			value.GetComponent<UIButton>().scriptWithMethodToInvoke = this;
			value.GetComponent<UIButton>().methodToInvoke = "storeBtnPress";
			value.GetComponent<UIButton>().methodIndex = 6;
		}	
		
		 Armor armor = obj_playerData.GetPlayerArmor();
		 eArmorType armourTypeVar = armor.m_ArmorIndex;
	thisChild = hEquipScreenLeft.GetChild(2).FindChild("armor_bg");
		 medback_1 = hEquipScreenLeft.GetChild(2).FindChild(Str_back_1).gameObject;
		 
		// Every armor type other than ARMOR_NONE falls through to one shared body that shows the
		// armor name, a Health label and its total health. That body's prefab path is the
		// lower-cased type name, e.g. ARMOR_LIGHT loads items/armor_light.
		switch (armourTypeVar){
			case eArmorType.ARMOR_NONE:
				string resourceString1;
				Globals.gtxtRresources.TryGetValue("armor_txt", out resourceString1);
				medback_1.GetComponent<SpriteText>().Text =resourceString1;
				medback_1 = hEquipScreenLeft.GetChild(2).FindChild(Str_back_2).gameObject;
				GameObject objLoc3 = hEquipScreenLeft.GetChild(2).FindChild(Str_back_3).gameObject;
			    objLoc3.GetComponent<SpriteText>().Text = string.Empty;
				medback_1.GetComponent<SpriteText>().Text = string.Empty;
				value  = (GameObject)Instantiate(Utility.LoadResource(Menubg+"items/emptyarmour",
       				LoadAssetBundles.abMenuPrefabs));				
				// Armor prefabs, unlike the other slots, take the equip panel's local scale before
				// being attached.
				value.transform.localScale = hEquipScreenLeft.transform.localScale;
				EZGUIAttachToParent(c,g,value,thisChild);
							   
				break;
			case eArmorType.ARMOR_LIGHT:
			
			case eArmorType.ARMOR_MEDIUM:
			
			case eArmorType.ARMOR_HEAVY:
					
			case eArmorType.ARMOR_REGEN_HP:
			
			case eArmorType.ARMOR_REGEN_ARMOUR:			
				medback_1.GetComponent<SpriteText>().Text = ""+armor.m_Name;
				medback_1 = hEquipScreenLeft.GetChild(2).FindChild(Str_back_2).gameObject;
				
				medback_1.GetComponent<SpriteText>().Text = "Health";
				medback_1 = hEquipScreenLeft.GetChild(2).FindChild(Str_back_3).gameObject;				
				// The int cast drops any fraction, e.g. a total health of 87.6 shows as 87.
				medback_1.GetComponent<SpriteText>().Text = ""+(int)armor.m_TotalHealth;
				value  = (GameObject)Instantiate(Utility.LoadResource(Menubg+"items/"+armourTypeVar.ToString().ToLower(),
       				LoadAssetBundles.abMenuPrefabs));	
				value.transform.localScale = hEquipScreenLeft.transform.localScale;
				EZGUIAttachToParent(c,g,value,thisChild);
					break;
			
		}
		value.name="armor_bg";
		if(value != null)
		{
			Globals.DEBUG_LOG("armor seleted");
	        value.AddComponent<ButtonRollOver>();
			value.GetComponent<UIButton>().scriptWithMethodToInvoke = this;
			value.GetComponent<UIButton>().methodToInvoke = "storeBtnPress";
			value.GetComponent<UIButton>().methodIndex = 7;
		}	

		 // The screen is left hidden; ShowtEquipScreen activates it after this rebuild.
		 hEquipScreen.gameObject.SetActiveRecursively(false);
		
	}
	
	void UpdateReCommentedWepons(){
		
	}
	
	/// <summary>
	/// The slots are rebuilt first; then other screens are hidden and CurrentPopUp becomes
	/// Equipscreen, the value onTapBack switches on.
	/// </summary>
	void ShowtEquipScreen(){
		sm.PlaySound(eSound.PopUpDisplay);
		
		UpdateEquipScreen();
		HideCurrentScreen();
		
		CurrentPopUp = "Equipscreen";
		ShowHidebottomBar(true);
		SetGlobleButtons();
		
				
		hEquipScreen.gameObject.SetActiveRecursively(true);
		
		// The start-mission text glows only when at least one weapon is equipped; startBtnText is
		// set by InitEquipScreen, which must have run first.
		GlowingButton glow = startBtnText.GetComponent<GlowingButton>();
		if(obj_playerData.GetPrimaryWeapon() == eWeapons.NONE &&
			obj_playerData.GetSecondaryWeapon() == eWeapons.NONE){
			glow.enable = false;
		}
		else{
			glow.enable = true;
		}
		
	}
	
	/// <summary>
	/// Caches the start-mission label used by ShowtEquipScreen and starts with the equip screen
	/// hidden.
	/// </summary>
	void InitEquipScreen(){
		startBtnText = Utility.FindTransform(hStartMission_bt, "start_mission_button_text", false);
		hEquipScreen.gameObject.SetActiveRecursively(false);
	}
	
	// puts value where thisChild was, placed as it was
	void EZGUIAttachToParent(EZScreenPlacement child, EZScreenPlacement parent, GameObject value, Transform thisChild){
		// Both placement parameters are reassigned here from value and thisChild, and each of
		// those objects must carry an EZScreenPlacement.
		child = value.GetComponent<EZScreenPlacement>();
		parent = thisChild.gameObject.GetComponent<EZScreenPlacement>();
		child.relativeTo.horizontal = parent.relativeTo.horizontal;
		child.relativeTo.vertical = parent.relativeTo.vertical;
		child.SetCamera();
		child.screenPos = parent.screenPos;
		child.relativeObject = parent.relativeObject;
		// The copy joins the placeholder's parent before the placeholder is destroyed, so it stays
		// in the same hierarchy.
		value.transform.parent = parent.transform.parent;
		Destroy(thisChild.gameObject);
	}
	
	void HideEquipScreen(){
		hEquipScreen.gameObject.SetActiveRecursively(false);
		CurrentPopUp=null;
	}
	void TapOnRecommandedWeapon(){
		// Saving the current popup lets onTapBack return to it from the store.
		PreviosPopUp = CurrentPopUp;
		sm.PlaySound(eSound.ButtonClick);
		
		ShowStorePopUp();
		int noOfChildren = hStorePopUpLeftName.transform.GetChildCount();
		// Forces the store's weapons radio button on so the tab strip matches the weapons tab
		// opened next.
		for (int i = 0; i <= noOfChildren - 1; i++) 
   		{
     			if (hStorePopUpLeftName.transform.GetChild(i).name.Equals("weapons_bt"))
     			{
        			hStorePopUpLeftName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
      			}
    	}
		onTapStoreWeapons();
		
		// The recommendation comes from the current fantasy and mission numbers held in
		// obj_playerData.
		eWeapons recommed = obj_playerData.m_FantasyData[obj_playerData.GetFantasyNo()].m_MissionData[obj_playerData.GetMissionNo()].GetRecommenedWeaponName();
		WeaponData tempWeaponData = obj_weapon.m_Weapons[(int)recommed];
		if(tempWeaponData.GetWeaponCategory() == eWeaponCategory.PRIMARY){
			
			// The primary branch passes 0 and the secondary branch 1 to sortByStoreWeapons before
			// the scroll position is computed.
			sortByStoreWeapons(0,string.Empty);
			string weaponName = ""+recommed;
			int recommendedViewPos = 0;
			// Walks the menu sequence in order, counting weapons of the same category before the
			// one whose eWeaponsMenuSequence name equals the recommended eWeapons name. Example:
			// with sequence A (primary), B (secondary), C (primary) and C recommended, the scroll
			// index is 1. If no name matches, the count covers the whole sequence.
			for(int i=1;i<(int)eWeapons.COUNT;i++){
				string tempstr  = ""+((eWeaponsMenuSequence)(i-1));
				tempWeaponData = obj_weapon.m_Weapons[m_WeaponsMenuSequence[i-1]];
				if(weaponName.Equals(tempstr)){
					break;
				}
				if(tempWeaponData.GetWeaponCategory() == eWeaponCategory.PRIMARY){
					recommendedViewPos++;
				}				
			}
			scrollListWeapons.ScrollToItem(recommendedViewPos,0f);		
		}
		else{
			sortByStoreWeapons(1,string.Empty);
			string weaponName = ""+recommed;
			int recommendedViewPos = 0;
			for(int i=1;i<(int)eWeapons.COUNT;i++){
				string tempstr  = ""+((eWeaponsMenuSequence)(i-1));
				tempWeaponData = obj_weapon.m_Weapons[m_WeaponsMenuSequence[i-1]];
				if(weaponName.Equals(tempstr)){
					break;
				}
				if(tempWeaponData.GetWeaponCategory() == eWeaponCategory.SECONDARY){
					recommendedViewPos++;
				}				
			}
			scrollListWeapons.ScrollToItem(recommendedViewPos,0f);
		}
	}
	
	void onTapFantancy1(){
		sm.PlaySound(eSound.ButtonClick);
		hNext_bt.gameObject.SetActiveRecursively(true);
		ShowLevelSelcetion_popup_left_tab1();
		HideLevelSelcetion_popup_left_tab2();
		HideLevelselection_popup_right();
		// Tab 1 loads objectives for the story level held in Globals.gCurrentLevelNo.
		InitObjective(Globals.gCurrentLevelNo);
	}
	
	void onTapFantancy2(){
		Globals.DEBUG_LOG("onTapFantancy2");
		sm.PlaySound(eSound.ButtonClick);
		hNext_bt.gameObject.SetActiveRecursively(true);
		ShowLevelSelcetion_popup_left_tab2();
		HideLevelSelcetion_popup_left_tab1();
		HideLevelselection_popup_right();
		InitTimeTrialObjective(0);
	}
	
	
	/// <summary>
	/// Fixes fantasy 1 and mission 0, adds the time-attack objectives for mission 0, then shows the
	/// right panel and marks the Next button to glow.
	/// </summary>
	void InitTimeTrialObjective(int levelSelction){
		
		InitLevelselectionpopup_right();
		obj_playerData.SetFantasyNo(1);
		obj_playerData.SetMissionNo(0);
		AddTimeAttckObjetive(0);
		ShowLevelselection_popup_right();
		bGlowNextButton = true;
		Globals.DEBUG_LOG("in the InitTimeTrialObjective"+obj_playerData.GetMissionNo());
	}
	/// <summary>
	/// Records the tab in CurrentStoretab for the sort handlers, then shows left tab 1 and hides
	/// tabs 2 to 4.
	/// </summary>
	void onTapStoreWeapons(){
		sm.PlaySound(eSound.ButtonClick);
		CurrentStoretab = "StoreWeapons";
		Showcustomize_popup_left_tab1();
		Hidecustomize_popup_left_tab2();
		Hidecustomize_popup_left_tab3();
		Hidecustomize_popup_left_tab4();
		hStorePopUpRightName.gameObject.SetActiveRecursively(true);
		UpdatestoreTabButton();
	}
	
	
	/// <summary>
	/// Same tab switch as onTapStoreWeapons but without the click sound and without changing
	/// CurrentStoretab.
	/// </summary>
	void ShowStoreWeapons(){
		Showcustomize_popup_left_tab1();
		Hidecustomize_popup_left_tab2();
		Hidecustomize_popup_left_tab3();
		Hidecustomize_popup_left_tab4();
		hStorePopUpRightName.gameObject.SetActiveRecursively(true);
		UpdatestoreTabButton();
	}
	
	/// <summary>
	/// The items tab uses left tab 2; bank uses tab 4 and packs tab 3 below.
	/// </summary>
	void onTapStoreitem(){
		sm.PlaySound(eSound.ButtonClick);
		CurrentStoretab = "Storeitem";
		Showcustomize_popup_left_tab2();
		Hidecustomize_popup_left_tab1();
		Hidecustomize_popup_left_tab3();
		Hidecustomize_popup_left_tab4();
		
		hStorePopUpRightName.gameObject.SetActiveRecursively(true);
		UpdatestoreTabButton();
	}
	
	void onTapStorebank(){
		sm.PlaySound(eSound.ButtonClick);
		CurrentStoretab = "Storebank";
		Showcustomize_popup_left_tab4();
		Hidecustomize_popup_left_tab2();
		Hidecustomize_popup_left_tab1();
		Hidecustomize_popup_left_tab3();
		hStorePopUpRightName.gameObject.SetActiveRecursively(true);
		Globals.DEBUG_LOG("onTapStorebank() ::: CurrentStoretab :"+CurrentStoretab);
		UpdatestoreTabButton();
	}
	
	void onTapStorepacks(){
		sm.PlaySound(eSound.ButtonClick);
		CurrentStoretab = "Storepacks";
		Showcustomize_popup_left_tab3();
		Hidecustomize_popup_left_tab2();
		Hidecustomize_popup_left_tab1();
		Hidecustomize_popup_left_tab4();
		hStorePopUpRightName.gameObject.SetActiveRecursively(true);
		UpdatestoreTabButton();
	}
	
	
	/// <summary>
	/// Every known tab sorts with -1, and an unknown CurrentStoretab does nothing; unlike the other
	/// category handlers it plays no sound.
	/// </summary>
	void CreateStorecat1(){
			switch(CurrentStoretab){
				case "StoreWeapons":
					sortBy(-1,string.Empty);
					break;
				case "Storeitem":
					sortBy(-1,string.Empty);
					break;
				case "Storebank":
					sortBy(-1,string.Empty);
					break;
				case "Storepacks":
					sortBy(-1,string.Empty);
					break;
			}
		}
		/// <summary>
		/// Weapons and items use different sort codes for the same button: weapons 0 and items 1
		/// here, swapped in onTapStorecat3.
		/// </summary>
		void CreateStorecat2(){
			sm.PlaySound(eSound.ButtonClick);
			switch(CurrentStoretab){
				case "StoreWeapons":
					sortBy(0,string.Empty);
					break;
				case "Storeitem":
					sortBy(1,string.Empty);
					break;
			}
		}
		void onTapStorecat3(){
			sm.PlaySound(eSound.ButtonClick);
			switch(CurrentStoretab){
				case "StoreWeapons":
					sortBy(1,string.Empty);
					break;
				case "Storeitem":
					sortBy(0,string.Empty);
					break;
			}
		}
		/// <summary>
		/// Only the items tab responds, with sort code 3 here and 2 in onTapStorecat5.
		/// </summary>
		void onTapStorecat4(){
			sm.PlaySound(eSound.ButtonClick);
			switch(CurrentStoretab){
				case "Storeitem":
					sortBy(3,string.Empty);
					break;
			}
		}
		void onTapStorecat5(){
			sm.PlaySound(eSound.ButtonClick);
			switch(CurrentStoretab){
				case "Storeitem":
					sortBy(2,string.Empty);
					break;
			}
		}
		void onTapStorecat6(){
			sm.PlaySound(eSound.ButtonClick);
			switch(CurrentStoretab){
				
				case "Storeitem":
					break;
				case "Storebank":
					break;
				case "Storepacks":
					break;
			}
		}
		
		
		void onTapScrollListItem(string selectedWepons){
			
		}
		
		
	/// <summary>
	/// Refreshes hLevelListContainer from tab 1's scroll list as a side effect, looking up the item
	/// at the current mission index.
	/// </summary>
	void selectLevelselectionRadioButton(int levelSelction){
			hLevelListContainer = hLevelselection_tab1.GetComponentInChildren<UIScrollList>();
			GameObject[] scrollItemList = hLevelListContainer.sceneItems;
			UIStateToggleBtn tempStateToggleBtn = scrollItemList[obj_playerData.GetMissionNo()].transform.GetChild(0).GetComponent<UIStateToggleBtn>();
	}
	/// <summary>
	/// Turns on the first UIRadioBtn, inactive ones included, under the time-trial list item at the
	/// current mission index; the list must hold at least that many items.
	/// </summary>
	void selectLevelselectionRadioButtonForTimeTrial(int levelSelction){
			hLevelListContainer = hLevelselection_tab2.GetComponentInChildren<UIScrollList>();
			GameObject[] scrollItemList = hLevelListContainer.sceneItems;
			UIRadioBtn[] tempStateToggleBtn = new UIRadioBtn[1];
			tempStateToggleBtn = scrollItemList[obj_playerData.GetMissionNo()].GetComponentsInChildren<UIRadioBtn>(true);
			for(int i=0;i<1;i++){
				tempStateToggleBtn[i].Value = true;
			}
	}
	/// <summary>
	/// Story mode fixes fantasy 0 and takes the mission number from Globals.gCurrentLevelNo;
	/// levelSelction goes only to AddAddtionalObjetive.
	/// </summary>
	void InitObjective(int levelSelction){
		InitLevelselectionpopup_right();
		obj_playerData.SetFantasyNo(0);
		obj_playerData.SetMissionNo(Globals.gCurrentLevelNo);
		AddAddtionalObjetive(levelSelction);
		ShowLevelselection_popup_right();
		bGlowNextButton = true;
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Dispatches on CurrentPopUp; MainMenu and unknown popups do nothing beyond the click sound.
	/// </summary>
	void onTapBack(){
		sm.PlaySound(eSound.ButtonClick);
		switch(CurrentPopUp){
			
		case "StorePopUp":
			// Tapjoy points are requested only when Globals.gTapJoy is set.
			if(Globals.gTapJoy)TapjoyPlugin.GetTapPoints();
			HideCurrentScreen();
			Globals.DEBUG_LOG("PreviosPopUp :"+PreviosPopUp);
			// From the store the target is the popup saved in PreviosPopUp; an unknown value falls
			// back to the main menu.
			switch(PreviosPopUp){
				case "Equipscreen":
						bIscomefromMissionEqup=false;
						ShowLoading();
						ShowtEquipScreen();
						// In tutorial mode, returning to the equip screen hides tutorial screens 4
						// and 5 and shows screen 6.
						if(obj_playerData.m_TutorialModeActive){
							hTutorialScreen4.gameObject.SetActiveRecursively(false);					
							hTutorialScreen5.gameObject.SetActiveRecursively(false);					
							hTutorialScreen6.gameObject.SetActiveRecursively(true);
						}
						break;
				case "MainMenu":
						ShowLoading();												
						ShowMainMenu();
						break;
				case "LevelSelcetionscreen":
						if(Globals.eGameMode == GameMode.ARCADE_MODE){
							ShowLevelSelcetionPopUp();
							selectLevelselectionRadioButtonForTimeTrial(obj_playerData.GetMissionNo());
						}
						else if(Globals.eGameMode == GameMode.STORY_MODE){
							ShowLevelSelcetionPopUp();
							selectLevelselectionRadioButton(obj_playerData.GetMissionNo());
						}
						break;
				case "StorePopUp":
						ShowStorePopUp();
						break;
				default:
						ShowLoading();
						ShowMainMenu();
						break;
				
			};
			// Cleared so a later store visit does not return to an earlier popup.
			PreviosPopUp = string.Empty;
			break;
		case "MainMenu":
			break;
		case "LevelSelcetionscreen":
		case "Settingsscreen":
			// Leaving level selection or settings during the tutorial reinitialises it before the
			// main menu appears.
			if(obj_playerData.m_TutorialModeActive){
				InitialiseTutorial();
			}
			HideCurrentScreen();
			ShowMainMenu();
			break;
		case "Equipscreen":
			HideCurrentScreen();
			
			// Going back from equip rebuilds the objectives for the current mode and reselects the
			// current mission in the matching level list.
			if(Globals.eGameMode == GameMode.ARCADE_MODE){
				InitTimeTrialObjective(0);
				ShowLevelSelcetionPopUp();
				selectLevelselectionRadioButtonForTimeTrial(obj_playerData.GetMissionNo());
			}
			else if(Globals.eGameMode == GameMode.STORY_MODE){
				InitObjective(obj_playerData.GetMissionNo());
					ShowLevelSelcetionPopUp();
					selectLevelselectionRadioButton(obj_playerData.GetMissionNo());
			}
			break;
		case "InfoScreen":
			HideCurrentScreen();
			ShowMainMenu();
			break;
		case "HelpScreen":
			HideCurrentScreen();
			ShowMainMenu();
			break;
		case "StatisticsScreen":
			HideCurrentScreen();
			ShowMainMenu();
			break;
		default:
			break;
	}
	}
}
