/*
 * Handles the menu's button taps and pop-ups: each tap handler plays a click sound, moves between
 * screens and sets the globals that decide which scene loads next. Screen flow is driven by the
 * shared string CurrentPopUp, which HideCurrentScreen and SetGlobleButtons switch on, so callers
 * hide the old screen first and then set the new name. The store entry point picks tabs by child
 * name from a numeric index. A shared notification pop-up is rebuilt on each show from a fixed
 * order of its child buttons, and its Yes, No and OK handlers branch on the passed index or on
 * CurrentPopUp.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


public partial class MenuController : MonoBehaviour 
{
	/// <summary>
	/// Advances from the screen named by CurrentPopUp. From level selection it goes to the equip
	/// screen. From the equip screen it starts loading the chosen mission. Other screens either
	/// only hide or do nothing.
	/// </summary>
	void onTapNext ()
	{
		sm.PlaySound(eSound.ButtonClick);
		switch(CurrentPopUp){
		case "StorePopUp":
			HideCurrentScreen();
			break;
		case "MainMenu":
			break;
		// Example for normal mode: with gLevelsUnlocked = 3 the last open index is 2, so index 3
		// returns early and index 2 goes on. Arcade mode skips the lock check entirely.
		case "LevelSelcetionscreen":
			if(Globals.eGameMode == GameMode.NORMAL_MODE)
			{
				if(currentlyDisplayLevelIndex > (Globals.gLevelsUnlocked - 1))
				{
					Globals.DEBUG_LOG("level is lock so return*****************************");
					return;
				}
				Globals.DEBUG_LOG("currentlyDisplayLevelIndex : "+currentlyDisplayLevelIndex+" unlock level "+((Globals.gLevelsUnlocked - 1)));
			}
			SetLevelParameter();
			// In the tutorial this moves the dialog to step 3 and swaps tutorial screen 2 for
			// screen 3.
			if(obj_playerData.m_TutorialModeActive){
				m_TutorialZoomScale = 0;
				m_CurrentTutorialDialog = 3;
				hTutorialScreen2.gameObject.SetActiveRecursively(false);
				hTutorialScreen3.gameObject.SetActiveRecursively(true);
			}
			Globals.DEBUG_LOG ("LOADING>> GAME");
			
			Weapon obj_weapon1 = Weapon.Instance;
			// Refills each equipped weapon to its maximum bullet count; a slot holding
			// eWeapons.NONE is skipped, since NONE is not cast into an index of m_Weapons.
			if(obj_playerData.GetPrimaryWeapon() != eWeapons.NONE)
			{
				int iPribul = obj_weapon1.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()].GetMaxBulletsAvailiable();
				obj_weapon1.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()].SetTotalBulletsAvailable(iPribul);
				Globals.DEBUG_LOG(" initial Pri Bullets "+iPribul+"Name "+obj_weapon1.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()].GetWeaponName()); }
			if(obj_playerData.GetSecondaryWeapon() != eWeapons.NONE)
			{
				int iSecbul = obj_weapon1.m_Weapons[(int)obj_playerData.GetSecondaryWeapon()].GetMaxBulletsAvailiable();
				obj_weapon1.m_Weapons[(int)obj_playerData.GetSecondaryWeapon()].SetTotalBulletsAvailable(iSecbul);
				Globals.DEBUG_LOG ("  initial sec Bullets "+iSecbul+"Name "+obj_weapon1.m_Weapons[(int)obj_playerData.GetSecondaryWeapon()].GetWeaponName()); 
			}
			
			HideCurrentScreen();
			ShowtEquipScreen();
			
			// An empty last checkpoint means the mission chosen next starts from its beginning
			// rather than resuming.
			obj_playerData.SetLastCheckPoint(string.Empty);
			
			//Gift manager ads
			if(Globals.gPlayheaven)
			{
				Globals.DEBUG_LOG ("Here in mission eqippeed screen ads display!.");
				PlayHavenManager.instance.ContentRequest("mission_equip");
			}
			
			break;
		case "Equipscreen":
			// Both slots empty blocks the start and shows an OK pop-up; the index 99 is stored on
			// the OK button.
			if(obj_playerData.GetPrimaryWeapon() == eWeapons.NONE && obj_playerData.GetSecondaryWeapon() == eWeapons.NONE)
			{
				string aMsg;
				Globals.gtxtRresources.TryGetValue("no_weapon_selected_msg",out aMsg);
				ShowNotificationPopup(NotifyPopUp.NOTIFY_OK,aMsg,string.Empty,null,99);
			}
			else
			{
				// This deactivates the controller's own object, but the rest of this call still
				// runs.
				gameObject.SetActiveRecursively(false);
				HideCurrentScreen();
				ShowLoading();
				// Arcade missions take their scene name from TimeTrialLevelNames. Normal missions
				// consult the storyboard data of the same mission number. The storyboard scene is
				// chosen only when both flags equal 1; any other value falls back to LevelNames.
				if(Globals.eGameMode == GameMode.ARCADE_MODE){
					Globals.DEBUG_LOG("PlayerData.Instance.GetMissionNo() : "+PlayerData.Instance.GetMissionNo()+" fantasy number "+PlayerData.Instance.GetFantasyNo());
					Globals.gNextLeveltoLoad = Globals.TimeTrialLevelNames[PlayerData.Instance.GetMissionNo()];
				}else{
					int bIsStoryBoardEnable = obj_sbd.m_storyboardLevelData[obj_playerData.GetMissionNo()].GetStoryBoardEnable();
					Globals.DEBUG_LOG("!!!!!!!!!!!!!!!!!!!!!!!bIsStoryBoardEnable::"+bIsStoryBoardEnable);	
					int iShowOnStart = obj_sbd.m_storyboardLevelData[obj_playerData.GetMissionNo()].GetShowOnStart();
					Globals.DEBUG_LOG("!!!!!!!!!!!!!!!!!!!!!!!iShowOnStart::"+iShowOnStart);	
					if(bIsStoryBoardEnable == 1)
					{
						Globals.DEBUG_LOG("QQQQQQQQQQQQQQQQQQQQQCURRENTLY RSTORY BOARD START::"+obj_playerData.GetMissionNo());
						// The resume point is read and logged only; it does not affect which scene
						// is chosen.
						string iResumepoint = obj_sbd.m_storyboardLevelData[obj_playerData.GetMissionNo()].GetResumepointInLevel(0);
						Globals.DEBUG_LOG("QQQQQQQQQQQQQQQQQQQQQCURRENTLY RSTORY BOARD START::"+iResumepoint);	
						if(bIsStoryBoardEnable == 1 && iShowOnStart == 1)
						{
							Globals.gNextLeveltoLoad = "StoryBoard";
							Globals.isStoryBoardEnable = true;
						}
						else
						{
							Globals.gNextLeveltoLoad = Globals.LevelNames[PlayerData.Instance.GetMissionNo()];
						}
					}
					else
					{
						Globals.gNextLeveltoLoad = Globals.LevelNames[PlayerData.Instance.GetMissionNo()];
					}
				}
			
				// Mission numbers are zero-based, so mission 0 is reported as "Mission 1" to both
				// analytics sinks.
				Hashtable ht = new Hashtable();
				ht.Add("Start","Mission "+(PlayerData.Instance.GetMissionNo()+1));				
				ClariticsManager.Instance.NotifyCustomEvent(ClariticsManager.Instance.SessionId, 10,10001, ht);
				
				if(Globals.gFlurry)
				{
					//Analytic
					Dictionary<string, string> missionparams = new Dictionary<string, string>();
					missionparams.Add("Start","Mission "+(PlayerData.Instance.GetMissionNo()+1));
					FlurryAndroid.logEvent("Mission",missionparams);
				}
				
				// Only the "Loading" scene is loaded here; the real target is left in
				// Globals.gNextLeveltoLoad. The bullet refill below still runs after this call.
				Application.LoadLevel ("Loading");
				
				Weapon obj_weapon2 = Weapon.Instance;
				if(obj_playerData.GetPrimaryWeapon() != eWeapons.NONE)
				{
					int iPribul = obj_weapon2.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()].GetMaxBulletsAvailiable();
					obj_weapon2.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()].SetTotalBulletsAvailable(iPribul);
					Globals.DEBUG_LOG(" initial Pri Bullets "+iPribul+"Name "+obj_weapon2.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()].GetWeaponName()); }
				if(obj_playerData.GetSecondaryWeapon() != eWeapons.NONE)
				{
					int iSecbul = obj_weapon2.m_Weapons[(int)obj_playerData.GetSecondaryWeapon()].GetMaxBulletsAvailiable();
					obj_weapon2.m_Weapons[(int)obj_playerData.GetSecondaryWeapon()].SetTotalBulletsAvailable(iSecbul);
					Globals.DEBUG_LOG ("  initial sec Bullets "+iSecbul+"Name "+obj_weapon2.m_Weapons[(int)obj_playerData.GetSecondaryWeapon()].GetWeaponName()); 
				}
			}
			break;
		default:
			break;
		}
	}


	/// <summary>
	/// Continues the saved mission: the next scene, mission number and fantasy number all come from
	/// the to-be-continued values. The loading overlay and its fade coroutine start before the
	/// Loading scene is requested.
	/// </summary>
	void ContininueBtnPress()
	{
		sm.PlaySound(eSound.ButtonClick);
		Globals.gNextLeveltoLoad = Globals.LevelNames[obj_playerData.GetToBeContinueMissionNo()];
		obj_playerData.SetMissionNo(obj_playerData.GetToBeContinueMissionNo());
		obj_playerData.SetFantasyNo(obj_playerData.GetToBeContinueFantasyNo());
		ShowLoading();
		StartCoroutine("LoadingScreen",0);
		Application.LoadLevel ("Loading");
	}
	/// <summary>
	/// With the ad flag off this only plays the click sound. With it on and no network, a localized
	/// OK pop-up is shown instead of the cross-promotion widget.
	/// </summary>
	void GMGBtnPress()
	{
		sm.PlaySound(eSound.ButtonClick);
		if(Globals.gPlayheaven)
		{
			if(Application.internetReachability == NetworkReachability.NotReachable)
			{
				string aMsg;
				Globals.gtxtRresources.TryGetValue("internet_connection_msg",out aMsg);
				ShowNotificationPopup(NotifyPopUp.NOTIFY_OK,aMsg);
			}
			else
			{
				PlayHavenManager.instance.ShowCrossPromotionWidget();
			}
		}
		
	}

	/// <summary>
	/// Opens the store page in the external browser; the return is the method's last statement.
	/// </summary>
	void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.TotalRecall");
		Globals.DEBUG_LOG("rate us android url not present.!");
		return;
	}
	
	
	/// <summary>
	/// Enters normal mode and opens level selection. In the tutorial the level list comes from
	/// tutorial screen 2 and the dialog moves to step 2; otherwise it comes from the first
	/// selection tab.
	/// </summary>
	void  PlayBtnPress ()
	{
		Globals.eGameMode = GameMode.NORMAL_MODE;
		HideCurrentScreen();
		sm.PlaySound(eSound.ButtonClick);
		ShowLevelSelcetionPopUp();
		
		if(obj_playerData.m_TutorialModeActive){
			m_CurrentTutorialDialog = 2;
			m_TutorialZoomScale = 0f;
			hTutorialScreen2.gameObject.SetActiveRecursively(true);
			hTutorialScreen1.gameObject.SetActiveRecursively(false);
			hLevelListContainer = hTutorialScreen2.GetComponentInChildren<UIScrollList>();
		}else{
			hLevelListContainer = hLevelselection_tab1.GetComponentInChildren<UIScrollList>();
		}
		// Globals.gCurrentLevelNo becomes the displayed index and is also used to index
		// sceneItems, so it must be below the list's item count.
		GameObject[] obj_Array = hLevelListContainer.sceneItems;
		currentlyDisplayLevelIndex = Globals.gCurrentLevelNo;
		UIStateToggleBtn[] objUIStateToggleBtn = obj_Array[Globals.gCurrentLevelNo].GetComponentsInChildren<UIStateToggleBtn>(true);
		if(Globals.gPlayheaven)
		{
			Globals.DEBUG_LOG ("Here in mession select screen ads display!.");
			PlayHavenManager.instance.ContentRequest("mission_select");
		}
	}
	
	
	/// <summary>
	/// Enters arcade mode: rank labels are reset first, and the left and right arrows are disabled,
	/// so the arcade list is browsed only through its own scroll list.
	/// </summary>
	public void PlayBtnTimeTrailPress ()
	{
		Globals.eGameMode = GameMode.ARCADE_MODE;
		LoadArcadeModeLeaderBoards();
		Globals.DEBUG_LOG("PlayBtnTimeTrailPress");
		HideCurrentScreen();
		sm.PlaySound(eSound.ButtonClick);
		ShowLevelSelcetionPopUp();
		m_pLeftBtn.controlIsEnabled = false;
		m_pRightBtn.controlIsEnabled = false;
		
		hLevelListContainer = hLevelselection_tab2.GetComponentInChildren<UIScrollList>();
		GameObject[] obj_Array = hLevelListContainer.sceneItems;
		// The one-element array is replaced by the lookup below. The loop switches on only the
		// first radio button found under the current mission's list item, so that item must hold
		// at least one.
		UIRadioBtn[] objUIRadioBtn = new UIRadioBtn[1];
		objUIRadioBtn = obj_Array[obj_playerData.GetMissionNo()].GetComponentsInChildren<UIRadioBtn>(true);
		for(int i=0;i<(1);i++)
		{
		  	objUIRadioBtn[i].Value = true;
		}
		if(Globals.gPlayheaven)
		{
			Globals.DEBUG_LOG ("Here in Time Attack Mode selction screen ads display!.");
			PlayHavenManager.instance.ContentRequest("time_attack_mode");
		}
	}
	
	/// <summary>
	/// Hides the previous screen before CurrentPopUp is overwritten, because HideCurrentScreen
	/// picks what to hide from the old name.
	/// </summary>
	void  statusBtnPress ()
	{		
		sm.PlaySound(eSound.ButtonClick);
		HideCurrentScreen();
		CurrentPopUp = "StatisticsScreen";
		showStatisticsScreen();
	}

	/// <summary>
	/// Plays the click sound and opens a fixed external link in the browser.
	/// </summary>
	void onTapDvdLaunch()
	{
		sm.PlaySound(eSound.ButtonClick);
		Application.OpenURL("http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=146261&type=3&subid=0&u1=samplestudio&tmpid=1826&RD_PARM1=https%253A%252F%252Fitunes.apple.com%252Fus%252Fmovie%252Ftotal-recall-unrated-2012%252Fid559737629%253Fuo%253D4%2526partnerId%253D30");
	}

	/// <summary>
	/// Opens the store with a tab chosen by index: 2 is the bank; 3, 4 and 5 to 7 select weapons or
	/// item categories on the right-hand side. Indices 0 and 1 keep whatever ShowStorePopUp shows.
	/// Any index other than 2 also shows the loading overlay.
	/// </summary>
	void  storeBtnPress (int index)
	{
		
		if(Globals.gTapJoy)
		{
			TapjoyPlugin.GetTapPoints();
		}
		if(Globals.gPlayPhone)
		{
			CPlayphone.GetShopPackInformation();
		}
		
		// Remembers the screen the store was opened from before ShowStorePopUp runs.
		PreviosPopUp = CurrentPopUp;
		sm.PlaySound(eSound.ButtonClick);
		if(index!=2)
		{
			ShowLoading();
			StartCoroutine("LoadingScreen",0);
			// Convert.ToBoolean gives false only for 0, so index 1 and 3 to 7 all mark the store
			// as opened from mission equip.
			bIscomefromMissionEqup = Convert.ToBoolean(index);
		}
		
		ShowStorePopUp();
		if(index == 2)
		{
			// Tabs are matched by exact child name; every child with that name is switched on, and
			// none is if the name is absent. The category handler is called afterwards to fill the
			// panel.
			int canvaschildCount = this.hStorePopUpLeftName.transform.GetChildCount();
			for(int i=0;i<=(canvaschildCount-1);i++)
			{
				if(this.hStorePopUpLeftName.transform.GetChild(i).name.Equals("bank_bt"))
				{
					this.hStorePopUpLeftName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
					
			}
			onTapStorebank();
		}
		if(index == 3)
		{
			int canvaschildCount = this.hStorePopUpLeftName.transform.GetChildCount();
			for(int i=0;i<=(canvaschildCount-1);i++)
			{
				if(this.hStorePopUpLeftName.transform.GetChild(i).name.Equals("weapons_bt"))
				{
					this.hStorePopUpLeftName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
					
			} 
			
			canvaschildCount = this.hStorePopUpRightName.transform.GetChildCount();
			for(int i=0;i<=(canvaschildCount-1);i++)
			{
				if(this.hStorePopUpRightName.transform.GetChild(i).name.Equals("store_cat_bt2"))
				{
					this.hStorePopUpRightName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
					
			} 
			CreateStorecat2();
		}
		if(index == 4)
		{
			int canvaschildCount = this.hStorePopUpLeftName.transform.GetChildCount();
			for(int i=0;i<=(canvaschildCount-1);i++)
			{
				if(this.hStorePopUpLeftName.transform.GetChild(i).name.Equals("weapons_bt"))
				{
					this.hStorePopUpLeftName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
			}		
			
			canvaschildCount = this.hStorePopUpRightName.transform.GetChildCount();
			for(int i=0;i<=(canvaschildCount-1);i++)
			{
				if(this.hStorePopUpRightName.transform.GetChild(i).name.Equals("store_cat_bt3"))
				{
					this.hStorePopUpRightName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
					
			} 
			onTapStorecat3();
		}
		if(index == 5)
		{
			int canvaschildCount = this.hStorePopUpLeftName.transform.GetChildCount();
			for(int i=0;i<=(canvaschildCount-1);i++)
			{
				if(this.hStorePopUpLeftName.transform.GetChild(i).name.Equals("item_bt"))
				{
					this.hStorePopUpLeftName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
			}		
			canvaschildCount = this.hStorePopUpRightName.transform.GetChildCount();
			for(int i=0;i<=(canvaschildCount-1);i++)
			{
				if(this.hStorePopUpRightName.transform.GetChild(i).name.Equals("store_cat_bt3"))
				{
					this.hStorePopUpRightName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
					
			} 
			// For the item categories the item tab handler runs before the category handler, so
			// the category content is built inside the item tab.
			onTapStoreitem();
			onTapStorecat3();
		}
		if(index == 6)
		{
			int canvaschildCount = this.hStorePopUpLeftName.transform.GetChildCount();
			for(int i=0;i<=(canvaschildCount-1);i++)
			{
				if(this.hStorePopUpLeftName.transform.GetChild(i).name.Equals("item_bt"))
				{
					this.hStorePopUpLeftName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
			}		
			
			canvaschildCount = this.hStorePopUpRightName.transform.GetChildCount();
			for(int i=0;i<=(canvaschildCount-1);i++)
			{
				if(this.hStorePopUpRightName.transform.GetChild(i).name.Equals("store_cat_bt4"))
				{
					this.hStorePopUpRightName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
					
			} 
			onTapStoreitem();
			onTapStorecat4();
		}
		if(index == 7)
		{
			int canvaschildCount = this.hStorePopUpLeftName.transform.GetChildCount();
			for(int i=0;i<=(canvaschildCount-1);i++)
			{
				if(this.hStorePopUpLeftName.transform.GetChild(i).name.Equals("item_bt"))
				{
					this.hStorePopUpLeftName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
			}		
			
			canvaschildCount = this.hStorePopUpRightName.transform.GetChildCount();
			for(int i=0;i<=(canvaschildCount-1);i++)
			{
				if(this.hStorePopUpRightName.transform.GetChild(i).name.Equals("store_cat_bt2"))
				{
					this.hStorePopUpRightName.transform.GetChild(i).gameObject.GetComponent<UIRadioBtn>().Value = true;
				}
					
			} 
			onTapStoreitem();
			CreateStorecat2();
		}
		
		//Gift manager ads
		if(index == 0 && Globals.gPlayheaven)
		{
			Globals.DEBUG_LOG("Here in store open ads display!.");
			PlayHavenManager.instance.ContentRequest("store_open");
		}
		
		
		// In the tutorial the store is forced to step 4: weapons are sorted, the first right-hand
		// tab is switched on, and a single container for weapon 0 is built into tutorial screen
		// 4's cleared scroll list.
		if(obj_playerData.m_TutorialModeActive){
			hTutorialScreen3.gameObject.SetActiveRecursively(false);
			hTutorialScreen4.gameObject.SetActiveRecursively(true);
			m_CurrentTutorialDialog = 4;
			m_TutorialZoomScale = 0;
			sortByStoreWeapons(1,string.Empty);
			current_weaponIndex = 0;
			this.hStorePopUpRightName.transform.GetChild(0).gameObject.GetComponent<UIRadioBtn>().Value = true;//Primary Active
			WeaponData obj_WeaponData = obj_weapon.m_Weapons[0];
			Globals.DEBUG_LOG("wd::"+obj_WeaponData.GetWeaponName());
			UIScrollList objUIScrollList = hTutorialScreen4.GetComponentInChildren<UIScrollList>();
			objUIScrollList.ClearList(true);
			Globals.DEBUG_LOG("tutScrollList :"+objUIScrollList.name);
			CreateContiner(0, objUIScrollList,obj_WeaponData,true);
		}
	}
	
	/// <summary>
	/// With the ad flag on and index 0, the store_open request is made twice, once inside
	/// storeBtnPress and once here.
	/// </summary>
	void storeBtnPressFromMainMenu (int index)
	{
		storeBtnPress(index);		
		//Gift manager ads
		if(Globals.gPlayheaven)
		{
			Globals.DEBUG_LOG ("Here in store open ads display!.");
			PlayHavenManager.instance.ContentRequest("store_open");
		}
	}
	
	void onTapAbout()
	{
		sm.PlaySound(eSound.ButtonClick);
		ShowInfoScreen();
	}
	
	
	/// <summary>
	/// CurrentPopUp is set before SetGlobleButtons so the help screen gets a visible Back button
	/// and no Next button.
	/// </summary>
	void onTapHelp()
	{
		HideCurrentScreen();
		sm.PlaySound(eSound.ButtonClick);
		CurrentPopUp = "HelpScreen";
		SetGlobleButtons();
		ShowHelpScreen();
	}
	
	void onTapGameCenter()
	{
		sm.PlaySound(eSound.ButtonClick);
		HideCurrentScreen();
		CurrentPopUp = "GameCenterScreen";
		ShowGameCenterScreen();
	}
	void onTapOpenFaint()
	{
		sm.PlaySound(eSound.ButtonClick);	
	}
	/// <summary>
	/// The link opens only when gIsfacebookAvailable is set; otherwise only the click sound plays.
	/// </summary>
	void onTapFacebook()
	{
		sm.PlaySound(eSound.ButtonClick);
		if(Globals.gIsfacebookAvailable){
			Application.OpenURL("https://www.facebook.com/samplestudio");
		}
		
	}
	
	void onTapSettings()
	{
		sm.PlaySound(eSound.ButtonClick);
		ShowSettingsScreen();
	}
	void onTapSettingstypetouch()
	{
		sm.PlaySound(eSound.ButtonClick);	
	}
	void onTapsettingswapleft()
	{
		sm.PlaySound(eSound.ButtonClick);	
	}
	void onTapsettingswapright()
	{
		sm.PlaySound(eSound.ButtonClick);	
	}
	void onTapsettingstypehigh()
	{
		sm.PlaySound(eSound.ButtonClick);	
	}
	
	void onTaplanguagebutton()
	{
		sm.PlaySound(eSound.ButtonClick);
		HideCurrentScreen();
		CurrentPopUp = "LanguagePopUp";
		ShowLanguageSelectionPop();
	}
	
	/// <summary>
	/// Flips auto-aim and restyles the button: OVER state, green and the "on" text when on; NORMAL
	/// state, red and the "off" text when off. A missing text key leaves val null, so the label
	/// shows only the colon.
	/// </summary>
	void onTapAutoAim()
	{
		string val = string.Empty;
		sm.PlaySound(eSound.ButtonClick);
		if(Globals.gIsAutoAimOn)
		{
			Globals.gIsAutoAimOn = false;
			btnAutoAim.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			spAutoAim.color = Color.red;
			Globals.gtxtRresources.TryGetValue("off_txt",out val);
			spAutoAim.Text = ":"+val;
		}
		else
		{
			Globals.gIsAutoAimOn = true;
			btnAutoAim.SetControlState(UIButton.CONTROL_STATE.OVER);
			spAutoAim.color = Color.green;
			Globals.gtxtRresources.TryGetValue("on_txt",out val);
			spAutoAim.Text = ":"+val;
		}
		
		// The new state is saved as 1 or 0 under "AutoAimOn", so it survives a restart.
		if(Globals.gIsAutoAimOn)
		{
			PlayerPrefs.SetInt("AutoAimOn",1);
		}
		else
		{
			PlayerPrefs.SetInt("AutoAimOn",0);
		}
		Globals.DEBUG_LOG("onTapAutoAim::"+Globals.gIsAutoAimOn);
	}

	/// <summary>
	/// Opens a yes/no pop-up with the default index 0. The reset itself happens in
	/// NotificationPopupYesClick, which checks that CurrentPopUp is still "Settingsscreen".
	/// </summary>
	void onTabResetData()
	{
		sm.PlaySound(eSound.ButtonClick);
		string aMsg;
		Globals.gtxtRresources.TryGetValue("reset_data_msg",out aMsg);
		ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO,aMsg);
	}
	
	void onTapsettingtypetilt()
	{
		sm.PlaySound(eSound.ButtonClick);	
	}
	
	void onTapsettingstypelow()
	{
		sm.PlaySound(eSound.ButtonClick);	
	}
	
	void onTapSettingClose()
	{
		onTapBack();
	}
	
	#region Loading
	void InitLoading()
	{
		hLoadingscreen.gameObject.SetActiveRecursively(false);
	}
	
	void ShowLoading()
	{
		hLoadingscreen.gameObject.SetActiveRecursively(true);
	}
	
	void HideLoading()
	{
		hLoadingscreen.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Shows the loading object, waits delay seconds, starts its fade-out if a FadeInOut child
	/// exists, waits delay seconds again and then hides it. Callers start it by name with a delay
	/// of 0.
	/// </summary>
	private IEnumerator LoadingScreen(float delay)
	{
		loading.SetActiveRecursively(true);
		yield return new WaitForSeconds(delay);
		FadeInOut FIO = loading.GetComponentInChildren<FadeInOut>();
		if(FIO != null)
		{
			FIO.FadeOut();
		}
		yield return new WaitForSeconds(delay);
		loading.SetActiveRecursively(false);
	}
	#endregion
	
	// the time attack's ranks start as "--", until a leaderboard gives them
	private void LoadArcadeModeLeaderBoards()
	{
		for(int i = 0; i < rankArray.Length; i++)
		{
			rankArray[i] = "--";
		}
		// Only the rank reset and a log of the local user's sign-in state happen here.
		Globals.DEBUG_LOG("LoadArcadeModeLeaderBoards : signed in " + Social.localUser.authenticated);
	}
	
	#region Menues Show and Hide Registery 
	/// <summary>
	/// Always hides the logo, bottom bar and HUD, then hides the screen named by CurrentPopUp. An
	/// unknown name gets only the common hides. CurrentPopUp itself is left unchanged.
	/// </summary>
	public void HideCurrentScreen()
	{
		ShowHidemainMenuLogo(false);
		ShowHidebottomBar(false);
		HideHud();
		switch(CurrentPopUp)
		{
			case "Loadingscreen":
				HideLoading();
				break;
			case "InfoScreen":
				HideInfoScreen();
				break;
			case "HelpScreen":
				HideHelpScreen();
				break;
			case "Settingsscreen":
				HideSettingsScreen();
				break;
			case "LevelSelcetionscreen":
				HideLevelSelcetionScreen();
				break;
			case "MainMenu":
				HideMainMenu();
				break;
			case "StorePopUp":
				HideStorePopUp();
				break;
			case "Equipscreen":
				HideEquipScreen();
				break;
			case "LanguagePopUp":
				HideLanguageSelectionPop();
				break;
			case "StatisticsScreen":
				hideStatisticsScreen();
				break;
			case "GameCenterScreen":
				HideGameCenterScreen();
				break;
			default:
				break;
		}
		
	}
	
	/// <summary>
	/// Sets the shared Next, Back and Start Mission buttons for CurrentPopUp. Start Mission is
	/// turned off first and only the equip screen turns it back on. Screens not listed, such as the
	/// language or game center screens, keep their Next and Back state.
	/// </summary>
	public void SetGlobleButtons()
	{
		hStartMission_bt.gameObject.SetActiveRecursively(false);
		switch(CurrentPopUp)
		{
			case "Settingsscreen":
				hNext_bt.gameObject.SetActiveRecursively(false);
				hBack_bt.gameObject.SetActiveRecursively(true);
				break;
			case "MainMenu":
			case "Loadingscreen":
				hNext_bt.gameObject.SetActiveRecursively(false);
				hBack_bt.gameObject.SetActiveRecursively(false);
				break;
			case "LevelSelcetionscreen":
				showHUD();
				hNext_bt.gameObject.SetActiveRecursively(true);
				hBack_bt.gameObject.SetActiveRecursively(true);
				break;
			case "Equipscreen":
				showHUD();
				hNext_bt.gameObject.SetActiveRecursively(false);
				hStartMission_bt.gameObject.SetActiveRecursively(true);
				hBack_bt.gameObject.SetActiveRecursively(true);
				break;
			case "StorePopUp":
				showHUD();
				hNext_bt.gameObject.SetActiveRecursively(false);
				hBack_bt.gameObject.SetActiveRecursively(true);
				break;
			case "InfoScreen":
			case "HelpScreen":
				hNext_bt.gameObject.SetActiveRecursively(false);
				hBack_bt.gameObject.SetActiveRecursively(true);
				break;
			case "StatisticsScreen":
				hNext_bt.gameObject.SetActiveRecursively(false);
				hBack_bt.gameObject.SetActiveRecursively(true);
				break;
			default:
				break;
		}
	}
	private void SetEZValues(EZScreenPlacement EZComp , string left , string top , string right , string bottom)
	{
		float mLeft = (float)Convert.ToDouble (left);
		float mTop = (float)Convert.ToDouble (top);
		float mRight = (float)Convert.ToDouble (right);
		float mBottom = (float)Convert.ToDouble (bottom);
		
		float xCoord = (mLeft + mRight)/2f -(Screen.width/2f);
		float yCoord = Screen.height/2f - ((mTop + mBottom)/2f);
		ResolutionProcessor.add_res_offset(ref xCoord,ref yCoord);
		EZComp.screenPos.x = xCoord;
		EZComp.screenPos.y = yCoord;
		EZComp.PositionOnScreen ();
	}
	
	public void InitNotificationMenu()
	{
		this.notificationPopup.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Rebuilds the shared pop-up on every show and sets bInShowPopup, which the click handlers
	/// clear. The UIButton array is taken after the whole pop-up is activated, so positions 1 to 4
	/// follow the prefab's child order. aObj[3] is the body holding the texts; reordering the
	/// children breaks every branch below.
	/// </summary>
	public void ShowNotificationPopup(NotifyPopUp objNotifyPopUp,string aMsg = "",string strTitleName = "",GameObject iImgobj = null,int index = 0)
	{
		bInShowPopup = true;
		sm.PlaySound(eSound.PopUpDisplay);
		currentPopup = objNotifyPopUp;
		notificationPopup.SetActiveRecursively(true);
		//Logic for TextField CDK
		for(int i=0;i<notificationPopup.transform.GetChildCount();i++)
		{
			if(notificationPopup.transform.GetChild(i).gameObject.name.Equals("notification_text_field"))
			{
				// The text field stays visible only for NOTIFY_DVD, where it is cached in
				// dvdTextField, emptied, and the DVD launcher is reset.
				if(objNotifyPopUp != NotifyPopUp.NOTIFY_DVD)
				{
					notificationPopup.transform.GetChild(i).gameObject.SetActiveRecursively(false);
				}else{
					dvdTextField = notificationPopup.transform.GetChild(i).GetComponent<UITextField>();
					dvdTextField.Text = string.Empty;
					
					hDVDLaunch.GetComponent<DVDLaunch>().Reset();
				}
			}
		}
		
		//Logic for notification popup's body and buttons
		UIButton[] aObj = notificationPopup.transform.GetComponentsInChildren<UIButton>();
		aObj[3].gameObject.SetActiveRecursively(true);
		SpriteText[] aSpriteText =aObj[3].gameObject.GetComponentsInChildren<SpriteText>();
		
		for(int i=0;i<aSpriteText.Length;i++)
		{
			//notification_msg_text
			if(aSpriteText[i].name.Equals("notification_msg_text"))
			{
				// The message is written only when no image is passed, and its glow is enabled
				// only for NOTIFY_NONE. The DVD pop-up hides the message text altogether.
				if(iImgobj == null)
				{
					aSpriteText[i].Text = aMsg;	
					if(objNotifyPopUp == NotifyPopUp.NOTIFY_NONE)
					{
						aSpriteText[i].GetComponent<GlowingButton>().SetEnable(true);	
					}else{
						aSpriteText[i].GetComponent<GlowingButton>().SetEnable(false);
					}
				}
				if(objNotifyPopUp == NotifyPopUp.NOTIFY_DVD)
				{
					aSpriteText[i].gameObject.SetActiveRecursively(false);
				}
			}
			//notification_header_text
			if(aSpriteText[i].name.Equals("notification_header_text"))
			{
				aSpriteText[i].Text = strTitleName;
			}
		}
		// A passed image is placed relative to the body button at depth 3 and re-parented under
		// it, so it is hidden and shown with the pop-up.
		if(iImgobj!=null)
		{
			EZScreenPlacement	 iEZScreenPlacement = iImgobj.GetComponent<EZScreenPlacement>();
			iEZScreenPlacement.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
			iEZScreenPlacement.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
			iEZScreenPlacement.screenPos.z = 3f;
			iEZScreenPlacement.SetCamera();
			iEZScreenPlacement.relativeObject = aObj[3].transform;
			iImgobj.transform.parent = aObj[3].transform;
		}
		// Button layouts: NONE shows no answer buttons, OK and the level pop-ups show only
		// aObj[2], and YES_NO and DVD show aObj[1] with aObj[4]. The index reaches aObj[4] or, for
		// OK, aObj[2] as its methodIndex.
		switch(objNotifyPopUp)
		{
			case NotifyPopUp.NOTIFY_NONE:
				aObj[1].gameObject.SetActiveRecursively(false);
				aObj[2].gameObject.SetActiveRecursively(false);
				aObj[4].gameObject.SetActiveRecursively(false);
			break;
			//NOTIFY_OK 
			case NotifyPopUp.NOTIFY_OK:
				aObj[2].gameObject.SetActiveRecursively(true);
				aObj[2].gameObject.GetComponent<UIButton>().methodIndex = index;
				aObj[1].gameObject.SetActiveRecursively(false);
				aObj[4].gameObject.SetActiveRecursively(false);
			break;
			//NOTIFY_YES_NO
			case NotifyPopUp.NOTIFY_YES_NO:
				aObj[2].gameObject.SetActiveRecursively(false);
				aObj[1].gameObject.SetActiveRecursively(true);
				aObj[4].gameObject.SetActiveRecursively(true);
				aObj[4].gameObject.GetComponent<UIButton>().methodIndex = index;
			break;
			case NotifyPopUp.NOTIFY_LEVEL_UP:
			case NotifyPopUp.NOTIFY_LEVEL_UNLOCK:
				aObj[2].gameObject.SetActiveRecursively(true);
				aObj[1].gameObject.SetActiveRecursively(false);
				aObj[4].gameObject.SetActiveRecursively(false);
			break;
			case NotifyPopUp.NOTIFY_DVD:
				aObj[4].gameObject.SetActiveRecursively(true);
				aObj[4].gameObject.GetComponent<UIButton>().methodIndex = index;
				aObj[2].gameObject.SetActiveRecursively(false);
				aObj[1].gameObject.SetActiveRecursively(true);
			break;
		}
	}
	
	public void NotificationPopupOkClick(int index)
	{
		sm.PlaySound(eSound.PositiveSound);
		InitNotificationMenu();
		bInShowPopup = false;
	}
	
	/// <summary>
	/// Also hides the DVD pop-up, so a No tap closes both the shared pop-up and the DVD one.
	/// </summary>
	void NotificationPopupNoClick()
	{
		sm.PlaySound(eSound.NegativeSound);
		InitNotificationMenu();
		HideDVDNotificationPopUp();
		bInShowPopup = false;
	}
	
	// YES: on the DVD popup (100) the code is sent; in the settings the saved data is reset; in the
	// store, short of money, the bank opens
	void NotificationPopupYesClick(int index)
	{
		// The pop-up is closed before any branch runs, so the wrong-code branch can reopen it with
		// a new message.
		sm.PlaySound(eSound.PositiveSound);
		InitNotificationMenu();
		bInShowPopup = false;
		if(index == 100)
		{
			HideDVDNotificationPopUp();
			if(validateTextField(dvdTextField.Text))
			{
				hDVDLaunch.GetComponent<DVDLaunch>().SendCode(dvdTextField.Text);
			}
			else
			{
				string aMsg;
				Globals.gtxtRresources.TryGetValue("dvd_wrong_code_msg",out aMsg);
				ShowNotificationPopup(NotifyPopUp.NOTIFY_OK,aMsg);
			}
		}
		else if(CurrentPopUp == "Settingsscreen")
		{
			// Deletes all saved prefs, then reloads player and weapon data from the now empty
			// store and refreshes the HUD.
			Globals.DeletePlayerPrefs();
			obj_playerData.LoadPlayerPrefData();
			obj_weapon.LoadWeaponPrefData();
			updateHUD();
		}
		else if(CurrentPopUp == "StorePopUp")
		{
			// In the store, Yes opens the bank tab through index 2.
			storeBtnPress(2);
		}
	}
	
	/// <summary>
	/// Only the length is checked: exactly 13 characters passes and any other length fails, while
	/// the content is not inspected.
	/// </summary>
	private bool validateTextField(string str)
	{
		Globals.DEBUG_LOG("str::"+str.Length);
		Globals.DEBUG_LOG("str::"+str);
		if(str.Length == 13)
		{
			return true;
		}else{
			return false;
		}
	}
	#endregion
}
