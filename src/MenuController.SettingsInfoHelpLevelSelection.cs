/*
 * Builds, shows and hides the menu's settings, info, help and level-selection screens, using
 * screen transforms and cached widget fields shared across this partial MenuController. Most Init
 * methods find child widgets by name, fill them from Globals or from comma-separated text assets,
 * and then deactivate the screen root. ShowSettingsScreen, ShowInfoScreen, ShowHelpScreen and
 * ShowLevelSelcetionPopUp hide the current screen, activate their own root and record its name in
 * CurrentPopUp, which the Hide methods set back to null. Level selection picks the story tab or
 * the time-attack tab from Globals.eGameMode, and SetLevelParameter turns the mission on show into
 * the fantasy and mission numbers stored in obj_playerData.
 */
using UnityEngine;
using System.Xml.Serialization;

public partial class MenuController : MonoBehaviour
{
	#region Settings
	/// <summary>
	/// Caches the settings widgets into fields that ShowSettingsScreen and resetSettingScreen use
	/// later, so it has to run before either of them.
	/// </summary>
	void InitSettingsScreen()
	{
		string txtValue = string.Empty;
		musicBarComp = Utility.FindTransform(hSettingsscreen, "music_bar", false).GetComponent<UISlider>();
		soundBarComp = Utility.FindTransform(hSettingsscreen, "sfx_bar", false).GetComponent<UISlider>();
		mouseSensitivityBarComp = Utility.FindTransform(hSettingsscreen, "Sensitivity_bar", false).GetComponent<UISlider>();
		btnAutoAim = Utility.FindTransform(hSettingsscreen, "autoaim_btn", false).GetComponent<UIButton>();
		spAutoAim = Utility.FindTransform(hSettingsscreen, "autoaim_header_text_st", false).GetComponent<SpriteText>();
		// The auto-aim widgets mirror Globals.gIsAutoAimOn: when it is on, the button is ACTIVE
		// and the label is green with ":" plus the "on_txt" string; otherwise the button is NORMAL
		// and the label is red with "off_txt".
		if(Globals.gIsAutoAimOn)
		{
			btnAutoAim.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
			spAutoAim.color = Color.green;	
			Globals.gtxtRresources.TryGetValue("on_txt",out txtValue);
			spAutoAim.Text = ":"+txtValue;
		}
		else
		{
			btnAutoAim.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			Globals.gtxtRresources.TryGetValue("off_txt",out txtValue);
			spAutoAim.Text = ":"+txtValue;			
			spAutoAim.color = Color.red;	
		}
		// This runs before the screen is deactivated at the end of the method, because
		// GetComponentsInChildren without includeInactive skips inactive objects.
		settingRadioBtn = hSettingsscreen.GetComponentsInChildren<UIRadioBtn>();
		langBtn = Utility.FindTransform(hSettingsscreen, "language_btn", false);
		resetBtn = Utility.FindTransform(hSettingsscreen, "resetdata_btn", false);
		// The sliders start from the stored volume and sensitivity values, so the screen shows the
		// saved settings the first time it opens.
		musicBarComp.Value = Globals.gMusicVol;
		soundBarComp.Value = Globals.gSoundVol;
		mouseSensitivityBarComp.Value  = Globals.GetMouseSensitivity();
		// The screen stays hidden until ShowSettingsScreen activates it again.
		hSettingsscreen.gameObject.SetActiveRecursively(false);	
	}
	/// <summary>
	/// Clearing CurrentPopUp records that no popup is open any more.
	/// </summary>
	void HideSettingsScreen()
	{
		hSettingsscreen.gameObject.SetActiveRecursively(false);
		CurrentPopUp = null;
	}
	/// <summary>
	/// The order matters: the old screen is hidden first, then this root is activated, and only
	/// after that is CurrentPopUp set and SetGlobleButtons called.
	/// </summary>
	void ShowSettingsScreen()
	{
		string txtValue = string.Empty;
		sm.PlaySound(eSound.PopUpDisplay);
		HideCurrentScreen();
		ShowHidebottomBar(true);
		hSettingsscreen.gameObject.SetActiveRecursively(true);
		CurrentPopUp = "Settingsscreen";
		// Without localization the language button is hidden and the layout is rebuilt around the
		// screen centre: the reset button is first centred at x 0 with its text centred, and then
		// moved to +122 while auto-aim moves to -122, so the two buttons sit mirrored about the
		// centre.
		if(!Globals.gIsLocalizationSupported){
			langBtn.gameObject.SetActiveRecursively(false);
			EZScreenPlacement tmpScreenPlacementScript = resetBtn.GetComponent<EZScreenPlacement>();
			tmpScreenPlacementScript.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.SCREEN_CENTER;
			tmpScreenPlacementScript.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.SCREEN_CENTER;
			tmpScreenPlacementScript.screenPos.x=0f;
			tmpScreenPlacementScript.PositionOnScreenRecursively();
			// The reset button's label is taken from its first child, so the prefab has to keep
			// the SpriteText in that position.
			SpriteText tmpSpriteText = resetBtn.GetChild(0).transform.GetComponent<SpriteText>();
			tmpSpriteText.alignment = SpriteText.Alignment_Type.Center;
			tmpSpriteText.anchor = SpriteText.Anchor_Pos.Middle_Center;
			tmpScreenPlacementScript = resetBtn.transform.GetComponent<EZScreenPlacement>();
			tmpScreenPlacementScript.screenPos.x = +122f;
			tmpScreenPlacementScript.PositionOnScreenRecursively();
			tmpScreenPlacementScript = btnAutoAim.GetComponent<EZScreenPlacement>();
			tmpScreenPlacementScript.screenPos.x = -122f;
			tmpScreenPlacementScript.PositionOnScreenRecursively();
			// The auto-aim state is refreshed on every show, so a change made to
			// Globals.gIsAutoAimOn since InitSettingsScreen ran appears here.
			if(Globals.gIsAutoAimOn)
			{
				btnAutoAim.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
				spAutoAim.color = Color.green;	
				Globals.gtxtRresources.TryGetValue("on_txt",out txtValue);
				spAutoAim.Text = ":"+txtValue;
			}
			else
			{
				btnAutoAim.SetControlState(UIButton.CONTROL_STATE.NORMAL);
				Globals.gtxtRresources.TryGetValue("off_txt",out txtValue);
				spAutoAim.Text = ":"+txtValue;			
				spAutoAim.color = Color.red;	
			}
		}
		else
		{
			if(Globals.gIsAutoAimOn)
			{
				btnAutoAim.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
				spAutoAim.color = Color.green;	
				Globals.gtxtRresources.TryGetValue("on_txt",out txtValue);
				spAutoAim.Text = ":"+txtValue;
			}
			else
			{
				btnAutoAim.SetControlState(UIButton.CONTROL_STATE.NORMAL);
				Globals.gtxtRresources.TryGetValue("off_txt",out txtValue);
				spAutoAim.Text = ":"+txtValue;			
				spAutoAim.color = Color.red;	
			}
		}
		SetGlobleButtons();				
	}
	/// <summary>
	/// Reloads the sliders from the globals and turns auto-aim back on; the auto-aim button and
	/// label only change the next time ShowSettingsScreen runs.
	/// </summary>
	void resetSettingScreen()
	{
		musicBarComp.Value = Globals.gMusicVol;
		soundBarComp.Value = Globals.gSoundVol;
		Globals.gIsAutoAimOn = true;
		mouseSensitivityBarComp.Value  = Globals.GetMouseSensitivity();
	}
	#endregion
	#region About Us
	void InithAboutUsscreen()
	{
	}
	#endregion
	#region Info
	/// <summary>
	/// Both scroll lists are anchored to panel_bg at the same offset (0, -80, 88), so switching
	/// between them keeps one position on screen.
	/// </summary>
	void InitInfoScreen()
	{
		UIScrollList mCreditsScrollList = Utility.FindTransform(hInfoScreen, "CreditsScrollPanelList", false).GetComponent<UIScrollList>();
		UIScrollList mAboutScrollList = Utility.FindTransform(hInfoScreen, "AboutScrollPanelList", false).GetComponent<UIScrollList>();

		
		EZScreenPlacement tmpScreenPlacementScript = Utility.FindTransform(hInfoScreen, "CreditsScrollPanelList", false).GetComponent<EZScreenPlacement>();
		tmpScreenPlacementScript.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
		tmpScreenPlacementScript.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
		tmpScreenPlacementScript.relativeObject = Utility.FindTransform(hInfoScreen, "panel_bg", false);
		tmpScreenPlacementScript.screenPos.x = 0;
		tmpScreenPlacementScript.screenPos.y = -80;
		tmpScreenPlacementScript.screenPos.z = 88;

		tmpScreenPlacementScript = Utility.FindTransform(hInfoScreen, "AboutScrollPanelList", false).GetComponent<EZScreenPlacement>();
		tmpScreenPlacementScript.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
		tmpScreenPlacementScript.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
		tmpScreenPlacementScript.relativeObject = Utility.FindTransform(hInfoScreen, "panel_bg", false);
		tmpScreenPlacementScript.screenPos.x = 0;
		tmpScreenPlacementScript.screenPos.y = -80;
		tmpScreenPlacementScript.screenPos.z = 88;

		infoPageNo= Utility.FindTransform(hInfoScreen, "info_page_no", false).GetComponent<SpriteText>();
		// The page label takes the form "current/max", for example "1/3" when infoCurrentPageNo is
		// 1 and infoMaxNoPages is 3.
		infoPageNo.Text = infoCurrentPageNo+"/"+infoMaxNoPages;
		
		// The file is split on '\n', and lines that start with "#" or are empty are skipped; every
		// other line has to hold at least "name,size", and the size has to parse as a float, or
		// the indexing and the Convert.ToSingle call throw.
		TextAsset assetCredit = Utility.LoadResource("ConfigData/credit_items",LoadAssetBundles.abMenuPrefabs) as TextAsset;
		string[] allCredits = assetCredit.text.Split('\n');
		
		foreach(string strCredits in allCredits)
		{
			if (!strCredits.StartsWith("#") && strCredits != string.Empty){
				
				string[] keyValue = strCredits.Split(',');
				
				// Each list row is an empty GameObject with a UIListItemContainer, and the
				// credit_item text prefab is placed relative to it and parented under it.
				GameObject go = new GameObject(keyValue[0]);
				go.transform.position = Vector3.zero;		
				UIListItemContainer objCreditsItem  = go.AddComponent<UIListItemContainer>();
				
				GameObject goCredit= (GameObject)Object.Instantiate(Utility.LoadResource(Menubg+"credit_item",LoadAssetBundles.abMenuPrefabs));
				goCredit.name = keyValue[0];
				EZScreenPlacement tmpScreenPlacementScript1 = goCredit.GetComponent<EZScreenPlacement>();
				tmpScreenPlacementScript1.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
				tmpScreenPlacementScript1.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
				tmpScreenPlacementScript1.relativeObject = go.transform;
				goCredit.transform.parent = go.transform;
				goCredit.GetComponent<SpriteText>().SetCharacterSize(System.Convert.ToSingle(keyValue[1]));
				// A name containing "heading" gets the fixed Color32 tint; for example a line
				// "credits_heading,20" makes a row called credits_heading with size-20 text in
				// that colour.
				if(goCredit.name.Contains("heading"))
				{
					Color32 col = new Color32(86, 136, 216, 255);
					goCredit.GetComponent<SpriteText>().SetColor(col);
				}
				mCreditsScrollList.AddItem(go);
			}
		}
		// Items are positioned once, after every row has been added.
		mCreditsScrollList.PositionItems();
		
		TextAsset assetAbout = Utility.LoadResource("ConfigData/about_items",LoadAssetBundles.abMenuPrefabs) as TextAsset;
		string[] allabouts = assetAbout.text.Split('\n');
		
		// The about list is built the same way from about_items, but without the heading tint.
		foreach(string strAbouts in allabouts)
		{
			if (!strAbouts.StartsWith("#") && strAbouts != string.Empty){
				
				string[] keyValue = strAbouts.Split(',');
				
				GameObject go = new GameObject(keyValue[0]);
				go.transform.position = Vector3.zero;		
				UIListItemContainer objCreditsItem  = go.AddComponent<UIListItemContainer>();
				
				GameObject goAbout= (GameObject)Object.Instantiate(Utility.LoadResource(Menubg+"credit_item",LoadAssetBundles.abMenuPrefabs));
				goAbout.name = keyValue[0];
				EZScreenPlacement tmpScreenPlacementScript3 = goAbout.GetComponent<EZScreenPlacement>();
				tmpScreenPlacementScript3.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
				tmpScreenPlacementScript3.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
				tmpScreenPlacementScript3.relativeObject = go.transform;
				goAbout.transform.parent = go.transform;
				goAbout.GetComponent<SpriteText>().SetCharacterSize(System.Convert.ToSingle(keyValue[1]));
				mAboutScrollList.AddItem(go);
			}
		}
		mAboutScrollList.PositionItems();
		
		// PlayerPrefs.GetInt returns 0 when no "Language" key is stored; that value is cast to
		// Languages and passed to ChangSpriteTextObject before the screen is hidden.
		ChangSpriteTextObject(hInfoScreen.gameObject ,(Languages)PlayerPrefs.GetInt("Language"));
		hInfoScreen.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Sets the header from the text resources and activates one of the two lists, deactivating the
	/// other; an eInfoScreen value with no case leaves the screen as it is.
	/// </summary>
	void ShowInfoSubScreen(eInfoScreen index)
	{
		string txtValue = string.Empty;
		switch(index)
		{
			case eInfoScreen.INFO_ABOUT:
				Globals.gtxtRresources.TryGetValue("about_us_heading",out txtValue);
				hInfoScreenHeaderText.GetComponent<SpriteText>().Text  = string.Empty+ txtValue;
				hCreditScrollList.gameObject.SetActiveRecursively(false);
				hAboutScrollList.gameObject.SetActiveRecursively(true);
			break;
			case eInfoScreen.INFO_CREDITS:
				Globals.gtxtRresources.TryGetValue("credits_heading",out txtValue);
				hInfoScreenHeaderText.GetComponent<SpriteText>().Text  = string.Empty + txtValue;
				hCreditScrollList.gameObject.SetActiveRecursively(true);
				// SetStartScroll is called after the credits list is activated, so the scroller
				// starts from its starting point every time the credits are chosen.
				hCreditScrollList.GetComponent<CreditScroller>().SetStartScroll();
				hAboutScrollList.gameObject.SetActiveRecursively(false);
			break;
		}
	}
	void HideInfoScreen()
	{
		hInfoScreen.gameObject.SetActiveRecursively(false);
		CurrentPopUp = null;
	}
	/// <summary>
	/// Each time the screen opens, it resets to the About page and page 1.
	/// </summary>
	void ShowInfoScreen()
	{
		sm.PlaySound(eSound.PopUpDisplay);
		HideCurrentScreen();
		ShowHidebottomBar(true);
		hInfoScreen.gameObject.SetActiveRecursively(true);
		CurrentPopUp = "InfoScreen";
		SetGlobleButtons();
		m_InfoScreenIndex = eInfoScreen.INFO_ABOUT;
		infoCurrentPageNo = 1;
		infoPageNo.Text = infoCurrentPageNo+"/"+infoMaxNoPages;
		ShowInfoSubScreen(m_InfoScreenIndex);				
	}	
	#endregion
	#region help
	/// <summary>
	/// Builds the controls and rules help lists from config text assets, using the same "name,size"
	/// line format as the info screen.
	/// </summary>
	void InitHelpScreen()
	{
		//control scroll list
		UIScrollList mControlScrollList = Utility.FindTransform(hHelpScreen, "ControlScrollPanelList", false).GetComponent<UIScrollList>();
		
		
		EZScreenPlacement tmpScreenPlacementScript = Utility.FindTransform(hHelpScreen,"ControlScrollPanelList", false).GetComponent<EZScreenPlacement>();
		tmpScreenPlacementScript.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
		tmpScreenPlacementScript.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
		tmpScreenPlacementScript.relativeObject = Utility.FindTransform(hHelpScreen, "help_panel_bg", false);
		tmpScreenPlacementScript.screenPos.x = 0;
		tmpScreenPlacementScript.screenPos.y = -80;
		tmpScreenPlacementScript.screenPos.z = 88;
		
		TextAsset assetControlHelp = Utility.LoadResource("ConfigData/controls_items_info",LoadAssetBundles.abMenuPrefabs) as TextAsset;
		string[] allControlssHelp = assetControlHelp.text.Split('\n');
		
		// h counts the "control_text" lines already seen, and only counts 1 through 7 insert an
		// image.
		int h=0;
		foreach(string strControlsHelp in allControlssHelp)
		{
			if (!strControlsHelp.StartsWith("#") && strControlsHelp != string.Empty){
				
				string[] keyValue = strControlsHelp.Split(',');
				
				GameObject go = new GameObject(keyValue[0]);
				go.transform.position = Vector3.zero;		
				UIListItemContainer objControlsHelpItem  = go.AddComponent<UIListItemContainer>();
				
				GameObject goControlsHelp = (GameObject)Object.Instantiate(Utility.LoadResource(Menubg+"credit_item",LoadAssetBundles.abMenuPrefabs));
				goControlsHelp.name = keyValue[0];
				// A control_text line numbered h between 1 and 7 gets the help_item{h} image row
				// added just before its own text row. For example, the first such line has h 0, so
				// no image is added and h becomes 1; the second adds help_item1. This gives at
				// most seven images, and text lines with other names never advance h.
				if(goControlsHelp.name.Contains("control_text")){
					if(h<=7&&h!=0){
						GameObject goControlsHelpScroll = new GameObject("help_item"+h);
						GameObject goControlsHelpImage = null;
						goControlsHelpImage = (GameObject)Object.Instantiate(Utility.LoadResource(Menubg+"Help/help_item"+h,LoadAssetBundles.abMenuPrefabs));
						UIListItemContainer objControlsHelpScroll  = goControlsHelpScroll.AddComponent<UIListItemContainer>();
						EZScreenPlacement tmpScreenPlacementScript22 = goControlsHelpImage.GetComponent<EZScreenPlacement>();
						tmpScreenPlacementScript22.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
						tmpScreenPlacementScript22.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
						tmpScreenPlacementScript22.relativeObject = goControlsHelpScroll.transform;
						// The image's z of 87 is one less than the lists' 88.
						tmpScreenPlacementScript22.screenPos.z = 87;
						goControlsHelpImage.transform.parent = goControlsHelpScroll.transform;
						mControlScrollList.AddItem(goControlsHelpScroll);
					}
					h++;
				}
				
				EZScreenPlacement tmpScreenPlacementScript1 = goControlsHelp.GetComponent<EZScreenPlacement>();
				tmpScreenPlacementScript1.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
				tmpScreenPlacementScript1.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
				tmpScreenPlacementScript1.relativeObject = go.transform;
				goControlsHelp.transform.parent = go.transform;
				goControlsHelp.GetComponent<SpriteText>().SetCharacterSize(System.Convert.ToSingle(keyValue[1]));
				mControlScrollList.AddItem(go);
			}
		}
		// Positioning waits until all image and text rows are in the list.
		mControlScrollList.PositionItems();
		//rules scroll list
		UIScrollList mRulesScrollList = Utility.FindTransform(hHelpScreen, "RulesScrollPanelList", false).GetComponent<UIScrollList>();
		
		
		tmpScreenPlacementScript = Utility.FindTransform(hHelpScreen, "RulesScrollPanelList", false).GetComponent<EZScreenPlacement>();
		tmpScreenPlacementScript.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
		tmpScreenPlacementScript.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
		tmpScreenPlacementScript.relativeObject = Utility.FindTransform(hHelpScreen, "help_panel_bg", false);
		tmpScreenPlacementScript.screenPos.x = 0;
		tmpScreenPlacementScript.screenPos.y = -80;
		tmpScreenPlacementScript.screenPos.z = 88;
		
		helpPageNo= Utility.FindTransform(hHelpScreen, "help_page_no", false).GetComponent<SpriteText>();
		helpPageNo.Text = helpCurrentPageNo+"/"+helpMaxNoPages;
		
		TextAsset assetRulesHelp = Utility.LoadResource("ConfigData/rules_items",LoadAssetBundles.abMenuPrefabs) as TextAsset;
		string[] allRulesHelp = assetRulesHelp.text.Split('\n');
		
		foreach(string strrulesHelp in allRulesHelp)
		{
			if (!strrulesHelp.StartsWith("#") && strrulesHelp != string.Empty){
				
				string[] keyValue = strrulesHelp.Split(',');
				
				GameObject go = new GameObject(keyValue[0]);
				go.transform.position = Vector3.zero;		
				UIListItemContainer objCreditsItem  = go.AddComponent<UIListItemContainer>();
				
				GameObject goRules= (GameObject)Object.Instantiate(Utility.LoadResource(Menubg+"credit_item",LoadAssetBundles.abMenuPrefabs));
				goRules.name = keyValue[0];
				EZScreenPlacement tmpScreenPlacementScript1 = goRules.GetComponent<EZScreenPlacement>();
				tmpScreenPlacementScript1.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
				tmpScreenPlacementScript1.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
				tmpScreenPlacementScript1.relativeObject = go.transform;
				// The horizontal offset for the left-aligned rule text depends on the asset set:
				// -90 when Menubg contains "LD", -120 for resolution suffix "854_480", and -180
				// otherwise.
				if(Menubg.Contains("LD")){
					tmpScreenPlacementScript1.screenPos.x = -90; 
				}else if(ResolutionProcessor.resolution_suffix.Equals("854_480")){
					tmpScreenPlacementScript1.screenPos.x = -120; 
				}else{
					tmpScreenPlacementScript1.screenPos.x = -180; 
				}
				goRules.transform.parent = go.transform;
				goRules.GetComponent<SpriteText>().SetCharacterSize(System.Convert.ToSingle(keyValue[1]));
				SpriteText tmpText = goRules.GetComponent<SpriteText>();
				tmpText.alignment = SpriteText.Alignment_Type.Left;
				tmpText.anchor = SpriteText.Anchor_Pos.Middle_Left;
				mRulesScrollList.AddItem(go);
			}
		}
		// When Globals.gPlayPhone is set, one more row called "playphone_help_txt" is added after
		// the rules, laid out in the same way.
		if(Globals.gPlayPhone){
			GameObject go = new GameObject("playphone_help_txt");
			go.transform.position = Vector3.zero;		
			UIListItemContainer objCreditsItem  = go.AddComponent<UIListItemContainer>();
			
			GameObject goRules= (GameObject)Object.Instantiate(Utility.LoadResource(Menubg+"credit_item",LoadAssetBundles.abMenuPrefabs));
			goRules.name = "playphone_help_txt";
			EZScreenPlacement tmpScreenPlacementScript1 = goRules.GetComponent<EZScreenPlacement>();
			tmpScreenPlacementScript1.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
			tmpScreenPlacementScript1.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
			tmpScreenPlacementScript1.relativeObject = go.transform;
			if(Menubg.Contains("LD")){
				tmpScreenPlacementScript1.screenPos.x = -90; 
			}else if(ResolutionProcessor.resolution_suffix.Equals("854_480")){
				tmpScreenPlacementScript1.screenPos.x = -120; 
			}else{
				tmpScreenPlacementScript1.screenPos.x = -180; 
			}
			
			goRules.transform.parent = go.transform;
			// The size comes from the second-to-last element of the split. When the file ends with
			// a newline, the last element is empty, so this is the last real line. The file needs
			// at least two elements and a size field on that line.
			string tmpString = allRulesHelp[allRulesHelp.Length-2];
			string[] keyValue = tmpString.Split(',');
			goRules.GetComponent<SpriteText>().SetCharacterSize(System.Convert.ToSingle(keyValue[1]));
			SpriteText tmpText = goRules.GetComponent<SpriteText>();
			tmpText.alignment = SpriteText.Alignment_Type.Left;
			tmpText.anchor = SpriteText.Anchor_Pos.Middle_Left;
			mRulesScrollList.AddItem(go);
		}
		
		mRulesScrollList.PositionItems();
		
		// Localization uses the stored language, as on the info screen, before the help screen is
		// hidden.
		ChangSpriteTextObject(hHelpScreen.gameObject ,(Languages)PlayerPrefs.GetInt("Language"));
		hHelpScreen.gameObject.SetActiveRecursively(false);
		
	}
	void HideHelpScreen()
	{
		hHelpScreen.gameObject.SetActiveRecursively(false);
		CurrentPopUp = null;
	}
	/// <summary>
	/// Each time the screen opens, it resets to the controls page and page 1; CurrentPopUp is set
	/// after the sub-screen is chosen.
	/// </summary>
	void ShowHelpScreen()
	{
		sm.PlaySound(eSound.PopUpDisplay);
		HideCurrentScreen();
		hHelpScreen.gameObject.SetActiveRecursively(true);
		m_HelpScreenIndex = eHelpScreen.HELP_CONTROLS;
		helpCurrentPageNo = 1;
		helpPageNo.Text = helpCurrentPageNo+"/"+helpMaxNoPages;
		ShowHelpSubScreen(m_HelpScreenIndex);
		CurrentPopUp = "HelpScreen";
		ShowHidebottomBar(true);	
	}
	/// <summary>
	/// Exactly one of the three lists (controls, rules, equipment) is left active, and the header
	/// takes help_header1, 2 or 3 to match; any other value changes nothing.
	/// </summary>
	void ShowHelpSubScreen(eHelpScreen index)
	{
		string txtValue = string.Empty;
		sm.PlaySound(eSound.PopUpDisplay);
		switch(index)
		{
			case eHelpScreen.HELP_CONTROLS:
				Globals.gtxtRresources.TryGetValue("help_header1",out  txtValue);
				hHelpScreenHeaderText.GetComponent<SpriteText>().Text  = string.Empty+ txtValue;
				hRulesScrollList.gameObject.SetActiveRecursively(false);
				hEquipmentScrollList.gameObject.SetActiveRecursively(false);
				hControlScrollList.gameObject.SetActiveRecursively(true);
				break;
			case eHelpScreen.HELP_RULES:
				Globals.gtxtRresources.TryGetValue("help_header2",out  txtValue);
				hHelpScreenHeaderText.GetComponent<SpriteText>().Text  = string.Empty+ txtValue;
				hEquipmentScrollList.gameObject.SetActiveRecursively(false);
				hControlScrollList.gameObject.SetActiveRecursively(false);
				hRulesScrollList.gameObject.SetActiveRecursively(true);
				break;
			case eHelpScreen.HELP_EQUIPMENTS:
				Globals.gtxtRresources.TryGetValue("help_header3",out  txtValue);
				hHelpScreenHeaderText.GetComponent<SpriteText>().Text  = string.Empty+ txtValue;
				hControlScrollList.gameObject.SetActiveRecursively(false);
				hRulesScrollList.gameObject.SetActiveRecursively(false);
				hEquipmentScrollList.gameObject.SetActiveRecursively(true);
				break;
		}
	}
	#endregion
	#region LevelSelection_popup_right
	/// <summary>
	/// The right-hand popup needs no setup beyond starting hidden.
	/// </summary>
	void InitLevelselectionpopup_right()
	{
		hLevelSelcetion_popup_right.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Writes rankArray[0..3] into the AC_1_rank text of the first four rows of amo_list1. The list
	/// must already hold at least four rows, as AddTimeAttckObjetive adds, and rankArray needs at
	/// least four entries.
	/// </summary>
	void updateRankOnSurvivalMode()
	{
		UIScrollList mAdditionalList = hLevelSelcetion_popup_right.FindChild("amo_list1").GetComponent<UIScrollList>();
		for(int j=0; j<4 ; j++)
		{
			IUIListObject obj = mAdditionalList.GetItem(j);
			obj.gameObject.transform.FindChild("AC_1_rank").GetComponent<SpriteText>().Text = rankArray[j];
		}
	}
	/// <summary>
	/// Rebuilds amo_list1 as four time-attack rows. Each row's name comes from the objective text
	/// key for iIndex, its points field is blank, and its rank field holds one of four statistics.
	/// </summary>
	void AddTimeAttckObjetive(int iIndex)
	{
		
		UIScrollList mAdditionalList = hLevelSelcetion_popup_right.FindChild("amo_list1").GetComponent<UIScrollList>();
		mAdditionalList.ClearList(true);
		Transform child = hLevelSelcetion_popup_right.FindChild("levelselection_bg_right");
		// The objective and coin headers and the gold-bar text are blanked, and only the headshots
		// text is filled in time-attack mode.
		child.FindChild("amo_header_name").GetComponent<SpriteText>().Text = string.Empty;
		string txtValue = string.Empty;
		Globals.gtxtRresources.TryGetValue("rank_txt",out txtValue);
		child.FindChild("coins_header_txt").GetComponent<SpriteText>().Text = string.Empty;
		Globals.gtxtRresources.TryGetValue("take_headshots_text",out txtValue);
		child.FindChild("headshots_text").GetComponent<SpriteText>().Text = txtValue;
		child.FindChild("gold_bar_text").GetComponent<SpriteText>().Text = string.Empty;
		Debug.Log("string = "+txtValue);
		int iFantasyNo = obj_playerData.GetFantasyNo();
		string[] tmpTxt = new string[4];
		// The statistics come from the mission in obj_playerData.GetMissionNo(), while the text
		// keys below use iIndex.
		float fTime = obj_playerData.m_FantasyData[obj_playerData.GetFantasyNo()].m_MissionData[obj_playerData.GetMissionNo()].GetBestTimeToCompleteMissionInSecs();
		// The best time is shown as minutes, a dot and two-digit seconds; for example 125.7
		// seconds gives 2 and 5, shown as "2.05".
		tmpTxt[0] = string.Empty+((int)(fTime/60))+"."+((int)(fTime%60)).ToString("00");
		tmpTxt[1] = string.Empty+obj_playerData.m_FantasyData[obj_playerData.GetFantasyNo() ].m_MissionData[obj_playerData.GetMissionNo() ].GetNoOfEnemyKilled();
		tmpTxt[2] = string.Empty+obj_playerData.m_FantasyData[obj_playerData.GetFantasyNo() ].m_MissionData[obj_playerData.GetMissionNo() ].GetMaxHeadShotInRow();
		tmpTxt[3] = string.Empty+obj_playerData.m_FantasyData[obj_playerData.GetFantasyNo() ].m_MissionData[obj_playerData.GetMissionNo() ].GetTotalBulletsFired();
		string txtKey;
		for(int i=0; i<4 ; i++)
		{
			// Each row is a fresh TimeAttack_container instance, and its children are filled in by
			// name; a child whose name matches no case is left as the prefab has it.
			GameObject goAdditonObj2= (GameObject)Object.Instantiate(Utility.LoadResource(Menubg+"TimeAttack_container",LoadAssetBundles.abMenuPrefabs));
			
			int iChildCount = goAdditonObj2.transform.GetChildCount();
			for (int j = 0; j < iChildCount ; j++)
			{
				string name1 = goAdditonObj2.transform.GetChild(j).name;
				GameObject goContent1 = goAdditonObj2.transform.GetChild(j).gameObject;
				switch( name1)
				{
					case   "AC_1_name":
						// An example of the key: fantasy 0, iIndex 2 and row 0 give
						// "FANTASY_1_MISSION_3_OBJECTIVE1".
						Globals.gtxtRresources.TryGetValue("FANTASY_"+(iFantasyNo+1)+"_MISSION_"+(iIndex+1)+"_OBJECTIVE"+(i+1),out  txtKey);
						goContent1.GetComponent<SpriteText>().Text  = txtKey;
						break;
					case   "AC_1_pt":
						goContent1.GetComponent<SpriteText>().Text  = string.Empty;
						break;
					case   "AC_1_rank":
						goContent1.GetComponent<SpriteText>().Text  = tmpTxt[i];
						break;
				}
			}
			mAdditionalList.AddItem(goAdditonObj2);
		}
		
	}
	/// <summary>
	/// Rebuilds amo_list1 as six objective rows for mission iIndex of the current fantasy, each
	/// showing the objective text, its coin bonus and an achieved marker.
	/// </summary>
	void AddAddtionalObjetive(int iIndex)
	{
		
		UIScrollList mAdditionalList = hLevelSelcetion_popup_right.FindChild("amo_list1").GetComponent<UIScrollList>();
		mAdditionalList.ClearList(true);
		Transform child = hLevelSelcetion_popup_right.FindChild("levelselection_bg_right");
		string txtValue = string.Empty;
		Globals.gtxtRresources.TryGetValue("amo_header_name",out txtValue);
		child.FindChild("amo_header_name").GetComponent<SpriteText>().Text = txtValue;
		Globals.gtxtRresources.TryGetValue("coins_header_txt",out txtValue);
		child.FindChild("coins_header_txt").GetComponent<SpriteText>().Text = txtValue;
		int iFantasyNo = obj_playerData.GetFantasyNo();
		// When m_MissionObjectives is not null, it needs at least six entries, because rows 0 to 5
		// index it directly.
		Objectives[] mObjectves = obj_playerData.m_FantasyData[obj_playerData.GetFantasyNo()].m_MissionData[iIndex].m_MissionObjectives;
		string txtKey;
		// While IsAllObjectivesCompleted() returns 0, the gold-bar line reads the heading, the
		// mission's gold-bar bonus and "gold_bars_text_2", separated by spaces; otherwise both
		// extra lines are blank.
		if(obj_playerData.m_FantasyData[obj_playerData.GetFantasyNo()].m_MissionData[iIndex].IsAllObjectivesCompleted()==0)
		{
			Globals.gtxtRresources.TryGetValue("mission_select_objective_heading",out txtValue);
			string txtValue2 = string.Empty;
			Globals.gtxtRresources.TryGetValue("gold_bars_text_2",out txtValue2);
			FantasyData mFant = obj_playerData.m_FantasyData[obj_playerData.GetFantasyNo()];
			txtValue = txtValue+" "+mFant.m_MissionData[iIndex].GetGoldBarBonus()+" "+txtValue2;
			child.FindChild("gold_bar_text").GetComponent<SpriteText>().Text = txtValue;
			child.FindChild("headshots_text").GetComponent<SpriteText>().Text = string.Empty;
			
		}
		else
		{
			child.FindChild("gold_bar_text").GetComponent<SpriteText>().Text = string.Empty;
			child.FindChild("headshots_text").GetComponent<SpriteText>().Text = string.Empty;
		}
		for(int i=0; i<6 ; i++)
		{
			GameObject goAdditonObj1= (GameObject)Object.Instantiate(Utility.LoadResource(Menubg+"amo_container_1",LoadAssetBundles.abMenuPrefabs));
		
			int iChildCount = goAdditonObj1.transform.GetChildCount();
			for (int j = 0; j < iChildCount ; j++)
			{
				string name1 = goAdditonObj1.transform.GetChild(j).name;
				GameObject goContent1 = goAdditonObj1.transform.GetChild(j).gameObject;
				switch( name1)
				{
					case   "AC_1_name":
						Globals.gtxtRresources.TryGetValue("FANTASY_"+(iFantasyNo+1)+"_MISSION_"+(iIndex+1)+"_OBJECTIVE"+(i+1),out  txtKey);
						goContent1.GetComponent<SpriteText>().Text  = string.Empty+txtKey;
						break;
					case   "AC_1_pt":
						// When there are no objectives, the points text and radio button keep
						// their prefab values.
						if(mObjectves!=null)
						{
							goContent1.GetComponent<SpriteText>().Text  = mObjectves[i].CoinBonus.ToString();
						}
						break;
					case  "AC_bg_F":
						UIRadioBtn mRadioButton  = goContent1.GetComponent<UIRadioBtn>();
						// Each row gets its own radio group, so setting one row's marker does not
						// clear the others.
						mRadioButton.radioGroup = i;
						if(mObjectves!=null)
						{
							// Any nonzero isAchieved counts as achieved.
							if(mObjectves[i].isAchieved == 0)
							{
								mRadioButton.Value = false;
							}
							else
							{
								mRadioButton.Value = true;
							}
						}
						break;
				}
			
			}
			mAdditionalList.AddItem(goAdditonObj1);
		}
		
	}
	
	
	/// <summary>
	/// Only shows the popup; unlike the full screens, it leaves CurrentPopUp alone.
	/// </summary>
	void ShowLevelselection_popup_right()
	{
		sm.PlaySound(eSound.PopUpDisplay);
		hLevelSelcetion_popup_right.gameObject.SetActiveRecursively(true);
	}
	void HideLevelselection_popup_right()
	{
		hLevelSelcetion_popup_right.gameObject.SetActiveRecursively(false);
	}
	#endregion
	#region LevelSelcetionScreen
	/// <summary>
	/// Sets up the right popup and both left tabs, and then hides the whole level-selection screen.
	/// </summary>
	void InitLevelSelcetionScreen()
	{
		InitLevelselectionpopup_right();
		InitLevelSelcetion_popup_left();
		hLevelSelcetionScreenName.gameObject.SetActiveRecursively(false);
	}
	void InitLevelSelcetion_popup_left()
	{
		InitLevelSelcetion_popup_left_tab1();
		InitLevelSelcetion_popup_left_tab2();
	}
	
	/// <summary>
	/// Arcade mode opens the time-attack tab and every other mode opens the story tab. In each case
	/// the tab is shown, then updated, then its onTapFantancy handler runs.
	/// </summary>
	void ShowLevelSelcetion_popup_left()
	{
		sm.PlaySound(eSound.PopUpDisplay);
		int tempCount = hlevelselction_popup_left.transform.GetChildCount();
		if(Globals.eGameMode == GameMode.ARCADE_MODE)
		{
			ShowLevelSelcetion_popup_left_tab2();
			UpdateLevelSection_popup_left_tab2();
			onTapFantancy2();
		}
		else
		{
			ShowLevelSelcetion_popup_left_tab1();
			UpdateLevelSection_popup_left_tab1();
			onTapFantancy1();
		}
	}
	/// <summary>
	/// currentlyDisplayLevelIndex is taken from Globals.gCurrentLevelNo before the left popup
	/// opens, because the tab 1 update scrolls to that index.
	/// </summary>
	void ShowLevelSelcetionPopUp()
	{
		HideCurrentScreen();
		hLevelSelcetionScreenName.gameObject.SetActiveRecursively(true);
		CurrentPopUp = "LevelSelcetionscreen";
		currentlyDisplayLevelIndex = Globals.gCurrentLevelNo;
		ShowLevelSelcetion_popup_left();
		ShowHidebottomBar(true);
		SetGlobleButtons();
	}
	void HideLevelSelcetionScreen()
	{
		hLevelSelcetionScreenName.gameObject.SetActiveRecursively(false);
		CurrentPopUp = null;
	}
	// tab 1: the story missions, one on show at a time, with the arrows to the others
	void InitLevelSelcetion_popup_left_tab1()
	{
		m_pLeftBtn = Utility.FindTransform(hlevelselction_popup_left, "left_bt", false).GetComponent<UIButton>();
		m_pRightBtn = Utility.FindTransform(hlevelselction_popup_left, "right_bt", false).GetComponent<UIButton>();
		// sceneItems are the rows already placed in the scroll list; one level_medal transform is
		// cached per row, and tLevelMedals is indexed by mission number.
		GameObject[] levels = hLevelselection_tab1.GetComponentInChildren<UIScrollList>().sceneItems;
		tLevelMedals = new Transform[levels.Length];
		for(int i = 0; i < levels.Length; i++)
		{
			tLevelMedals[i] = Utility.FindTransform(levels[i].transform, "level_medal", false);
		}
		hLevelselection_tab1.gameObject.SetActiveRecursively(false);
	}
	void ShowLevelSelcetion_popup_left_tab1()
	{
		Currentleveltab = "Fantacy1";
		hLevelselection_tab1.gameObject.SetActiveRecursively(true);
		// Showing tab 1 always re-enables both arrows.
		m_pLeftBtn.controlIsEnabled = true;
		m_pRightBtn.controlIsEnabled = true;
	}
	void HideLevelSelcetion_popup_left_tab1()
	{
		hLevelselection_tab1.gameObject.SetActiveRecursively(false);
	}
	// each mission shows its best grade's medal, or its lock; the list scrolls to the mission on show
	void UpdateLevelSection_popup_left_tab1()
	{
		// Story missions are read from fantasy 0, and missions must have at least as many entries
		// as tLevelMedals.
		MissionData[] missions = obj_playerData.m_FantasyData[0].m_MissionData;
		for(int i = 0; i < tLevelMedals.Length; i++)
		{
			string medal = string.Empty;
			// The medal string is looked up under the grade's enum name.
			Globals.gtxtRresources.TryGetValue(missions[i].GetGradeEarned().ToString(), out medal);
			tLevelMedals[i].GetComponent<SpriteText>().Text = missions[i].GetGradeEarned() == eGrades.NONE ? string.Empty : medal;
			// The lock is shown when i >= gLevelsUnlocked; for example, with 3 levels unlocked,
			// missions 0 to 2 are open and 3 onward are locked.
			Utility.FindTransform(tLevelMedals[i].parent, "level_lock", false).gameObject.SetActiveRecursively(i > (Globals.gLevelsUnlocked - 1));
		}
		// ScrollToItem is given 0 as its second argument, so the list scrolls straight to the
		// mission on show.
		hLevelselection_tab1.GetComponentInChildren<UIScrollList>().ScrollToItem(currentlyDisplayLevelIndex, 0.0f);
	}
	// tab 2: the time attack
	void InitLevelSelcetion_popup_left_tab2()
	{
		// The time-attack tab is only hidden at init; its rows are set up when it is shown.
		hLevelselection_tab2.gameObject.SetActiveRecursively(false);
	}
	void ShowLevelSelcetion_popup_left_tab2()
	{
		// Currentleveltab records which tab is open: "Fantacy1" for the story tab and "Fantacy2"
		// for the time-attack tab.
		Currentleveltab = "Fantacy2";
		hLevelselection_tab2.gameObject.SetActiveRecursively(true);
	}
	void HideLevelSelcetion_popup_left_tab2()
	{
		hLevelselection_tab2.gameObject.SetActiveRecursively(false);
	}
	void UpdateLevelSection_popup_left_tab2()
	{
		UIScrollList timeAttackList = hLevelselection_tab2.GetComponentInChildren<UIScrollList>();
		// The first time-attack row is always selected and scrolled into view, so the list needs
		// at least one scene item.
		timeAttackList.sceneItems[0].GetComponentInChildren<UIRadioBtn>().Value = true;
		timeAttackList.ScrollToItem(0, 0.0f);
	}
	// the arrows: the mission before or after the one on show
	void onTapLevelLeft()
	{
		ShowLevel(currentlyDisplayLevelIndex - 1);
	}
	void onTapLevelRight()
	{
		ShowLevel(currentlyDisplayLevelIndex + 1);
	}
	/// <summary>
	/// Every tap plays the click and refreshes the list and the objectives, even when the clamp
	/// leaves the index unchanged.
	/// </summary>
	void ShowLevel(int index)
	{
		sm.PlaySound(eSound.ButtonClick);
		// The index is clamped to valid missions; with gTotalLevels 10, -1 becomes 0 and 10
		// becomes 9.
		currentlyDisplayLevelIndex = Mathf.Clamp(index, 0, Globals.gTotalLevels - 1);
		// Writing the index back to the global means the screen reopens on the same mission.
		Globals.gCurrentLevelNo = currentlyDisplayLevelIndex;
		UpdateLevelSection_popup_left_tab1();
		// InitObjective runs after the list update, and gets the clamped index.
		InitObjective(currentlyDisplayLevelIndex);
	}
	// the mission chosen becomes the one to play
	void SetLevelParameter()
	{
		// Arcade mode always plays fantasy 1, mission 0; otherwise fantasy 0 is used with the
		// mission on show, which matches the fantasy tab 1 reads its grades from.
		if(Globals.eGameMode == GameMode.ARCADE_MODE)
		{
			obj_playerData.SetFantasyNo(1);
			obj_playerData.SetMissionNo(0);
		}
		else
		{
			obj_playerData.SetFantasyNo(0);
			obj_playerData.SetMissionNo(currentlyDisplayLevelIndex);
		}
	}
	#endregion
}
