/*
 * Drives every in-game screen of a level: the HUD with its health, armour, booster, ammo and timer
 * readouts, the pause, settings, help, mission-challenge, stats and mission-over screens, the
 * shared yes/no notification popup, and the step-by-step tutorial overlay. The static string
 * currentIGS names the screen that is up. Most Show methods first call HideCurrentScreen, which
 * switches on that string, then activate their own root and record their name. Escape handling,
 * the Back/Next buttons and the popup answers all branch on the same string. Start gathers child
 * transforms and defers the rest of setup through Invoke, after which Update polls the player's
 * damage component, the weapon manager, the Timer and the mission data every frame. Level end goes
 * through EndLevel, which either scores the run and opens the challenge list or opens the
 * mission-over screen, and confirmed popups set gNextLeveltoLoad and load the Loading scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InGameMenuController : MonoBehaviour
{
	/// <summary>
	/// Menu sound player, found by name in Start and used for clicks and popup sounds; in-level
	/// sounds such as breathing, booster and weapon switch go through EnemyGlobal.gGameSoundManager
	/// instead.
	/// </summary>
	SoundManager       sm;
	Weapon             obj_weapon;
	Bank               obj_bank;
	Items              obj_items;
	
	storyboardData obj_sbd;
	
	/// <summary>
	/// Static gate on the low-health warning in tutorial mode. Start clears it when a tutorial
	/// begins and the med-kit step of setParamForTutorial sets it again, so in a tutorial Update
	/// only flashes the health bar from that step on. Outside tutorial mode Update does not read
	/// it.
	/// </summary>
	public static bool bTEnableHealthDamage = true;
	/// <summary>
	/// Name of the screen now shown, compared as a string by HideCurrentScreen, SetGlobleButtons,
	/// onTapBack, onTapNext, Update and both popup answer handlers. Values used here are Hud,
	/// PauseMenu, GameStatsScreen, Settingsscreen, HelpScreen, MissionChallengeScreen, MissionOver
	/// and TutorialPopup, or null after a hide that clears it. Being static, it keeps its value
	/// from one instance of this controller to the next.
	/// </summary>
	private static string currentIGS = "Hud";
	
	private  int[] m_GunEquipped = new int[2];
	private int m_GunChangeIndex = 0;
	/// <summary>
	/// Last head-shot count (body-part index 0) seen for the current mission. Update compares the
	/// live count with it to detect a new head shot and shows the head-shot popup once per
	/// increase. It starts at -1 and Start sets it to the live count, so head shots already counted
	/// before the HUD appears raise no popup.
	/// </summary>
	private int m_currentenemyheadShot = -1;
	/// <summary>
	/// Lets Update drive the crouch and stand buttons. It is false from the start of a tutorial
	/// until the cover step of setParamForTutorial sets it, so in a tutorial the stance buttons
	/// stay as they are until then.
	/// </summary>
	private bool bTEnableCrouchButton = true;
	/// <summary>
	/// Colour reused by Update for the health bar. Only its red and green channels change, swapping
	/// at the 40 percent mark, while blue and alpha stay at the values set here.
	/// </summary>
	private Color m_healthBarColor = new Color(0.2f, 0.8f, 0.0f, 1.0f);
	
	/// <summary>
	/// Tutorial steps in the order their nodes occur in a level. The values index objTutPopup,
	/// NO_OF_TUTORIALS is the array length, and NONE (-1) equals the 'no step' value of
	/// currentTutorialPopup.
	/// </summary>
	public enum eTutorials
	{
		NONE = -1,
		FIRE_BUTTON_TUTORIAL,
		PICKUP_TUTORIAL,
		RELOAD_BUTTON_TUTORIAL,
		COVER_BUTTON_TUTORIAL,
		AIM_BUTTON_TUTORIAL,
		WEAPON_SWITCH_BUTTON_TUTORIAL,
		BOOSTER_BUTTON_TUTORIAL,
		MEDKIT_BUTTON_TUTORIAL,
		NO_OF_TUTORIALS,
	}//enum eTutorials END
	
	/// <summary>
	/// One tutorial step. node is the key that setTutorial compares with the parsed node name,
	/// Delay is the seconds updateTutorial waits before showing the popup, and message_id is the
	/// text-resource key for the popup body.
	/// </summary>
	public struct TutorialPopup
	{
		public float  node;
		public float  Delay;
		public string message_id;
	};
	
	/// <summary>
	/// Index into objTutPopup of the step in progress, or -1 when none. The input handlers (fire,
	/// aim, reload, crouch, weapon switch, booster, med kit) compare it with their own step and
	/// close the popup when the player presses the taught button.
	/// </summary>
	public static int currentTutorialPopup = -1;
	/// <summary>
	/// Countdown in seconds copied from the matched step. updateTutorial lowers it by
	/// Time.deltaTime and shows the popup once it reaches zero or below, then keeps it at exactly
	/// 0, which from then on means the popup is up and the button should bounce.
	/// </summary>
	public static float tutorialDelay = 0.5f;
	
	public TutorialPopup[] objTutPopup;
	public string popupMessageID;
	
	private int m_tutorialTimer;
	private int m_TutorialSequenceTimer;
	private int m_TutorialSubscreenCnt;
	
	//-----HUD OBJECTS
	Camera hUIcamera;
	
	SpriteText timePanel;
	UIProgressBar healthBar;
	GlowingButton healthIconGlowing ;
	GlowingButton healthBarGlowing ;
	GlowingButton healthLowGlowingbooodSplash ;
	GameObject    boosterObject ;
	UIProgressBar armorBar;	
	UIProgressBar boosterAnim;
	
	
	SpriteText AmmoCountTextValue;
	SpriteText BoosterTextValue;
	SpriteText HealthButtonTextValue;
	
	

	/// <summary>
	/// Resource-path prefix for menu prefabs, chosen in Awake by screen class. InitHelpScreen and
	/// UpdateAddtionalObjetive prepend it to prefab names, and InitHelpScreen also tests it for
	/// "LD" to pick text offsets.
	/// </summary>
	private string Menubg = "MenuPrefab/";
	
	Transform hLoadingscreen;
	Transform hPauseMenu;
	Transform hGameStatsScreen;
	Transform hHudMenu;
	Transform hWeaponManager;
	Transform WeaponImages;
	Transform hSettingsscreen;
	Transform hBack_bt;
	Transform hNext_bt;
	Transform hMissinChallengeScreen;
	Transform hMissionOverScreen;
	//——————————————————————-
	Transform hEZGUIVFXTEXT;
	Transform hEZGUIVFXNewRecordSet;
	Transform hEZGUIVFXTimeSurvived;
	Transform hEZGUIVFXHeadShot;
	Transform hEZGUIVFXOutOfAmmo;
	Transform hEZGUIVFX_TimeBonus;
	Transform hEZGUIVFXDoubleDamage;
	
	
	/// <summary>
	/// Set once the arcade run passes the stored best time, so the new-record popup appears a
	/// single time per run; the arcade stats screen also colours the time-survived row green when
	/// it is set.
	/// </summary>
	private bool m_bNewRecordSetPopupShown = false;
	//——————————————————————-
	
	//-----TUTORIAL========
	Transform hTutorialScreens;
	Transform hTutorialBg;
	Transform hTutorialPopUpBg;
	Transform hTutorialTxt;
	
	Transform hFireButton;
	Transform hReloadButton;
	Transform hAmmoPanel;
	Transform hAmmoCount;
	Transform hCoverButton;
	Transform hAimButton;
	Transform hWeaponChangePanel;
	Transform hBoosterbutton;
	UIButton  hbuttonBooster;
	Color	  hBoosterColor;
	Transform hMedkitButton;
	Transform hHealthAndArmourPanel;
	Transform hBoosterAnimation;
	//———————-
	
	Transform hCrouchButton;
	Transform hStandButton;
	
	GradeCheck                  m_GradesCheck;
	MissionObjectives           m_MissionObjectives;
	private PlayerData          m_PlayerData;
	MissionData                 m_CurrentMission;
	
	Timer					    timer;
	
	private GameState state;
	
	UISlider   musicBarComp;
	UISlider   soundBarComp;
	UISlider   mouseSensitivityBarComp;
	
	private NotifyPopUp		   currentPopup;
	
	Transform hHelpInGameScreen;
	private bool          m_IsTutorialActive   = false;
	
	//---------
	CrossHairController m_crossHair;
	
	//--------
	
	Transform  hHelpScreenHeaderText; 
	Transform  hControlScrollList;
	Transform  hRulesScrollList;
	Transform  hEquipmentScrollList;
	
	UIButton btnAutoAim;
	SpriteText spAutoAim;
	
	/// <summary>
	/// Which help list is visible. The left and right help buttons toggle it between the controls
	/// and rules lists.
	/// </summary>
	private eHelpScreen m_HelpScreenIndex;
	
	private SpriteText helpPageNo;
	
	//----------
	private bool m_timeScaling = false;
	/// <summary>
	/// Set by OnTapLoadMainMenu from its button index. When false, confirming the quit popup also
	/// sends a mission-quit analytics event.
	/// </summary>
	public bool IsComingFromMissonFail;

	//-----
	GameObject fadePanel;
	GameObject loading;
	GameObject notificationPopup;
	/// <summary>
	/// Copied from the Startup component in InitPlayerFollower. In car levels the crouch button
	/// switches car cover and InitPlayerFollower leaves the stance buttons untouched.
	/// </summary>
	private bool m_isCarLevel = false;
	GoogleAdMobPlugin adMobPlugin = null;
	FacebookPluginAndroid fbPlugin = null; 
	
	/// <summary>
	/// Set by EndLevel when this run completes the sixth objective; OnTapMissionObjectivesScreen
	/// then writes the gold-bar reward line into the bottom bar. EndLevel clears it at the start of
	/// every call.
	/// </summary>
	private bool m_bGoldBarWonWithThisAttempt = false;
	
	/// <summary>
	/// Page number shown in the help counter, cycling between 1 and helpMaxNoPages. With two pages
	/// it stays in step with the controls/rules toggle.
	/// </summary>
	private int helpCurrentPageNo = 1;
	private int helpMaxNoPages = 2;
	
	/// <summary>
	/// Total of the last arcade score calculation, kept after the stats screen is filled.
	/// </summary>
	int totalScoreArcadeMode;
	
	/// <summary>
	/// Angle in degrees for the timer pulse, raised by 10 every frame while m_timeScaling is set.
	/// </summary>
	float angletimer = 0.0f;
	
	eWeapons[] selectedWeapons;
	
	/// <summary>
	/// What the open yes/no popup is asking: restart, restart from the last checkpoint, or quit to
	/// the main menu. NotificationPopupViewClick acts on it, and all three popup answer handlers
	/// reset it to NOTIFY_NONE.
	/// </summary>
	private NotifyPopUpScreen currentPopUpScreen = NotifyPopUpScreen.NOTIFY_NONE;
	
	/// <summary>
	/// True while the notification popup is open, so the Escape key answers the popup with 'no'
	/// instead of navigating between screens.
	/// </summary>
	bool bInShowPopup = false;
	
	/// <summary>
	/// Runs before Start. Makes sure the resolution suffix is known, reapplies the saved language
	/// to every SpriteText below this object (PlayerPrefs.GetInt returns 0 when the key is absent),
	/// then picks the prefab folder for the screen class.
	/// </summary>
	void Awake()
	{
		if( ResolutionProcessor.bResProcessorInitiated == false )
		{
			ResolutionProcessor.init_resolution_Suffix();
		}
		
		//Get the language dynaically from shared prefs. 
		int iIndex = PlayerPrefs.GetInt("Language");	
		Globals.DEBUG_LOG("language index is " + iIndex);
		ChangeLangauge((Languages)iIndex);
		
		// Low-definition screens use the LD folder; the 854x480 suffix is checked last, so it
		// overrides both other choices.
		if (!Globals.isHDScreen)
		{
			Menubg = "MenuPrefab_LD/";
		}
		
		if(ResolutionProcessor.resolution_suffix.Equals("854_480"))
		{
			Menubg = "MenuPrefab_854_480/";
		}
		
	}
	
	/// <summary>
	/// Collects handles to screens and HUD widgets, hides what must start hidden, dims the booster
	/// and med-kit buttons when none are owned, and schedules the rest of setup. Every lookup is by
	/// child or object name, so a renamed object fails on first use.
	/// </summary>
	void Start()
	{
		obj_weapon    = Weapon.Instance;
		m_PlayerData  = PlayerData.Instance;
		obj_sbd 	  = storyboardData.Instance;
		
		m_GunEquipped[0] = (int)eWeapons.AK47;
		m_GunEquipped[1] = (int)eWeapons.DEAGLE;

		// The one mission-data object for the current fantasy and mission number; Update, EndLevel
		// and the stats and challenge screens all read and write it.
		m_CurrentMission = m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()].m_MissionData[m_PlayerData.GetMissionNo()];	

		hBack_bt 	  = transform.FindChild("Back_bt");
		hNext_bt 	  = transform.FindChild("Next_bt");
		
		// The 1024x600 suffix shrinks the Back and Next buttons to 0.8 scale.
		if( ResolutionProcessor.resolution_suffix.Equals("1024_600") )
		{
			hNext_bt.transform.localScale = new Vector3( 0.8f, 0.8f, 1.0f);
			hBack_bt.transform.localScale = new Vector3( 0.8f, 0.8f, 1.0f);
		}
		
		hPauseMenu          = transform.FindChild("PauseMenu");
		
		// Arcade and story mode have separate stats screens; the one not used is deactivated, so
		// only hGameStatsScreen can appear later.
		if (Globals.eGameMode == GameMode.ARCADE_MODE)
		{
			hGameStatsScreen = transform.FindChild("ArcadeModeGameStatsScreen");
			
			Transform tr = transform.FindChild("GameStatsScreen");
			tr.gameObject.SetActiveRecursively(false);
		}
		else 
		{	
			hGameStatsScreen = transform.FindChild("GameStatsScreen");
			
			Transform tr = transform.FindChild("ArcadeModeGameStatsScreen");
			if (tr != null)
			{
				tr.gameObject.SetActiveRecursively(false);
			}
		}
		
		//-----
		hHudMenu = transform.FindChild("Hud");
		// The whole HUD is scaled up by 1.2 on the 1136x640 suffix.
		if( ResolutionProcessor.resolution_suffix.Equals("1136_640") )
		{
			hHudMenu.localScale = new Vector3(1.2f, 1.2f, 1.0f);
		}
		hSettingsscreen   = transform.FindChild("Settingsscreen");
		
		notificationPopup = transform.FindChild("NotificationPopUp").gameObject;
		
		hMissinChallengeScreen = transform.FindChild("MissionChallengeScreen");
		hHelpInGameScreen = transform.FindChild("HelpScreen");
		
		hHelpScreenHeaderText = Utility.FindTransform(hHelpInGameScreen,"InfoText",false);
		hControlScrollList  = Utility.FindTransform(hHelpInGameScreen,"ControlScrollPanelList",false);
		hRulesScrollList    = Utility.FindTransform(hHelpInGameScreen,"RulesScrollPanelList",false);
		hEquipmentScrollList= Utility.FindTransform(hHelpInGameScreen,"EquipmentScrollPanelList",false);
		
		hMissionOverScreen = Utility.FindTransform(transform,"MissionOver",false);
		// The Objectives_Grades object supplies the grade calculation and the objective checks
		// that EndLevel and the challenge screens call.
		m_GradesCheck      = GameObject.Find("Objectives_Grades").GetComponent<GradeCheck>();
		m_MissionObjectives= GameObject.Find("Objectives_Grades").GetComponent<MissionObjectives>();
		
		//-----TUTORIAL
		hTutorialScreens = transform.FindChild("TutorialPopup");
		Globals.DEBUG_LOG("hTutorialScreens :" + hTutorialScreens);
		// Tutorial widgets are looked up only when tutorial mode is on; outside it these fields
		// stay null, and the code that uses them is guarded by gTutorialMode and
		// currentTutorialPopup checks.
		if(hTutorialScreens != null && Globals.gTutorialMode == true)
		{
			hTutorialBg 		= Utility.FindTransform(hTutorialScreens,"TutorialBg",false);
			hTutorialPopUpBg 	= Utility.FindTransform(hTutorialScreens,"TutorialPopupBg",false);
			hTutorialTxt		= Utility.FindTransform(hTutorialScreens,"TutorialPopupTxt",false);
			InitTutorial();
			hFireButton    		= Utility.FindTransform(hHudMenu,"FireButton",false);
			hReloadButton  		= Utility.FindTransform(hHudMenu,"ReloadButton",false);
			hAmmoPanel     		= Utility.FindTransform(hHudMenu,"AmmoPanel",false);
			hAmmoCount     		= Utility.FindTransform(hHudMenu,"AmmunoCnt",false);
			hCoverButton    	= Utility.FindTransform(hHudMenu,"StandButton",false);
			hAimButton			= Utility.FindTransform(hHudMenu,"AimButton",false);
			hWeaponChangePanel	= Utility.FindTransform(hHudMenu,"WeaponChangePanel",false);
			hHealthAndArmourPanel = Utility.FindTransform(hHudMenu,"Health&ArmourPanel",false);
			// In a tutorial the crouch handling and the low-health warning stay off until the
			// cover and med-kit steps turn them on.
			bTEnableCrouchButton = false;
			bTEnableHealthDamage = false;
		}
		//-----	
		
		hBoosterbutton    		= Utility.FindTransform(hHudMenu,"Boosterbutton",false);
		hBoosterAnimation 		= Utility.FindTransform(hHudMenu,"BoosterAnimation",false);
		hbuttonBooster			= hBoosterbutton.GetComponent<UIButton>();
		hBoosterColor			= hbuttonBooster.Color;
		hMedkitButton     		= Utility.FindTransform(hHudMenu,"HealthButton",false);
		// Alpha 0.2 greys out the booster button when no boosters are owned, 1.0 shows it fully;
		// the med-kit button below follows the same rule with med-kit count.
		UIButton hbutton = hBoosterbutton.GetComponent<UIButton>();
		Color hcolor = hbutton.Color;
		if(m_PlayerData.GetNoOfAttackBoosterAvailiable() <= 0)
			hcolor.a = 0.2f;
		else
			hcolor.a = 1.0f ;
		hbutton.SetColor(hcolor);
		
		hbutton = hMedkitButton.GetComponent<UIButton>();
		hcolor  = hbutton.Color;
		if(m_PlayerData.GetNoOfMedKitsAvailiable() <= 0)
			hcolor.a = 0.2f;
		else
			hcolor.a = 1.0f ;
		hbutton.SetColor(hcolor);
		
		
		//TUTORIAL
		hTutorialScreens.gameObject.SetActiveRecursively(false);
		//-----
		
		Transform hImagelist = hHudMenu.FindChild("WeaponChangePanel");
		// WeaponImages has one child icon per weapon id; all start hidden and ShowHudMenu or
		// ChangeWeapon shows only the active weapon's icon.
		WeaponImages = hImagelist.FindChild("HudWeaponImages");
		WeaponImages.gameObject.SetActiveRecursively(false);
		
		// Invoke runs InitinGameMenu after Start returns rather than inline, so the HUD fields it
		// sets are null until then and Update null-checks several of them. InitPlayerFollower is
		// delayed 0.1 s because it needs the crouch and stand buttons that InitinGameMenu fetches
		// through InitHudMenu.
		Invoke("InitinGameMenu",0);	
		Invoke("InitPlayerFollower", 0.1f);
		
		GameObject soundmanager_object = GameObject.Find("SoundManager");
		if(soundmanager_object)
		{
			sm            = soundmanager_object.GetComponent<SoundManager>();			
		}
		
		
		
		hWeaponManager = GameObject.Find("WeaponManager").transform;
		
		if(hWeaponManager == null)
			Globals.DEBUG_LOG("NULL POINTER");
		
		// A LoadingObject left over from the loading scene is destroyed if present.
		GameObject obj = GameObject.Find("LoadingObject");
		if(obj != null)
			Destroy(obj);
		
		// Game state holder on the Startup object; pause, resume, Escape handling and level end
		// read and set its gameState.
		state = GameObject.Find("Startup").GetComponent<GameState>();
		
		m_crossHair = GameObject.Find("Crosshair").GetComponent<CrossHairController>();	
		
		// Every EZScreenPlacement under the InGameMenu root is positioned once here, so widgets
		// sit at their screen anchors before they are first shown.
		Transform m_rootGUI = Utility.FindTransform(transform, "InGameMenu", false);
		
		
		EZScreenPlacement[] m_guiObjects = m_rootGUI.GetComponentsInChildren<EZScreenPlacement>();
		
		
		for(int iTr = 0 ; iTr < m_guiObjects.Length ; iTr++)
			m_guiObjects[iTr].PositionOnScreen();	
		
		// Baseline for head-shot detection in Update.
		m_currentenemyheadShot = m_CurrentMission.GetTargetBodyPartShotCount(0);

		// Arcade Mode NewReCord
		
		for (int index = 0; index < hHudMenu.GetChildCount(); ++index)
		{
			if( hHudMenu.GetChild(index).name.Equals("EZGUIVFXTimeSurvived") == true )
			{
				hEZGUIVFXTimeSurvived = hHudMenu.GetChild(index);
				hEZGUIVFXTimeSurvived.gameObject.SetActiveRecursively(false);
			}
			
			if( hHudMenu.GetChild(index).name.Equals("EZGUIVFXNewRecordSet") == true )
			{
				hEZGUIVFXNewRecordSet = hHudMenu.GetChild(index);
				hEZGUIVFXNewRecordSet.gameObject.SetActiveRecursively(false);
			}
			
			if( hHudMenu.GetChild(index).name.Equals("EZGUIVFXHeatShot") == true )
			{
				hEZGUIVFXHeadShot = hHudMenu.GetChild(index);
				hEZGUIVFXHeadShot.gameObject.SetActiveRecursively(false);
			}
			
			if( hHudMenu.GetChild(index).name.Equals("EZGUIVFXOutOfAmmo") == true )
			{
				hEZGUIVFXOutOfAmmo = hHudMenu.GetChild(index);
				hEZGUIVFXOutOfAmmo.gameObject.SetActiveRecursively(false);
			}
			
			if( hHudMenu.GetChild(index).name.Contains("EZGUIVFXTimeBonus") == true )
			{
				hEZGUIVFX_TimeBonus = hHudMenu.GetChild(index);
				hEZGUIVFX_TimeBonus.gameObject.SetActiveRecursively(false);
			}
			
			if( hHudMenu.GetChild(index).name.Contains("EZGUIVFXDoubleDamage") == true )
			{
				hEZGUIVFXDoubleDamage = hHudMenu.GetChild(index);
				hEZGUIVFXDoubleDamage.gameObject.SetActiveRecursively(false);
			}//if( hHudMenu.GetChild(index).name.Contains("EZGUIVFXDoubleDamage") == true )
		}//for (int index = 0; index < hHudMenu.GetChildCount(); index++)
		
		// Arcade record flags and the head-shot streak counter start cleared for each run.
		m_bNewRecordSetPopupShown = false;
		Globals.m_bNewRecordHeadShotsPopupShown = false;
		Globals.m_iCurrentMissionMaxContinuousHeadshots = 0;
		
	}//Start()
	
	/// <summary>
	/// Saves the language index, loads that language's text table into Globals.gtxtRresources and
	/// pushes the texts onto this object's SpriteText children.
	/// </summary>
	private void ChangeLangauge(Languages obj)
	{
		PlayerPrefs.SetInt("Language",(int)obj);
		Globals.DEBUG_LOG("in the change language function id is " + obj ); 
		
		Globals.LoadTextResource(obj);
		
		ChangSpriteTextObject(gameObject, obj);
	}//private void ChangeLangauge(Languages obj)
	
	/// <summary>
	/// Deactivates the named logo object with its children, then reactivates the child whose name
	/// is the logo name plus a language suffix, for example loading_title_fr for French. A language
	/// without a case here leaves everything deactivated.
	/// </summary>
	private void ChangeLogo(Languages lang, string logoname)
	{
		GameObject obj = null;
		
		obj = Utility.FindTransform(transform,logoname,false).gameObject;
		Globals.DEBUG_LOG("logo::" + obj.name);	
		
		obj.SetActiveRecursively(false);
		switch(lang)
		{
		case Languages.English:
			obj = Utility.FindTransform(obj.transform,logoname + "_en",false).gameObject;
			obj.SetActiveRecursively(true);
			break;
			
		case Languages.French:
			obj = Utility.FindTransform(obj.transform,logoname + "_fr",false).gameObject;
			obj.gameObject.SetActiveRecursively(true);
			break;			
			
		case Languages.German:
			obj = Utility.FindTransform(obj.transform,logoname + "_ge",false).gameObject;
			obj.gameObject.SetActiveRecursively(true);
			break;	
			
		case Languages.Italian:
			obj = Utility.FindTransform(obj.transform,logoname + "_it",false).gameObject;
			obj.gameObject.SetActiveRecursively(true);
			break;	
			
		case Languages.Spanish:
			obj = Utility.FindTransform(transform,logoname + "_sp",false).gameObject;
			obj.gameObject.SetActiveRecursively(true);
			break;	
			
		case Languages.Portuguese:
			obj = Utility.FindTransform(obj.transform,logoname + "_pt",false).gameObject;
			obj.gameObject.SetActiveRecursively(true);
			break;	
		}
	}
	
	/// <summary>
	/// For every SpriteText below root, inactive ones included, replaces its text with the resource
	/// whose key equals the object's name. When the key is missing TryGetValue sets str to null, so
	/// the existing text is kept. Each text is also moved to half a unit less than its parent's z,
	/// keeping a fixed depth offset from the parent.
	/// </summary>
	void ChangSpriteTextObject (GameObject root, Languages eLang)
	{
		SpriteText[] buttons = root.GetComponentsInChildren<SpriteText>(true);
		
		foreach(SpriteText button in buttons)
		{
			string str = string.Empty;
			
			Globals.gtxtRresources.TryGetValue(button.gameObject.name,out str);
			
			if(str != null) 
				button.Text = str;
			
			//set the depth as per game object.
			float z =  button.transform.parent.transform.position.z - 0.5f;
			Vector3 tempPos = new Vector3(button.transform.position.x, button.transform.position.y, z);
			button.transform.position = tempPos;
		}
	}//private void ChangSpriteTextObject (GameObject root, Languages eLang)
	
	
	/// <summary>
	/// Deferred part of setup. Each Init call hides its screen, ShowHudMenu then makes the HUD the
	/// starting screen, and the HUD widgets Update reads every frame are fetched here. InitHudMenu
	/// must run before ShowHudMenu because it sets the stand button that ShowHudMenu hides.
	/// </summary>
	private void InitinGameMenu()
	{
		InitPauseMenu();
		InitHudMenu();
		InitGameStatsScreen();	
		ShowHudMenu();	
		InitSettingsScreen();
		InitNotificationMenu();	
		InitHelpScreen();
		
		initMissionChallanges();
		InitMissionOver();
		
		fadePanel = Utility.FindTransform(gameObject.transform, "FadePanel",false).gameObject;
		fadePanel.SetActiveRecursively (false);
		loading = Utility.FindTransform(gameObject.transform, "Ingame_Loading",false).gameObject;
		timePanel = Utility.FindTransform(hHudMenu, "TimeTextPanel", false).gameObject.GetComponent<SpriteText>();
		healthBar = Utility.FindTransform(hHudMenu,"HealthBar",false).gameObject.GetComponent<UIProgressBar>();
		healthIconGlowing = Utility.FindTransform(hHudMenu,"HealthIcon",false).gameObject.GetComponent<GlowingButton>();
		healthBarGlowing  = Utility.FindTransform(hHudMenu,"healthbarGlow",false).gameObject.GetComponent<GlowingButton>();
		healthLowGlowingbooodSplash = Utility.FindTransform(hHudMenu,"booodSplash",false).gameObject.GetComponent<GlowingButton>();
		boosterObject      = Utility.FindTransform(hHudMenu,"Booster",false).gameObject;
		// On the three wider suffixes each booster splash child, named boosterSplash1,
		// boosterSplash2 and so on, is scaled by 1.25 and its screen offset multiplied by 1.25; an
		// offset of (40, -20) becomes (50, -25). The loop expects one such name per child of the
		// Booster object.
		if(ResolutionProcessor.resolution_suffix.Equals("1280_800") || ResolutionProcessor.resolution_suffix.Equals("1280_752")|| ResolutionProcessor.resolution_suffix.Equals("1184_720") )
		{
			for(int iBoosterCount = 0;iBoosterCount < boosterObject.transform.GetChildCount();iBoosterCount++)
			{
				GameObject tempObject  = Utility.FindTransform(boosterObject.transform, "boosterSplash"+(iBoosterCount+1),false).gameObject;
				tempObject.transform.localScale = new Vector3(1.25f, 1.25f, 1.0f);
				EZScreenPlacement tempEZComp = tempObject.GetComponent<EZScreenPlacement>();
				tempEZComp.screenPos.y = tempEZComp.screenPos.y * 1.25f;
				tempEZComp.screenPos.x = tempEZComp.screenPos.x * 1.25f;
				tempEZComp.PositionOnScreenRecursively();
			}
			
			healthLowGlowingbooodSplash.gameObject.transform.localScale = new Vector3(1.25f, 1.25f, 1.0f);
		}
		boosterAnim = Utility.FindTransform(hHudMenu,"BoosterAnimation",false).gameObject.GetComponent<UIProgressBar>();
		armorBar = Utility.FindTransform(hHudMenu,"ArmourBar",false).gameObject.GetComponent<UIProgressBar>();
		
		
		AmmoCountTextValue = Utility.FindTransform(hHudMenu,"AmmunoCnt",false).gameObject.GetComponent<SpriteText>();
		BoosterTextValue = Utility.FindTransform(hHudMenu,"BoosterText",false).gameObject.GetComponent<SpriteText>();
		HealthButtonTextValue = Utility.FindTransform(hHudMenu,"Healthtext",false).gameObject.GetComponent<SpriteText>();
		// On 1136x640 the booster and med-kit counters move 3 units right.
		if( ResolutionProcessor.resolution_suffix.Equals("1136_640") )
		{
			Vector3 tempPos;
			tempPos = new Vector3( BoosterTextValue.transform.position.x + 3.0f, BoosterTextValue.transform.position.y, BoosterTextValue.transform.position.z);
			BoosterTextValue.transform.position = tempPos;
			
			tempPos = new Vector3( HealthButtonTextValue.transform.position.x + 3.0f, HealthButtonTextValue.transform.position.y, HealthButtonTextValue.transform.position.z);
			HealthButtonTextValue.transform.position = tempPos;
		}
		
		timer = gameObject.GetComponent<Timer>();
		loading.SetActiveRecursively(false);
		// Bottom bar, health-bar glow, blood splash and booster overlay start hidden; Update turns
		// them on as health and booster state require.
		ShowHidebottomBar(false);
		healthBarGlowing.gameObject.SetActiveRecursively(false);
		healthLowGlowingbooodSplash.gameObject.SetActiveRecursively(false);
		boosterObject.SetActiveRecursively(false);

		// The IGS key in PlayerPrefs holds a screen name across scene loads. When it is empty the
		// current currentIGS is stored; otherwise the stored name is written back unchanged.
		if (getIGSEScreen().Length == 0)
		{
			Globals.DEBUG_LOG("FIRST TIME");
			setIGSScreen(currentIGS);
		}
		else
		{
			Globals.DEBUG_LOG("SEC TIME" + getIGSEScreen());
			setIGSScreen (getIGSEScreen());
		}
		
	}//private void InitinGameMenu()
	
	/// <summary>
	/// Outside car levels, hides the crouch button while the player is in cover and the stand
	/// button otherwise. Update reselects the stance buttons each frame afterwards.
	/// </summary>
	void InitPlayerFollower ()
	{
		GameObject obj;
		obj = GameObject.Find("Startup");
		m_isCarLevel = obj.GetComponent<Startup>().m_IsCarLevel;
		
		if(m_isCarLevel)
			return;
		
		if(m_PlayerData.IsInCover())
			hCrouchButton.gameObject.SetActiveRecursively(false);
		else
			hStandButton.gameObject.SetActiveRecursively(false);
	}//void InitPlayerFollower ()
	
	/// <summary>
	/// Stores the screen name under the PlayerPrefs key IGS.
	/// </summary>
	void setIGSScreen (string IGScreen)
	{
		PlayerPrefs.SetString("IGS",IGScreen);	
	}
	
	string getIGSEScreen()
	{
		return PlayerPrefs.GetString("IGS");
	}
	
	/// <summary>
	/// Per-frame HUD refresh, skipped until Startup.g_loaded is set. Order: timer pulse, booster
	/// overlay, tutorial countdown, arcade clock, timer text, health and armour bars, low-health
	/// warning, counters, ammo text, mission time, stance buttons, settings sliders, Escape key,
	/// head-shot popup, arcade popups and time-out, double-damage popup, and last the empty-sidearm
	/// switch.
	/// </summary>
	void Update()
	{	
		if(Startup.g_loaded == false)
			return;
		
		CharDamage cdHandler = EnemyGlobal.gPlayer.GetComponent<CharDamage>();
		//-----
		
		if( m_timeScaling == true)
		{
			timePanel.Color = Color.green;
			angletimer = angletimer + 10;
			if(angletimer > 360.0f)
			{
				timePanel.Color = Color.white;
				m_timeScaling = false;
				timePanel.transform.localScale = new Vector3(1,1,1);
				angletimer = 0;
			}
			
			float bubble_angle = angletimer * Mathf.Deg2Rad;
			float scale = Mathf.Sin(bubble_angle) * 0.1f;
			
			float scalex = timePanel.transform.localScale.x + scale;
			float scaley = timePanel.transform.localScale.y + scale;
			timePanel.transform.localScale = new Vector3(scalex,scaley,1);
		}
		
		
		//ADRENILIN
		if(cdHandler.BoosterEnabled())
		{
			if(cdHandler.GetHealth() >= 40)
				boosterObject.SetActiveRecursively(true);
			
			if(m_PlayerData.GetNoOfAttackBoosterAvailiable() <= 0)
			{
				if(cdHandler.m_healthBooster < 1.0f)
				{
					hBoosterColor.a = 0.2f;
					hbuttonBooster.SetColor(hBoosterColor);
				}
			}
		}
		else
		{
			EnemyGlobal.gGameSoundManager.Stop(eGameSound.BoosterSFX);
			boosterObject.SetActiveRecursively(false);
		}
		
		//TUTORIAL
		if(Globals.gTutorialMode == true && currentIGS == "TutorialPopup" && currentTutorialPopup != -1)
		{
			updateTutorial();					
		}
		
		// Holding Left Alt and R together clears the saved preferences through
		// Globals.DeletePlayerPrefs.
		if (Input.GetKey (KeyCode.LeftAlt) && Input.GetKey(KeyCode.R))
		{
			Globals.DeletePlayerPrefs();
		}

		// Arcade Mode
		if (Globals.eGameMode == GameMode.ARCADE_MODE)
		{
			// The arcade clock counts down from the initial time plus all bonus time earned,
			// clamped at 0. For instance an initial 60 s, 10 s of bonus and 45 s elapsed leave 25
			// s.
			Globals.arcadeModeTimeRemaining = ((Globals.ARCADE_MODE_INITIAL_TIME + Globals.TOTAL_BONUS_TIME) - (Timer.m_ElapsedTime));
			if (Globals.arcadeModeTimeRemaining < 0)
			{
				Globals.arcadeModeTimeRemaining = 0;
			}
		}		
		
		//setting the time/arcademode time remaining's text content for the ui
		if (timePanel != null)
		{	
			if (Globals.eGameMode == GameMode.ARCADE_MODE)
			{	
				// Under 10 seconds the arcade clock turns red; the "#00" format pads to two
				// digits, so 7 shows as 07.
				if (Globals.arcadeModeTimeRemaining < 10)
				{
					timePanel.Color = Color.red;
				}
				
				timePanel.Text = Globals.arcadeModeTimeRemaining.ToString("#00");
			}
			else
			{
				// Story mode shows the running time as two-digit minutes and seconds, for example
				// 03 : 05.
				timePanel.Text = Timer.m_Min.ToString("#00") + " : " + Timer.m_Secs.ToString("#00");
			}
		}
		
		if (healthBar != null)
		{
			// Health ratio from 0 to 1; below 0.4 the bar turns red, otherwise green. Example: 30
			// of 100 health gives 0.3, shown red.
			healthBar.Value= ((float)cdHandler.GetHealth() / (float)cdHandler.GET_MAX_HEALTH());
			if(healthBar.Value < 0.4)
			{
				m_healthBarColor.r = 1.0f;
				m_healthBarColor.g = 0.0f;
			}
			else
			{
				m_healthBarColor.r = 0.0f;
				m_healthBarColor.g = 1.0f;
			}
			
			healthBar.GetComponent<UIProgressBar>().Color = m_healthBarColor;
		}
		
		// Low-health warning below 40 health. Outside a tutorial the blood splash shows and the
		// med-kit button bounces while kits remain; inside one only the health bar glows. The
		// breathing sound is requested every such frame unless the screen is MissionOver or the
		// mission is completed. At 40 or more all glows are turned off.
		if(!Globals.gTutorialMode || (Globals.gTutorialMode && bTEnableHealthDamage == true))
		{
			if(cdHandler.GetHealth() < 40)
			{
				healthBarGlowing.gameObject.SetActiveRecursively(true);
				healthIconGlowing.enable = true;
				if(!Globals.gTutorialMode)
				{
					healthLowGlowingbooodSplash.gameObject.SetActiveRecursively(true);
					healthLowGlowingbooodSplash.enable = true;
					healthBarGlowing.enable = false;
					if(m_PlayerData.GetNoOfMedKitsAvailiable() > 0)
						bounceButton(hMedkitButton);
				}
				else
				{
					healthBarGlowing.enable = true;
				}
				
				//Play beathing sound ...
				if(currentIGS != "MissionOver" && Globals.bIsMissionCompleted != true)
					EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.Breathing,EnemyGlobal.gPlayer.transform.position,false);
			}
			else
			{
				healthBarGlowing.gameObject.SetActiveRecursively(false);
				healthBarGlowing.enable = false;
				healthIconGlowing.enable = false;
				if(!Globals.gTutorialMode)
				{
					healthLowGlowingbooodSplash.gameObject.SetActiveRecursively(false);
					healthLowGlowingbooodSplash.enable = false;
				}
				healthBarGlowing.enable = false;

			}
		}
		
		if(boosterAnim != null)
		{
			// Booster time ratio drives the booster progress bar.
			boosterAnim.Value = cdHandler.GetBoosterTimeRatio();
		}
		
		if(armorBar != null)
		{
			// Armour ratio, with a zero maximum shown as an empty bar instead of dividing by zero.
			if(cdHandler.GetMaxArmor() > 0)
			{
				armorBar.Value = cdHandler.GetArmor()/(cdHandler.GetMaxArmor());
			}
			else
			{
				armorBar.Value = 0.0f;
			}
			
		}
		
		if(BoosterTextValue != null)
		{
			// Booster and med-kit counts are rewritten every frame, so using either item updates
			// them on the next frame.
			BoosterTextValue.Text =  ("" + m_PlayerData.GetNoOfAttackBoosterAvailiable());
		}
		
		if(HealthButtonTextValue != null)
		{
			HealthButtonTextValue.Text =  "" + m_PlayerData.GetNoOfMedKitsAvailiable();
		}
		
		// Active weapon: weaponToSelect indexes weaponsInUse, and the WeaponIndex.setWeapon of
		// that object indexes obj_weapon.m_Weapons for category data.
		WeaponBase weaponScript = EnemyGlobal.gWeaponManager.weaponsInUse[EnemyGlobal.gWeaponManager.weaponToSelect].GetComponent<WeaponBase>();
		int weaponIndex = weaponScript.GetComponent<WeaponIndex>().setWeapon;
		
		if (AmmoCountTextValue != null)
		{	
			// Secondary weapons show the loaded count with a fixed suffix; other weapons show
			// loaded bullets over the total reserve, e.g. 12/90.
			if (obj_weapon.m_Weapons[weaponIndex].GetWeaponCategory() == eWeaponCategory.SECONDARY)
			{
				AmmoCountTextValue.Text = weaponScript.GetBulletsLeft().ToString() + "/ ¼";
			}
			else
			{
				AmmoCountTextValue.Text = weaponScript.GetBulletsLeft().ToString() + "/" + weaponScript.GetTotalBulletsLeft().ToString();
			}
		}
		
		// Mission elapsed time is copied from Timer each frame; EndLevel, the arcade stats and the
		// leaderboard code read it back.
		m_CurrentMission.SetMissionElapsedTime(Timer.m_ElapsedTime);
		
		// Crouch and stand buttons are exclusive: in cover the crouch button shows, otherwise the
		// stand button. When a player follower exists and reports no cover, both hide; without a
		// follower only the stance decides.
		if(!Globals.gTutorialMode || (Globals.gTutorialMode && bTEnableCrouchButton == true))
		{
			//CrouchButton
			if(EnemyGlobal.gPlayerFollower != null)
			{
				if(EnemyGlobal.gPlayerFollower.m_isCoverPresent == true)
				{
					if(m_PlayerData.IsInCover())
					{	
						hCrouchButton.gameObject.SetActiveRecursively(true);
						hStandButton.gameObject.SetActiveRecursively(false);
					}
					else
					{
						hStandButton.gameObject.SetActiveRecursively(true);
						hCrouchButton.gameObject.SetActiveRecursively(false);
					}
				}//if(EnemyGlobal.gPlayerFollower.m_isCoverPresent == true)
				else
				{
					hCrouchButton.gameObject.SetActiveRecursively(false);
					hStandButton.gameObject.SetActiveRecursively(false);
				}//ELSE if(EnemyGlobal.gPlayerFollower.m_isCoverPresent == true)
			}//if(EnemyGlobal.gPlayerFollower != null)
			else
			{
				if(m_PlayerData.IsInCover())
				{	
					hCrouchButton.gameObject.SetActiveRecursively(true);
					hStandButton.gameObject.SetActiveRecursively(false);
				}
				else
				{
					hStandButton.gameObject.SetActiveRecursively(true);
					hCrouchButton.gameObject.SetActiveRecursively(false);
				}
			}//ELSE if(EnemyGlobal.gPlayerFollower != null)
		}//if(!Globals.gTutorialMode || (Globals.gTutorialMode && bTEnableCrouchButton == true))		
		
		// Slider values are copied into Globals and PlayerPrefs every frame once
		// InitSettingsScreen has bound the sliders.
		UpdateSoundVolume();
		UpdateMusicVolume();
		UpdateMouseSensitivity();
		
		// Escape: during play outside a tutorial it pauses; on the pause menu it closes an open
		// popup with 'no' or resumes; on any other screen it closes an open popup or goes back.
		if(Input.GetKeyDown (KeyCode.Escape))
		{		
			if(state.gameState == eGameState.GS_INGAME && Globals.gTutorialMode != true)
			{
				onTapPause();
			}
			else if(state.gameState == eGameState.GS_PAUSE_MENU  && currentIGS == "PauseMenu")
			{
				if(bInShowPopup == true)
				{
					NotificationPopupNoClick();
				}
				else
				{
					OnTapResume();
				}
			}
			else
			{
				if(bInShowPopup == true)
				{
					NotificationPopupNoClick();
				}
				else
				{
					onTapBack();
				}
			}
		}
		
		// Head Shot in a row
		if( m_CurrentMission.GetTargetBodyPartShotCount(0) > m_currentenemyheadShot)
		{
			m_currentenemyheadShot = m_CurrentMission.GetTargetBodyPartShotCount(0);
			
			Globals.DEBUG_LOG("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@HEAD SHOT" + m_CurrentMission.GetEnemyTypeOnHeadShot());
			
			switch(m_CurrentMission.GetEnemyTypeOnHeadShot())
			{
			case eEnemyType.BlackSynth:
			case eEnemyType.GreySynth:
			case eEnemyType.Lori:
			case eEnemyType.BlackCop:
			case eEnemyType.Cohegan:
			case eEnemyType.GreyCop:
				
				launchGUIFadeOut(50);
				
				break;	
				
			case eEnemyType.WhiteSynth:
			case eEnemyType.WhiteCop:
			case eEnemyType.RedSynth:
			case eEnemyType.RedCop:
				
				launchGUIFadeOut(100);
				break;
			}//switch(m_CurrentMission.GetEnemyTypeOnHeadShot())
			
			m_CurrentMission.ResetEnemyTypeOnHeadShot();
		}//if(m_CurrentMission.GetTargetBodyPartShotCount(0) > m_currentenemyheadShot)
		
		if (Globals.eGameMode == GameMode.ARCADE_MODE)
		{
			// A pending time bonus, any value above -1, starts the timer pulse and shows '+N SEC.'
			// once, then is reset to -1.
			if (Globals.showArcadeModeTimeBonus > -1)
			{	
				m_timeScaling = true;
				
				ShowArcadeModeTimeBonus();
				Globals.showArcadeModeTimeBonus = -1;
			}
			
			// Arcade time-out: the run counts as not completed, the effect texts stop rendering, a
			// time-up fade is spawned, and gameState leaves GS_INGAME so this block runs only
			// once.
			if(state.gameState == eGameState.GS_INGAME && Globals.arcadeModeTimeRemaining <= 0)
			{
				Globals.bIsMissionCompleted = false;
				
				hEZGUIVFXDoubleDamage.gameObject.renderer.enabled = false;
				hEZGUIVFXHeadShot.gameObject.renderer.enabled = false;
				hEZGUIVFXNewRecordSet.gameObject.renderer.enabled = false;
				hEZGUIVFXTimeSurvived.gameObject.renderer.enabled = false;
				hEZGUIVFX_TimeBonus.gameObject.renderer.enabled = false;
				// show splash screen 
				Instantiate( Utility.LoadResource("ScreenFadeTimeUp", LoadAssetBundles.abResources) );
				
				state.gameState = eGameState.GS_MISSION_OVER;
			}
			
			// Time-survived popup whenever the seconds field is a multiple of 30 and the popup is
			// not already active, which includes second 0 of each minute.
			if (Timer.m_Secs % 30 == 0 && hEZGUIVFXTimeSurvived.gameObject.active != true)
			{
				ShowArcadeModeTimeSurvived();
			}
			
			// New-record popup once the elapsed time beats the stored arcade best, kept on fantasy
			// 1 mission 0; the flag stops it from showing twice in one run.
			if (!m_bNewRecordSetPopupShown && m_PlayerData.m_FantasyData[1].m_MissionData[0].GetBestTimeToCompleteMissionInSecs() < Timer.m_ElapsedTime)
			{
				ShowArcadeModeNewRecordSet();
				m_bNewRecordSetPopupShown = true;
			}
		}
		
		// The double-damage flag, set by ActivateBooster, shows the popup once and is then
		// cleared.
		if(EnemyGlobal.gIsBulletHitWhenDoubleDamage == true)
		{
			ShowDoubleDamage();
			EnemyGlobal.gIsBulletHitWhenDoubleDamage = false;
		}
		
		int nweaponID = hWeaponManager.GetComponent<WeaponManager>().weaponToSelect;
		
		// An empty sidearm, with no loaded and no reserve bullets, shows the localized out-of-ammo
		// text and switches weapon; this repeats every frame while the active weapon is such a
		// sidearm.
		if (obj_weapon.m_Weapons[weaponIndex].GetWeaponCategory() == eWeaponCategory.SECONDARY && (weaponScript.GetTotalBulletsLeft() + weaponScript.GetBulletsLeft() ) <= 0 )
		{
			hEZGUIVFXOutOfAmmo.gameObject.SetActiveRecursively(true);
			string text;
			Globals.gtxtRresources.TryGetValue("out_of_ammo",out text);
			hEZGUIVFXOutOfAmmo.gameObject.GetComponent<SpriteText>().Text = "" + text;
			
			ChangeWeapon();
		}
		
	}//void Update()
	
	// Arcade Mode
	void ShowArcadeModeNewRecordSet()
	{
		string text;
		Globals.gtxtRresources.TryGetValue("arcadeMode_new_record_set",out text);
		hEZGUIVFXNewRecordSet.gameObject.GetComponent<SpriteText>().Text = text;
		hEZGUIVFXNewRecordSet.gameObject.GetComponent<SpriteText>().color = Color.yellow;
		hEZGUIVFXNewRecordSet.gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Shows the elapsed time rounded down to whole half-minutes: minutes * 2 plus seconds / 30
	/// counts half-minute blocks, times 30 gives seconds. Example: 2 min 30 s gives (4 + 1) * 30 =
	/// 150, followed by the localized suffix.
	/// </summary>
	void ShowArcadeModeTimeSurvived()
	{
		string text;
		Globals.gtxtRresources.TryGetValue("arcadeMode_sec_survived",out text);
		hEZGUIVFXTimeSurvived.gameObject.GetComponent<SpriteText>().Text = ((Timer.m_Min * 2) + (Timer.m_Secs / 30)) * 30 + " " + text;
		hEZGUIVFXTimeSurvived.gameObject.SetActiveRecursively(true);
		Globals.DEBUG_LOG("showing ShowArcadeModeTimeSurvived");
	}
	
	/// <summary>
	/// Shows the bonus seconds as '+N SEC.'; Update calls this before it resets the bonus value to
	/// -1.
	/// </summary>
	void ShowArcadeModeTimeBonus()
	{	
		hEZGUIVFX_TimeBonus.gameObject.GetComponent<SpriteText>().Text = "+" + Globals.showArcadeModeTimeBonus + " SEC.";
		hEZGUIVFX_TimeBonus.gameObject.SetActiveRecursively(true);
		
		Globals.DEBUG_LOG("showing ShowArcadeModeTimeBonus");
	}
	
	//Double Damage Booster
	void ShowDoubleDamage()
	{
		hEZGUIVFXDoubleDamage.gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Shows the head-shot popup, but only when the stored transform has the name Start searched
	/// for.
	/// </summary>
	void launchGUIFadeOut(int iPoints)
	{
		Globals.DEBUG_LOG("launchGUIFadeOut");
		
		if(hEZGUIVFXHeadShot.gameObject.name.Equals("EZGUIVFXHeatShot"))
		{
			hEZGUIVFXHeadShot.gameObject.SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// Copies the music slider into Globals and PlayerPrefs; returns at once until
	/// InitSettingsScreen has bound the slider.
	/// </summary>
	void UpdateMusicVolume()
	{
		if(musicBarComp == null)
			return;
		
		Globals.gMusicVol = musicBarComp.Value;
		PlayerPrefs.SetFloat("music_volume",Globals.gMusicVol);
		
	}
	
	/// <summary>
	/// Copies the effects slider into Globals and PlayerPrefs and applies it to the menu sound
	/// manager.
	/// </summary>
	void UpdateSoundVolume()
	{
		if(soundBarComp == null)
			return;
		
		Globals.gSoundVol = soundBarComp.Value;
		PlayerPrefs.SetFloat("sound_volume",Globals.gSoundVol);
		sm.SetVolume(Globals.gSoundVol);	
	}
	
	/// <summary>
	/// Mouse sensitivity is set through Globals.SetMouseSensitivity, and the value saved is then
	/// read back from Globals.gMouseSensitivity.
	/// </summary>
	void UpdateMouseSensitivity()
	{
		if(mouseSensitivityBarComp == null)
			return;
		
		Globals.SetMouseSensitivity(mouseSensitivityBarComp.Value);
		PlayerPrefs.SetFloat("mouse_sensitivity",Globals.gMouseSensitivity);
		
	}
	
	/// <summary>
	/// Handler for the left and right weapon buttons. It refuses to switch when the weapon at
	/// lastWeaponToSelect is a sidearm with no bullets at all, otherwise it calls ChangeWeapon.
	/// </summary>
	void ChangeWeaponLeftRightBtn()
	{
		int nCurrWeapID = hWeaponManager.GetComponent<WeaponManager>().lastWeaponToSelect;
		
		WeaponBase weaponScript = EnemyGlobal.gWeaponManager.weaponsInUse[nCurrWeapID].GetComponent<WeaponBase>();
		if (obj_weapon.m_Weapons[weaponScript.GetComponent<WeaponIndex>().setWeapon].GetWeaponCategory() == eWeaponCategory.SECONDARY && (weaponScript.GetTotalBulletsLeft() + weaponScript.GetBulletsLeft() ) <= 0 )
		{
			return;
		}
		ChangeWeapon();
	}//void ChangeWeaponLeftRightBtn()
	
	/// <summary>
	/// Cycles the weapon manager to its next weapon and swaps the HUD icon: the WeaponImages child
	/// at the old weapon's id is hidden and the one at the new id is shown. With one weapon in use
	/// nothing happens. It also closes the weapon-switch tutorial step when that step is current.
	/// </summary>
	void ChangeWeapon()
	{
		int NoOfWeaponsInUse = hWeaponManager.GetComponent<WeaponManager>().weaponsInUse.Length;
		
		if(NoOfWeaponsInUse == 1)
			return;
		
		hWeaponManager.GetComponent<WeaponManager>().GunChange();
		
		int nCurrWeapID = hWeaponManager.GetComponent<WeaponManager>().lastWeaponToSelect;
		GameObject lastWeaponActive = hWeaponManager.GetComponent<WeaponManager>().weaponsInUse[nCurrWeapID];
		nCurrWeapID = lastWeaponActive.GetComponent<WeaponIndex>().setWeapon;
		WeaponImages.GetChild(nCurrWeapID).gameObject.SetActiveRecursively(false);
		Globals.DEBUG_LOG(" First Weapon Index    " + nCurrWeapID);
		
		nCurrWeapID = hWeaponManager.GetComponent<WeaponManager>().weaponToSelect;
		GameObject currentWeaponActive=  hWeaponManager.GetComponent<WeaponManager>().weaponsInUse[nCurrWeapID];	
		nCurrWeapID = currentWeaponActive.GetComponent<WeaponIndex>().setWeapon;
		WeaponImages.GetChild(nCurrWeapID).gameObject.SetActiveRecursively(true);
		Globals.DEBUG_LOG(" First Weapon Index    " + nCurrWeapID);
		
		if(Globals.gTutorialMode == true && currentTutorialPopup == (int)eTutorials.WEAPON_SWITCH_BUTTON_TUTORIAL)
		{
			disableTutorial();
			resetBounceEffect();
		}
		
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.WeaponSwitch,EnemyGlobal.gPlayer.transform.position,true);
	}//void ChangeWeapon()
	
	
	
	/// <summary>
	/// Ignored while a screen fade runs. Saves health and armour, opens the pause menu, stops the
	/// mission timer, freezes the game with time scale 0 and sets the pause state.
	/// </summary>
	void onTapPause()
	{
		if (ScreenFader.ms_FaderActive == true)
			return;
		
		sm.PlaySound(eSound.ButtonClick);
		Globals.DEBUG_LOG("onTapPause");
		state = GameObject.Find("Startup").GetComponent<GameState>();
		
		EnemyGlobal.gPlayer.GetComponent<CharDamage>().DumpPlayerHealthArmorData();

		ShowPauseMenu();
		Timer.PauseTimer();
		Time.timeScale = 0f;
		state.gameState = eGameState.GS_PAUSE_MENU;
		
		// Mission challenges do not apply in arcade mode, so the pause-menu button is disabled and
		// its label greyed.
		if (Globals.eGameMode == GameMode.ARCADE_MODE)
		{
			Transform temptr = hPauseMenu.transform.FindChild("MissionChallengesBtn");
			
			GameObject tempobj = hPauseMenu.transform.FindChild("MissionChallengesBtn").gameObject;
			tempobj.GetComponent<UIButton>().controlIsEnabled = false;
			
			tempobj = tempobj.transform.FindChild("MissionChallangeHeaderTxt").gameObject;			
			tempobj.GetComponent<SpriteText>().Color = Color.gray;
		}

		// Ad content request for the pause placement when ads are enabled.
		if( Globals.gPlayheaven == true )
		{
			Globals.DEBUG_LOG("Here in pause menu ads display!.");
			PlayHavenManager.instance.ContentRequest("pause_menu");
		}
		
		//Reset to cleander screen
		if(Globals.gTutorialMode != true)
		{
			healthLowGlowingbooodSplash.gameObject.SetActiveRecursively(false);
			healthLowGlowingbooodSplash.enable = false;

			hEZGUIVFXNewRecordSet.gameObject.SetActiveRecursively(false);
			hEZGUIVFXTimeSurvived.gameObject.SetActiveRecursively(false);
			hEZGUIVFXHeadShot.gameObject.SetActiveRecursively(false);
			hEZGUIVFXOutOfAmmo.gameObject.SetActiveRecursively(false);
			hEZGUIVFX_TimeBonus.gameObject.SetActiveRecursively(false);
			hEZGUIVFXDoubleDamage.gameObject.SetActiveRecursively(false);
			
			if(hEZGUIVFXTEXT != null)
				hEZGUIVFXTEXT.gameObject.SetActiveRecursively(false);
		}
	}//void onTapPause()
	
	void OnTapInGameSetting()
	{
		sm.PlaySound(eSound.ButtonClick);
		Globals.DEBUG_LOG("OnTapInGameSetting");
		
		// The settings screen replaces the current screen; Back returns to the pause menu.
		ShowSettingsScreen();
	}
	
	
	/// <summary>
	/// Starts the loading overlay and picks the next scene. With storyboards on and enabled for
	/// this mission, missions 3, 4, 5, 8, 9, 10 and 11, or any mission whose first resume point is
	/// not "-1", go to the StoryBoard scene; every other case returns to MenuSystem. Each path
	/// loads the Loading scene with gNextLeveltoLoad naming the target.
	/// </summary>
	void OnTapInGameNextLevel()
	{
		sm.PlaySound(eSound.ButtonClick);
		Globals.DEBUG_LOG("OnTapInGameNextLevel");
		
		StartCoroutine("LoadingScreen", 0.2);
		Globals.moveToLevelSectionScreen = true;
		
		if(Globals.isStoryBoardEnable)
		{
			
			Globals.isFirstResumepointReached = true;
			Globals.isFirstResumepointAchived = true;
			
			int value = obj_sbd.m_storyboardLevelData[m_PlayerData.GetMissionNo()].GetStoryBoardEnable();
			
			int showonstart = obj_sbd.m_storyboardLevelData[m_PlayerData.GetMissionNo()].GetShowOnStart();
			
			if (value ==1)
			{
				Globals.DEBUG_LOG("QQQQQQQQQQQQQQQQQQQQQCURRENTLY RSTORY BOARD START::"+m_PlayerData.GetMissionNo());
				string resCheck = obj_sbd.m_storyboardLevelData[m_PlayerData.GetMissionNo()].GetResumepointInLevel(0);
				
				Globals.DEBUG_LOG("QQQQQQQQQQQQQQQQQQQQQCURRENTLY RSTORY BOARD START::" + resCheck);
				if(m_PlayerData.GetMissionNo()==10 || m_PlayerData.GetMissionNo()==8 || m_PlayerData.GetMissionNo()==11 || m_PlayerData.GetMissionNo()==9 || m_PlayerData.GetMissionNo()==4  || m_PlayerData.GetMissionNo()==5 || m_PlayerData.GetMissionNo()==3 || resCheck !="-1")
				{
					Globals.g_bIsSBOnEndEnabled = true;
					Globals.gNextLeveltoLoad = "StoryBoard";
					
					Globals.DEBUG_LOG("QQQQQQQQQQQQQQQQQQQQQCURRENTLY RSUME POINT IS THEIR STORY BOARD START::"+Globals.currentResumepoint.Equals("-1"));
					
					Application.LoadLevel("Loading");
					
					// The IGS key records GameStatsScreen.
					setIGSScreen("GameStatsScreen");
				}
				else
				{
					Globals.DEBUG_LOG("Globals.isStoryBoardEnable DISABLE::"+Globals.isStoryBoardEnable);
					Globals.g_bIsSBOnEndEnabled = false;
					
					StartCoroutine("LoadingScreen", 0.2);
					Globals.moveToLevelSectionScreen = true;
					
					Application.LoadLevel("Loading");
					Globals.gNextLeveltoLoad = "MenuSystem";
				}
			}//if (value ==1)
			else
			{
				Globals.g_bIsSBOnEndEnabled = false;
				Globals.DEBUG_LOG("Globals.isStoryBoardEnable DISABLE::"+Globals.isStoryBoardEnable);
				
				StartCoroutine("LoadingScreen", 0.2);
				Globals.moveToLevelSectionScreen = true;
				
				Application.LoadLevel("Loading");
				Globals.gNextLeveltoLoad = "MenuSystem";
			}//else if (value ==1)
		}//if(Globals.isStoryBoardEnable)
		else
		{
			Globals.g_bIsSBOnEndEnabled = false;
			Globals.DEBUG_LOG("Globals.isStoryBoardEnable DISABLE::"+Globals.isStoryBoardEnable);
			
			StartCoroutine("LoadingScreen", 0.2);
			Globals.moveToLevelSectionScreen = true;
			
			Application.LoadLevel("Loading");
			Globals.gNextLeveltoLoad = "MenuSystem";
		}
	}//void OnTapInGameNextLevel()
	
	/// <summary>
	/// Asks for restart confirmation with a yes/no popup, answered in NotificationPopupViewClick
	/// under NOTIFY_RESTART_GAME, and refills the primary and secondary reserves to their maximum
	/// at tap time, before the answer.
	/// </summary>
	void OnTapInGamereplay()
	{
		Globals.isStoryBoardEnable = false;
		sm.PlaySound(eSound.ButtonClick);
		Globals.DEBUG_LOG("OnTapInGamereplay");
		
		currentPopUpScreen = NotifyPopUpScreen.NOTIFY_RESTART_GAME;
		string str;
		Globals.gtxtRresources.TryGetValue("replay_mission_msg",out str);	
		ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO,str,string.Empty,null);

		Weapon hGunController = Weapon.Instance;
		if( m_PlayerData.GetPrimaryWeapon() != eWeapons.NONE)
		{
			int bulletSize = hGunController.m_Weapons[(int)m_PlayerData.GetPrimaryWeapon()].GetMaxBulletsAvailiable();
			hGunController.m_Weapons[(int)m_PlayerData.GetPrimaryWeapon()].SetTotalBulletsAvailable(bulletSize);
			Globals.DEBUG_LOG(" initial Pri Bullets " + bulletSize + "Name " + hGunController.m_Weapons[(int)m_PlayerData.GetPrimaryWeapon()].GetWeaponName());
		}
		
		if( m_PlayerData.GetSecondaryWeapon() != eWeapons.NONE)
		{
			int bulletSize = hGunController.m_Weapons[(int)m_PlayerData.GetSecondaryWeapon()].GetMaxBulletsAvailiable();
			hGunController.m_Weapons[(int)m_PlayerData.GetSecondaryWeapon()].SetTotalBulletsAvailable(bulletSize);
			Globals.DEBUG_LOG("  initial sec Bullets " + bulletSize + "Name " + hGunController.m_Weapons[(int)m_PlayerData.GetSecondaryWeapon()].GetWeaponName());
		} 
	}//void OnTapInGamereplay()
	
	
	/// <summary>
	/// Leaves the current screen, returns to the HUD, restores time scale 1 and the in-game state,
	/// hides any effect popups left from before the pause, and restarts the mission timer.
	/// </summary>
	void OnTapResume()
	{	
		Globals.isStoryBoardEnable = false;
		Globals.DEBUG_LOG("OnTapResume");
		sm.PlaySound(eSound.ButtonClick);
		state = GameObject.Find("Startup").GetComponent<GameState>();
		
		HideCurrentScreen();
		ShowHudMenu();	
		
		Time.timeScale = 1f;
		state.gameState = eGameState.GS_INGAME;
		if( hEZGUIVFXHeadShot != null )
		{
			hEZGUIVFXHeadShot.gameObject.SetActiveRecursively(false);
		}//if( hEZGUIVFXHeadShot != null )
		
		if( hEZGUIVFXNewRecordSet != null )
		{
			hEZGUIVFXNewRecordSet.gameObject.SetActiveRecursively(false);
		}//if( hEZGUIVFXNewRecordSet != null )
		
		if( hEZGUIVFXTimeSurvived != null )
		{
			hEZGUIVFXTimeSurvived.gameObject.SetActiveRecursively(false);
		}//if( hEZGUIVFXTimeSurvived != null )
		
		if( hEZGUIVFXOutOfAmmo != null )
		{
			hEZGUIVFXOutOfAmmo.gameObject.SetActiveRecursively(false);
		}//if( hEZGUIVFXOutOfAmmo != null )
		
		if( hEZGUIVFX_TimeBonus != null )
		{
			hEZGUIVFX_TimeBonus.gameObject.SetActiveRecursively(false);
		}//if( hEZGUIVFX_TimeBonus != null )
		
		if( hEZGUIVFXDoubleDamage != null )
		{
			hEZGUIVFXDoubleDamage.gameObject.SetActiveRecursively(false);
		}//if( hEZGUIVFXDoubleDamage != null )
		
		Timer.ResumeTimer();
	}//void OnTapResume()
	
	/// <summary>
	/// Hides the current screen and asks for restart confirmation; the answer handlers act on
	/// NOTIFY_RESTART_GAME.
	/// </summary>
	void OnTapRestart(int buttonIndex)
	{
		//Disable to Mission Over screen, Show up pop
		HideCurrentScreen();	
		currentPopUpScreen = NotifyPopUpScreen.NOTIFY_RESTART_GAME;
		string str;
		Globals.gtxtRresources.TryGetValue("restart_game_msg",out str);	
		ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO,str,string.Empty,null);
	}//void OnTapRestart(int buttonIndex)
	
	/// <summary>
	/// Same restart confirmation as OnTapRestart, with the retry message text.
	/// </summary>
	void OnTapRety(int buttonIndex)
	{	
		HideCurrentScreen();
		
		currentPopUpScreen = NotifyPopUpScreen.NOTIFY_RESTART_GAME;
		string text;
		Globals.gtxtRresources.TryGetValue("retry_game_msg",out text);
		ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO,text,string.Empty,null);
	}//void OnTapRety(int buttonIndex)
	
	
	/// <summary>
	/// Opens the leaderboard whose id is the enum member's name as a string.
	/// </summary>
	void OnTapLeaderBoard()
	{
		CPlayphone.ShowLeaderboard(eLeaderBoard.TIME_ATTACK_MODE_MAX_TIME_SURVIVED.ToString());
	}
	/// <summary>
	/// Help replaces the current screen and opens on the controls list.
	/// </summary>
	void OnTapIngameHelp()
	{
		sm.PlaySound(eSound.ButtonClick);
		Globals.DEBUG_LOG("OnTapIngameHelp");
		
		HideCurrentScreen();
		ShowHelpScreen();
	}
	
	
	/// <summary>
	/// Re-evaluates the objectives first so the list shows current ticks, then rebuilds the list
	/// for this mission and opens it; index 0 gives a Back button, any other value a Next button.
	/// </summary>
	void OnTapMissionChallenges(int index)
	{
		m_MissionObjectives.CheckAllObjsOnGameEnd();
		
		sm.PlaySound(eSound.ButtonClick);
		Globals.DEBUG_LOG("OnTapMissionChallenges");
		UpdateAddtionalObjetive(m_PlayerData.GetMissionNo());
		ShowMissionChallanges(index);
	}
	
	/// <summary>
	/// Adds this level's play time to the mission total, saves it, clears the tutorial flag and
	/// loads MenuSystem through the Loading scene, restoring time scale 1.
	/// </summary>
	void OnTapMainMenuFromSurvivalModeStatScreen()
	{
		m_CurrentMission.IncrementTimeSpentInLvlByValue((int)Timer.m_PlayTime);
		Timer.ResetPlayTimer();
		m_PlayerData.SaveTotalTimeSpentInLevel();
		m_PlayerData.m_TutorialModeActive = false;
		//set this to false so that section screen doesnt come up in the front end
		Globals.moveToLevelSectionScreen = false;
		sm.PlaySound(eSound.ButtonClick);
		Globals.DEBUG_LOG("OnTapLoadMainMenu");
		HideCurrentScreen();
		Globals.gNextLeveltoLoad = "MenuSystem";
		StartCoroutine("LoadingScreen", 0);
		Application.LoadLevel("Loading");
		Time.timeScale = 1.0f;
	}
	
	/// <summary>
	/// Asks to quit to the main menu. Index 3 marks the request as coming from the mission-fail
	/// screen, so confirming it sends no quit analytics event.
	/// </summary>
	void OnTapLoadMainMenu(int index)
	{
		Globals.DEBUG_LOG("======OnTapLoadMainMenu=====" + index);
		sm.PlaySound(eSound.ButtonClick);
		HideCurrentScreen();
		
		currentPopUpScreen = NotifyPopUpScreen.NOTIFY_MAIN_MENU;
		string str;
		Globals.gtxtRresources.TryGetValue("quit_main_menu_msg",out str);
		ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO,str,string.Empty,null);
		
		if(index == 3)
		{
			IsComingFromMissonFail = true;
		}
		else
		{
			IsComingFromMissonFail = false;
		}
	}
	
	/// <summary>
	/// Asks to restart from the last checkpoint; the answer is handled under
	/// NOTIFY_RESTART_LAST_CHECK_POINT.
	/// </summary>
	void OnTapLastChkPoint()
	{
		sm.PlaySound(eSound.ButtonClick);
		Globals.DEBUG_LOG("OnTapLastChkPoint");
		HideCurrentScreen();
		
		currentPopUpScreen = NotifyPopUpScreen.NOTIFY_RESTART_LAST_CHECK_POINT;
		string str;
		Globals.gtxtRresources.TryGetValue("last_check_point_msg",out str);
		ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO,str,string.Empty,null);
	}
	
    /// <summary>
    /// Starts the fade panel's fade-out and deactivates the panel 0.3 s later in scaled time.
    /// </summary>
    private System.Collections.IEnumerator FadeOut()
    {
        fadePanel.GetComponentInChildren<FadeInOut>().FadeOut();
        yield return new WaitForSeconds(0.3f);
        fadePanel.SetActiveRecursively (false);
    }

    /// <summary>
    /// Covers a scene change: hides the HUD and fade panel, shows the loading overlay with the
    /// title logo for the saved language, waits delay, fades the overlay, waits delay again and
    /// hides it. WaitForSeconds counts scaled time, so the waits do not advance while time scale is
    /// 0.
    /// </summary>
    private IEnumerator LoadingScreen(float delay)
    {
        hUIcamera = Utility.FindTransform(transform, "CameraGUI", false).GetComponent<Camera>();
        hHudMenu.gameObject.SetActiveRecursively(false);
		fadePanel.SetActiveRecursively (false);
		loading.SetActiveRecursively (true);
		int languageIndex = PlayerPrefs.GetInt ("Language");
		ChangeLogo((Languages)languageIndex, "loading_title");
	
        Globals.DEBUG_LOG("LoadingScreen");	
        yield return new WaitForSeconds(delay);
        FadeInOut FIO = loading.GetComponentInChildren<FadeInOut>();
        if(FIO != null)
        {
            FIO.FadeOut();
        }
        yield return new WaitForSeconds(delay);
        loading.SetActiveRecursively(false);
    }
	
	/// <summary>
	/// Back from settings, help or the challenge list returns to the pause menu, except once the
	/// mission is over, when nothing happens.
	/// </summary>
	private void onTapBack()
	{
		sm.PlaySound(eSound.ButtonClick);
		Globals.DEBUG_LOG("BACK PRESS::" + currentIGS);
		switch(currentIGS)
		{
		case "Settingsscreen":
		case "HelpScreen":
		case "MissionChallengeScreen":
			if(state.gameState != eGameState.GS_MISSION_OVER)
			{	
				HideCurrentScreen();
				ShowPauseMenu();	
			}			
			break;
			
		default:
			break;
		}
	}//private void onTapBack()
	
	/// <summary>
	/// Next on the challenge list opens the stats screen; on other screens it only plays the click.
	/// </summary>
	private void onTapNext()
	{
		sm.PlaySound(eSound.ButtonClick);
		Globals.DEBUG_LOG("currentIGS::" + currentIGS);
		switch(currentIGS)
		{
		case "MissionChallengeScreen":
			OnTapGameStatsScreen();
			break;
		}
	}
	
	void InitGameStatsScreen()
	{
		hGameStatsScreen.gameObject.SetActiveRecursively(false);
	}
	
	void HideGameStatsScreen()
	{
		hGameStatsScreen.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// End-of-level entry called by EndLevel with index 1: freezes time, rebuilds and opens the
	/// challenge list with Next, and when this run won the gold bars writes a bottom-bar line built
	/// from two text resources around the mission's gold-bar bonus, such as '&lt;win text&gt; 3
	/// &lt;gold bars text&gt;'.
	/// </summary>
	public void OnTapMissionObjectivesScreen(int index)
	{
		sm.PlaySound(eSound.PopUpDisplay);
		
		Time.timeScale = 0f;
		hNext_bt.gameObject.SetActiveRecursively(true);
		UpdateAddtionalObjetive(m_PlayerData.GetMissionNo());
		ShowMissionChallanges(index);
        
		if(m_bGoldBarWonWithThisAttempt)
		{
			string str1 = null, str2 = null;
			
			Globals.gtxtRresources.TryGetValue("gold_bars_win_text", out str1);
			Globals.gtxtRresources.TryGetValue("gold_bars_text", out str2);
			
			FantasyData fData = m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()];
			str1 += " " + fData.m_MissionData[m_PlayerData.GetMissionNo()].GetGoldBarBonus().ToString() + " " + str2;
			
			Debug.Log ("ptext = " + str1);
			this.SetBottombarText(str1);
		}
	}
	
	/// <summary>
	/// Freezes time and swaps the current screen for the stats screen.
	/// </summary>
	public void OnTapGameStatsScreen()
	{
		Globals.DEBUG_LOG("CALL BACK OnTapGameStatsScreen");
		sm.PlaySound(eSound.PopUpDisplay);
		Time.timeScale = 0.0f;
		HideCurrentScreen();
		ShowGameStatsScreen();
	}
	
	/// <summary>
	/// Fills and shows the story stats screen, unlocks the next level when this mission is the
	/// highest unlocked one, and sets gCurrentLevelNo to the following mission.
	/// </summary>
	public void ShowGameStatsScreen()
	{
		sm.PlaySound(eSound.PopUpDisplay);
		
		UpdateGameStatsScreen();
		hGameStatsScreen.gameObject.SetActiveRecursively(true);
		currentIGS = "GameStatsScreen";
		SetGlobleButtons();
		
		// Example with 12 levels and 3 unlocked: finishing mission index 2 raises the count to 4
		// and shows the unlock text in the bottom bar; finishing mission 1 changes nothing. While
		// not every level is unlocked, the count is saved under TR_LVL_UNLOCK.
		if( Globals.gLevelsUnlocked < Globals.gTotalLevels)
		{
			Globals.DEBUG_LOG("OnTapInGameNextLevel::"+m_PlayerData.GetMissionNo()+"::Globals.gLevelsUnlocked::"+Globals.gLevelsUnlocked);
			if(m_PlayerData.GetMissionNo() == (Globals.gLevelsUnlocked -1))
			{
				Globals.gLevelsUnlocked = Globals.gLevelsUnlocked + 1;
				//notify alert and show bottom notification
				string ptext = null;
				Globals.gtxtRresources.TryGetValue("unlocked_level_text",out ptext);					
				
				Debug.Log ("ptext = " + ptext);
				ShowHidebottomBar(true);
				SetBottombarText(ptext);
			}
			PlayerPrefs.SetInt("TR_LVL_UNLOCK",Globals.gLevelsUnlocked);
		}
		
		//cal the next levele and load
		if (m_PlayerData.GetMissionNo() < (Globals.gTotalLevels-1))
		{
			Globals.gCurrentLevelNo = m_PlayerData.GetMissionNo() + 1;
		}
		else
		{
			Globals.gCurrentLevelNo = 0;	
		}
	}
	
	/// <summary>
	/// Writes the story stats rows under panel_bg/GS_1 by child index: grade, time, coin bags, head
	/// shots, kills and total. Each row has a label as child 0, a value as child 1 and a coin
	/// amount as child 2; the amounts are the bonuses EndLevel stored on the mission.
	/// </summary>
	void UpdateGameStatsScreen()
	{
		string str, strCoinsBuff;// Coins text 
		
		Globals.gtxtRresources.TryGetValue("coins_header_txt",out strCoinsBuff);
		
		Transform tgsCapture  = hGameStatsScreen.FindChild("panel_bg").FindChild("GS_1");
		
		// first child
		Transform firstChild  = tgsCapture.GetChild(0);
		Globals.gtxtRresources.TryGetValue("game_end_stats1",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text =  "" + str;
		Globals.gtxtRresources.TryGetValue(m_CurrentMission.GetMissionGrade().ToString(),out str);
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "";
		// Grade bonus shown with the lower-cased coin label.
		firstChild.GetChild(2).GetComponent<SpriteText>().Text = m_CurrentMission.m_GradeBonus.ToString() + " " + strCoinsBuff.ToLower();
		
		GameObject medals = firstChild.FindChild("Medals").gameObject;
		// Five medal buttons; medal i is active when i is at most the stored grade's enum value,
		// so a value of 2 lights GoldMedals1 to GoldMedals3.
		for (int i = 0; i < 5; ++i)
		{
			string strComp = "GoldMedals" + (i+1); 
			Transform tButton = medals.transform.FindChild(strComp); 
			Globals.DEBUG_LOG("tButton :" + tButton);
			
			UIButton button = tButton.GetComponent<UIButton>();
			Globals.DEBUG_LOG("button " + i + ":" + button);
			
			if (i <= (int)m_PlayerData.m_FantasyData[0].m_MissionData[m_PlayerData.GetMissionNo()].GetMissionGrade())
			{
				button.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
			}
			else 
			{
				button.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			}

		}//for (int i = 0; i < 5; ++i)	
		
		//saecond child
		firstChild = tgsCapture.GetChild(1);
		Globals.gtxtRresources.TryGetValue("game_end_stats2",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		
		// Allotted time split into minutes and seconds; 300 gives 05 : 00, shown after the run
		// time as 'mm : ss / 05 : 00'.
		int nMin = m_CurrentMission.GetTimeAllotedToFinishMission() / 60;
		int nSec = m_CurrentMission.GetTimeAllotedToFinishMission() % 60;
		
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "" + Timer.m_Min.ToString("#00") + " : " + Timer.m_Secs.ToString("#00") + " / " + nMin.ToString("#00") + " : " + nSec.ToString("#00");
		firstChild.GetChild(2).GetComponent<SpriteText>().Text = m_CurrentMission.m_TimeBonus.ToString() + " " + strCoinsBuff.ToLower();
		
		//third child
		firstChild = tgsCapture.GetChild(2);
		Globals.gtxtRresources.TryGetValue("game_end_stats3",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "" + m_CurrentMission.GetItemCollectedLocal(eItemsTypes.COIN_BAG);
		firstChild.GetChild(2).GetComponent<SpriteText>().Text = m_CurrentMission.m_CoinPickUpBonus.ToString() + " " + strCoinsBuff.ToLower();
		
		// Forth child
		firstChild = tgsCapture.GetChild(3);
		Globals.gtxtRresources.TryGetValue("game_end_stats4",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "" + m_CurrentMission.GetTargetBodyPartShotLocal(0);
		firstChild.GetChild(2).GetComponent<SpriteText>().Text = m_CurrentMission.m_HeadShotBonus.ToString() + " " + strCoinsBuff.ToLower();
		
		//fifth child
		firstChild = tgsCapture.GetChild(4);
		Globals.gtxtRresources.TryGetValue("game_end_stats5",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "" + m_CurrentMission.GetNoOfEnemyKilledLocal();
		firstChild.GetChild(2).GetComponent<SpriteText>().Text = m_CurrentMission.m_KillBonus.ToString() + " " + strCoinsBuff.ToLower();
		
		//sixth child
		firstChild = tgsCapture.GetChild(5);
		Globals.gtxtRresources.TryGetValue("total_bonus_text",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "=";
		firstChild.GetChild(2).GetComponent<SpriteText>().Text = m_CurrentMission.m_TotalBonus + " " + strCoinsBuff;
	}//void UpdateGameStatsScreen()
	
	// Arcade Mode
	void UpdateArcadeModeGameStatsScreenOnMissionOver()
	{
		string str;
		
		Transform tgsCapture  = hGameStatsScreen.FindChild("panel_bg").FindChild("GS_1");

		Globals.DEBUG_LOG("tr_obj child count = " + tgsCapture.childCount);
	
		// first child
		Transform firstChild  = tgsCapture.GetChild(0);
		Globals.gtxtRresources.TryGetValue("arcadeMode_kill_bonus",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		int data1 = (Globals.totalHeadShotCoins + Globals.totalBodyShotCoins) * 2;
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "" + data1;


		// Second child
		firstChild  = tgsCapture.GetChild(1);
		Globals.DEBUG_LOG("m_CurrentMission.GetAccuracy() :: " + m_CurrentMission.GetAccuracy());
		
		int data2 = (int)((data1 + (Globals.totalHeadShotCoins * 2) + (Timer.m_ElapsedTime * 3)) * m_CurrentMission.GetAccuracy()) / 100;
		Globals.gtxtRresources.TryGetValue("arcadeMode_accuracy",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "" + data2;
		
		//Third child
		firstChild  = tgsCapture.GetChild(2);
		Globals.gtxtRresources.TryGetValue("arcadeMode_headshot_bonus",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "" + (Globals.totalHeadShotCoins * 2);
		
		//Fourth Child
		firstChild  = tgsCapture.GetChild(3);
		Globals.gtxtRresources.TryGetValue("arcadeMode_time_bonus",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		int data3 = (int)(Timer.m_ElapsedTime  * 3);
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "" + data3;
		
		
		//Fifth Child
		firstChild = tgsCapture.GetChild(5);
		Globals.gtxtRresources.TryGetValue("total_bonus_text",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		int totalScore = data1 + (Globals.totalHeadShotCoins * 2) + (data3) + data2;
		totalScoreArcadeMode = totalScore;
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "" + totalScore;
		m_PlayerData.IncrementCoinsEarnedByValue(totalScore);
		m_PlayerData.IncrementCoinsOwnedByValue(totalScore);
		m_CurrentMission.IncrementCoinEarnedInMissionByValue(totalScore);

		
		//Sixth Child
		firstChild = tgsCapture.GetChild(4);
		Globals.gtxtRresources.TryGetValue("arcadeMode_time_survived",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		int timeSurvived = (int)(m_CurrentMission.GetMissionElapsedTime());
		
		// Time survived as mm:ss, e.g. 135 s shows 02:15; both texts turn green when the
		// new-record popup was shown this run.
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "" + (timeSurvived / 60) .ToString("#00") + ":" + (timeSurvived % 60).ToString("#00");
		if (m_bNewRecordSetPopupShown)
		{
			firstChild.GetChild(0).GetComponent<SpriteText>().Color = Color.green;
			firstChild.GetChild(1).GetComponent<SpriteText>().Color = Color.green;

		}
		
		//Seventh Child
		firstChild = tgsCapture.GetChild(6);
		Globals.gtxtRresources.TryGetValue("FANTASY_2_MISSION_1_OBJECTIVE2",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		int noOfEnemyKilled = m_CurrentMission.GetNoOfEnemyKilled();
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "" + noOfEnemyKilled;
		
		//Eigth Child
		firstChild = tgsCapture.GetChild(7);
		Globals.gtxtRresources.TryGetValue("arcadeMode_headshots_in_a_row",out str);
		firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str;
		int headShotKills = Globals.m_iCurrentMissionMaxContinuousHeadshots;
		firstChild.GetChild(1).GetComponent<SpriteText>().Text = "" + headShotKills;

		// The head-shot streak row turns green when the head-shot record popup was shown this run.
		if (Globals.m_bNewRecordHeadShotsPopupShown)
		{
			firstChild.GetChild(0).GetComponent<SpriteText>().Color = Color.green;
			firstChild.GetChild(1).GetComponent<SpriteText>().Color = Color.green;
		}
		
		//Nineth Child
		firstChild = tgsCapture.GetChild(8);
		
		// Child 8 shows the personal-record banner when either record was set this run; otherwise
		// its renderer is turned off.
		if (m_bNewRecordSetPopupShown || Globals.m_bNewRecordHeadShotsPopupShown)
		{
			Globals.gtxtRresources.TryGetValue("arcadeMode_new_personal_record",out str);
			firstChild.GetChild(0).GetComponent<SpriteText>().Text = "" + str.ToUpper();
			firstChild.GetChild(0).GetComponent<SpriteText>().Color = Color.green;
		}
		else
		{
			firstChild.GetChild(0).renderer.enabled = false;
		}
	}//void UpdateArcadeModeGameStatsScreenOnMissionOver()
	
	/// <summary>
	/// Keeps the larger of the stored and current best time and head-shot streak on fantasy 1
	/// mission 0. When a game-center object exists it submits streak, kills and time, then updates
	/// the local leaderboard cache: the larger value for time and streak, a running sum for kills.
	/// </summary>
	void SubmitArcadeModeScoresToLeaderBoard()
	{	
		if (m_PlayerData.m_FantasyData[1].m_MissionData[0].GetBestTimeToCompleteMissionInSecs() < m_CurrentMission.GetMissionElapsedTime())
		{	
			m_PlayerData.m_FantasyData[1].m_MissionData[0].SetBestTimeToCompleteMissionInSecs((int)m_CurrentMission.GetMissionElapsedTime());
		}
		
		if (m_PlayerData.m_FantasyData[1].m_MissionData[0].GetMaxHeadShotInRow() < m_CurrentMission.GetMaxHeadShotInRow())
		{	
			m_PlayerData.m_FantasyData[1].m_MissionData[0].SetMaxHeadShotInRow(m_CurrentMission.GetMaxHeadShotInRow());
		}
		
		if (m_PlayerData.m_GameCenter != null)
		{
			m_PlayerData.m_GameCenter.SubmitMissionTotalKills(eLeaderBoard.TIME_ATTACK_MODE_MAX_HEADSHOTS_IN_ROW, m_CurrentMission.GetMaxHeadShotInRow());
			m_PlayerData.m_GameCenter.SubmitMissionTotalKills(eLeaderBoard.TIME_ATTACK_MODE_TOTAL_CAREER_KILLS, m_CurrentMission.GetNoOfEnemyKilled());
			m_PlayerData.m_GameCenter.SubmitMissionBestTimeScores(eLeaderBoard.TIME_ATTACK_MODE_MAX_TIME_SURVIVED, (int)m_CurrentMission.GetMissionElapsedTime());
			
			if(m_PlayerData.m_GameCenterLeaderBoard[(int)eLeaderBoard.TIME_ATTACK_MODE_MAX_TIME_SURVIVED]  < (int)m_CurrentMission.GetMissionElapsedTime())
				m_PlayerData.m_GameCenterLeaderBoard[(int)eLeaderBoard.TIME_ATTACK_MODE_MAX_TIME_SURVIVED] = (int)m_CurrentMission.GetMissionElapsedTime();
			
			if(m_PlayerData.m_GameCenterLeaderBoard[(int)eLeaderBoard.TIME_ATTACK_MODE_MAX_HEADSHOTS_IN_ROW]  < m_CurrentMission.GetMaxHeadShotInRow())
				m_PlayerData.m_GameCenterLeaderBoard[(int)eLeaderBoard.TIME_ATTACK_MODE_MAX_HEADSHOTS_IN_ROW] = m_CurrentMission.GetMaxHeadShotInRow();
			
			m_PlayerData.m_GameCenterLeaderBoard[(int)eLeaderBoard.TIME_ATTACK_MODE_TOTAL_CAREER_KILLS] += m_CurrentMission.GetNoOfEnemyKilled();
			
			Globals.DEBUG_LOG("Subit scores method called for Arcade Mode");
		}
	}
	
	/// <summary>
	/// Writes score figures to the debug log only; nothing on screen changes.
	/// </summary>
	void ShowArcadeModeStats()
	{
		Globals.DEBUG_LOG ("////////////////////////////////////////////////////////////////////");
		Globals.DEBUG_LOG ("Kill Bonus     : " + (Globals.totalHeadShotCoins + Globals.totalBodyShotCoins)); 
		Globals.DEBUG_LOG ("Accuracy       : " + (0.5f * (Globals.totalHeadShotCoins + Globals.totalBodyShotCoins) / 2) );
		Globals.DEBUG_LOG ("HeadShot Bonus : " + (Globals.totalHeadShotCoins));
		Globals.DEBUG_LOG ("Time Bonus : " + (Timer.m_ElapsedTime * 5));
		Globals.DEBUG_LOG ("////////////////////////////////////////////////////////////////////");
	}
	
	void InitPauseMenu()
	{
		hPauseMenu.gameObject.SetActiveRecursively(false);	 
	}
	
	void HidePauseMenu()
	{
		hPauseMenu.gameObject.SetActiveRecursively(false);	 
	}
	
	/// <summary>
	/// Hides the current screen first, then shows the pause menu and its buttons.
	/// </summary>
	void ShowPauseMenu()
	{
		HideCurrentScreen();
		hPauseMenu.gameObject.SetActiveRecursively(true);	
		currentIGS = "PauseMenu";
		SetGlobleButtons();
	}
	
	void InitMissionOver()
	{
		hMissionOverScreen.gameObject.SetActiveRecursively(false);
	}
	
	void HideMissionOver()
	{
		hMissionOverScreen.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Mission-over display without the ad request. It freezes time; arcade mode scores the run,
	/// submits it and shows the arcade stats screen, while story mode computes a kill bonus of 50
	/// coins per kill (7 kills give 350), adds it to the coin counts and shows the mission-over
	/// screen. Both set currentIGS to MissionOver.
	/// </summary>
	public void ShowMissionOverWithOutAdd ()
	{
		Time.timeScale = 0.0f;
		sm.PlaySound(eSound.PopUpDisplay);		
		if (Globals.eGameMode == GameMode.ARCADE_MODE)
		{
			UpdateArcadeModeGameStatsScreenOnMissionOver();
			SubmitArcadeModeScoresToLeaderBoard();
			
			hGameStatsScreen.gameObject.SetActiveRecursively(true);
			currentIGS = "MissionOver";//Mission over screen.
			
			// code to hide this button when playing on ipod touch 4th gen or ipad 1st gen
			if( iPhoneSettings.generation == iPhoneGeneration.iPodTouch4Gen || iPhoneSettings.generation == iPhoneGeneration.iPad1Gen)
			{
				GameObject faceBookButton = Utility.FindTransform(hGameStatsScreen,"faceBookConnect",false).gameObject;
				faceBookButton.SetActiveRecursively(false);
			}
			
			// Analytics event marking the end of a time-attack run, sent when the analytics
			// objects are present.
			Hashtable props2 = new Hashtable();
			props2.Add("time_attack_mode_end", "Time Attack Mode end");
			if(ClariticsManager.Instance != null)
			{
				ClariticsManager.Instance.NotifyCustomEvent(ClariticsManager.Instance.SessionId, 10, 10001, props2);
			}
			
			if( Globals.gFlurry == true )
			{
				Dictionary<string,string> parameters = new Dictionary<string,string>();
				parameters.Add("time_attack_mode_end", "Time Attack Mode end");
				
				FlurryAndroid.logEvent("Mission", parameters);
			}
			
		}
		else
		{		
			string str;
			Globals.gtxtRresources.TryGetValue("game_end_stats5",out str);
			string strCoinsBuff;// Coins text 
			Globals.gtxtRresources.TryGetValue("coins_header_txt",out strCoinsBuff);
			
			m_CurrentMission.m_KillBonus = m_CurrentMission.GetNoOfEnemyKilledLocal() * (50);
			if (m_CurrentMission.m_KillBonus > 0)
			{
				hMissionOverScreen.FindChild("KillBonus").GetComponent<SpriteText>().Text = str + " = " + m_CurrentMission.m_KillBonus + " " + strCoinsBuff.ToLower();
			}
			else
			{
				hMissionOverScreen.FindChild("KillBonus").GetComponent<SpriteText>().Text = str + " = " + m_CurrentMission.m_KillBonus + " " + strCoinsBuff.ToLower();
			}
			m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_KillBonus);
			m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_KillBonus);
			m_CurrentMission.IncrementCoinEarnedInMissionByValue(m_CurrentMission.m_KillBonus);
			
			hMissionOverScreen.gameObject.SetActiveRecursively(true);
			currentIGS = "MissionOver";//Mission over screen.
		}		
	}

	/// <summary>
	/// Stops the breathing sound and enters GS_MISSION_OVER before showing the screen, then sends
	/// an ad request and a mission-fail analytics event naming the mission as its index plus 1.
	/// </summary>
	public void ShowMissionOver ()
	{
		EnemyGlobal.gGameSoundManager.Stop(eGameSound.Breathing);
		state.gameState = eGameState.GS_MISSION_OVER;
		
		ShowMissionOverWithOutAdd ();

		if( Globals.gPlayheaven == true )
		{
			Globals.DEBUG_LOG("Here in mission over ads display!.");
			PlayHavenManager.instance.ContentRequest("level_failed");
		}

		Hashtable props2 = new Hashtable();

		props2.Add("Mission_Fail_Death","Mission " + (PlayerData.Instance.GetMissionNo()+1));
		if(ClariticsManager.Instance != null)
		{
			ClariticsManager.Instance.NotifyCustomEvent(ClariticsManager.Instance.SessionId, 10, 10001, props2);
		}
		
		if( Globals.gFlurry == true )
		{
			Dictionary<string,string> parameters = new Dictionary<string,string>();
			
			parameters.Add("Mission_Fail_Death","Mission " + (PlayerData.Instance.GetMissionNo()+1));
			
			FlurryAndroid.logEvent("Mission", parameters);
		}
	}
	
	/// <summary>
	/// Hides the HUD and fetches the crouch and stand buttons that ShowHudMenu, InitPlayerFollower
	/// and Update need.
	/// </summary>
	void InitHudMenu()
	{
		hHudMenu.gameObject.SetActiveRecursively(false);	

		//----
		hCrouchButton        = hHudMenu.FindChild("CrouchButton");
		hStandButton         = hHudMenu.FindChild("StandButton");
	}//void InitHudMenu()
	
	/// <summary>
	/// Hides the crosshair and the HUD and sets currentIGS to null.
	/// </summary>
	void HideHudMenu()
	{
		Globals.DEBUG_LOG("HideHudMenu!!!!!!!!!!");
		// hide the crosshair
	   	m_crossHair.hideCrossHair();
	
		hHudMenu.gameObject.SetActiveRecursively(false);	
		currentIGS = null;//IDEAL 
	}
	
	/// <summary>
	/// Shows the crosshair. Outside a tutorial it activates the whole HUD, hides all weapon icons
	/// and shows only the active weapon's; in a tutorial the HUD stays off and setParamForTutorial
	/// reveals its widgets one step at a time. The stand button is hidden here and Update picks the
	/// stance buttons again.
	/// </summary>
	void ShowHudMenu()
	{
		Globals.DEBUG_LOG("ShowHudMenu!!!!!!!!!!");
		// show the crosshair
		m_crossHair.showCrossHair();
		if(Globals.gTutorialMode == false)
		{
			hHudMenu.gameObject.SetActiveRecursively(true);	
			WeaponImages.gameObject.SetActiveRecursively(false);
			int nCurrWeapID = hWeaponManager.GetComponent<WeaponManager>().weaponToSelect;
			
			GameObject currentWeaponActive=  hWeaponManager.GetComponent<WeaponManager>().weaponsInUse[nCurrWeapID];
			
			nCurrWeapID = currentWeaponActive.GetComponent<WeaponIndex>().setWeapon;
			WeaponImages.GetChild(nCurrWeapID).gameObject.SetActiveRecursively(true);
		}
		
		hStandButton.gameObject.SetActiveRecursively(false);
		currentIGS = "Hud";//IDEAL 
		
		SetGlobleButtons();
		
		ShowHidebottomBar(false);
	}//void ShowHudMenu()
	
	//HELP
	private void InitHelpScreen()
	{
		// Builds the help lists once. Each data line of ConfigData/controls_items_info and
		// ConfigData/rules_items reads 'key,size': a list item is made from the credit_item
		// prefab, named after the key, sized by the second field and filled with the text resource
		// of that key. Both lists are anchored 80 units below help_panel_bg.
		UIScrollList uiHelpControlspl = Utility.FindTransform(hHelpInGameScreen,"ControlScrollPanelList",false).GetComponent<UIScrollList>();
		EZScreenPlacement EZComp = Utility.FindTransform(hHelpInGameScreen,"ControlScrollPanelList",false).GetComponent<EZScreenPlacement>();
		EZComp.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
		EZComp.relativeTo.vertical   = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
		EZComp.relativeObject= Utility.FindTransform(hHelpInGameScreen,"help_panel_bg",false);
		EZComp.screenPos.x = 0;
		EZComp.screenPos.y = -80;
		EZComp.screenPos.z = 0.4f;

		// parsing controls_help text file and populating the help menu list
		TextAsset controls_text_file = Utility.LoadResource("ConfigData/controls_items_info", LoadAssetBundles.abMenuPrefabs) as TextAsset;
		string[] lines = controls_text_file.text.Split('\n');
		
		int helpItemId = 0;
		foreach(string iCarStr in lines)
		{
			// Lines starting with # and empty lines are skipped; a data line needs a comma so that
			// objects[1] exists.
			if(iCarStr.StartsWith("#") == true || iCarStr == string.Empty)
				continue;
			
			string[] objects = iCarStr.Split(',');	
			
			// create a object node
			GameObject objectNode = new GameObject(objects[0]);
			objectNode.transform.position = Vector3.zero;
			UIListItemContainer tempLevel = objectNode.AddComponent<UIListItemContainer>();
			
			// instantiate iteam object into the scene 
			GameObject iteam = (GameObject)(GameObject.Instantiate(Utility.LoadResource(Menubg+"credit_item", LoadAssetBundles.abMenuPrefabs)));
			iteam.name = objects[0];

			// condition to instantiate control images
			if( iteam.name.Contains("control_text") == true)
			{
				if( helpItemId <= 7 && helpItemId != 0 )
				{
					
					GameObject tempPanel = new GameObject("help_item" + helpItemId);
					GameObject controlObject = (GameObject)(GameObject.Instantiate(Utility.LoadResource(Menubg+"Help/help_item" + helpItemId, LoadAssetBundles.abMenuPrefabs)));
					
					UIListItemContainer tempLocaObj = tempPanel.AddComponent<UIListItemContainer>();
					
					EZScreenPlacement helpControlPlacement1 = controlObject.GetComponent<EZScreenPlacement>();
					helpControlPlacement1.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
					helpControlPlacement1.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
					helpControlPlacement1.screenPos.z = 0.3f;
					helpControlPlacement1.relativeObject = tempPanel.transform;
					
					controlObject.transform.parent = tempPanel.transform;
					
					uiHelpControlspl.AddItem(tempPanel);
				}
				
				helpItemId++;
			}
			
			EZScreenPlacement EZComp1 = iteam.GetComponent<EZScreenPlacement>();
			EZComp1.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
			EZComp1.relativeTo.vertical   = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
			EZComp1.relativeObject        = objectNode.transform;
			EZComp1.screenPos.z = 0.4f;
			iteam.transform.parent		 = objectNode.transform;
			iteam.GetComponent<SpriteText>().SetCharacterSize(System.Convert.ToSingle(objects[1]));
			uiHelpControlspl.AddItem(objectNode);
			
			// get string from file
			string str__ =  string.Empty;
			Globals.gtxtRresources.TryGetValue(iteam.name,out str__);
			// set the string on iteam object
			iteam.GetComponent<SpriteText>().Text = "" + str__;
		}//ENd foreach(string iCarStr in lines)
		
		// position the items on the list
		uiHelpControlspl.PositionItems();
		
		//Rules begins.
		UIScrollList rulespl = Utility.FindTransform(hHelpInGameScreen,"RulesScrollPanelList",false).GetComponent<UIScrollList>();
		
		EZScreenPlacement EZCompRules = Utility.FindTransform(hHelpInGameScreen,"RulesScrollPanelList",false).GetComponent<EZScreenPlacement>();
		EZCompRules.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
		EZCompRules.relativeTo.vertical   = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
		EZCompRules.relativeObject= Utility.FindTransform(hHelpInGameScreen,"help_panel_bg",false);
		EZCompRules.screenPos.x = 0;
		EZCompRules.screenPos.y = -80;
		EZCompRules.screenPos.z = 0.4f;
		
		helpPageNo = Utility.FindTransform(hHelpInGameScreen, "help_page_no",false).GetComponent<SpriteText>();
		helpPageNo.Text = helpCurrentPageNo + "/" + helpMaxNoPages;
		
		// parsing rules_items text file and populating the help menu list
		TextAsset rules_text_file = Utility.LoadResource("ConfigData/rules_items", LoadAssetBundles.abMenuPrefabs) as TextAsset;
		lines = rules_text_file.text.Split('\n');
		
		foreach(string iCarStr in lines)
		{
			if(iCarStr.StartsWith("#") == true || iCarStr == string.Empty)
				continue;
			
			string[] objects = iCarStr.Split(',');	
			GameObject objectNode = new GameObject(objects[0]);
			objectNode.transform.position = Vector3.zero;
			UIListItemContainer tempLevel = objectNode.AddComponent<UIListItemContainer>();
			
			GameObject iteam = (GameObject)(GameObject.Instantiate(Utility.LoadResource(Menubg+"credit_item", LoadAssetBundles.abMenuPrefabs)));
			iteam.name = objects[0];
			
			EZScreenPlacement EZComp1 = iteam.GetComponent<EZScreenPlacement>();
			EZComp1.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
			EZComp1.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
			EZComp1.screenPos.z = 0.4f;
			EZComp1.relativeObject = objectNode.transform;
			
			// Rule texts are left aligned and shifted left: -90 for LD prefabs, -120 on 854x480,
			// -180 otherwise.
			if(Menubg.Contains("LD"))
			{
				EZComp1.screenPos.x = -90;
			}
			else if(ResolutionProcessor.resolution_suffix.Equals("854_480"))
			{
				EZComp1.screenPos.x = -120;
			}
			else
			{
				EZComp1.screenPos.x = -180;
			}
			
			iteam.transform.parent		 = objectNode.transform;
			iteam.GetComponent<SpriteText>().SetCharacterSize(System.Convert.ToSingle(objects[1]));
			
			SpriteText rulesSpriteText = iteam.GetComponent<SpriteText>();
			rulesSpriteText.alignment = SpriteText.Alignment_Type.Left;
			rulesSpriteText.anchor = SpriteText.Anchor_Pos.Middle_Left;
			
			rulespl.AddItem(objectNode);
			
			string str__ =  string.Empty;
			Globals.gtxtRresources.TryGetValue(iteam.name,out str__);
			
			iteam.GetComponent<SpriteText>().Text = "" + str__;
			
		}//ENd foreach(string iCarStr in lines)
		
		// Extra rules entry when gPlayPhone is set. Its character size comes from lines[Length -
		// 2], which is the last data line when the file ends with a newline.
		if(Globals.gPlayPhone == true)
		{
			GameObject playPhoneHelpNode = new GameObject("playphone_help_txt");
			playPhoneHelpNode.transform.position = Vector3.zero;
			UIListItemContainer playPhonTempLevel = playPhoneHelpNode.AddComponent<UIListItemContainer>();
			
			GameObject playPhoneHelpTextObj = (GameObject)(GameObject.Instantiate(Utility.LoadResource(Menubg+"credit_item", LoadAssetBundles.abMenuPrefabs)));
			playPhoneHelpTextObj.name = "playphone_help_txt";
			
			EZScreenPlacement playPhoneHelpEZ = playPhoneHelpTextObj.GetComponent<EZScreenPlacement>();
			playPhoneHelpEZ.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
			playPhoneHelpEZ.relativeTo.vertical   = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
			playPhoneHelpEZ.relativeObject        = playPhoneHelpNode.transform;
			if(Menubg.Contains("LD"))
			{
				playPhoneHelpEZ.screenPos.x = -90;
			}
			else if(ResolutionProcessor.resolution_suffix.Equals("854_480"))
			{
				playPhoneHelpEZ.screenPos.x = -120;
			}
			else
			{
				playPhoneHelpEZ.screenPos.x = -180;
			}			
			
			playPhoneHelpTextObj.transform.parent		 		= playPhoneHelpNode.transform;
			
			string temStr = lines[lines.Length - 2];
			
			string[] tempObj = temStr.Split(',');
			playPhoneHelpTextObj.GetComponent<SpriteText>().SetCharacterSize(System.Convert.ToSingle(tempObj[1]));
			
			SpriteText playPhoneHelpSt = playPhoneHelpTextObj.GetComponent<SpriteText>();
			playPhoneHelpSt.alignment = SpriteText.Alignment_Type.Left;
			playPhoneHelpSt.anchor = SpriteText.Anchor_Pos.Middle_Left;
			
			string playPhoneHelpStr = string.Empty;
			Globals.gtxtRresources.TryGetValue(playPhoneHelpTextObj.name, out playPhoneHelpStr);
			playPhoneHelpSt.Text = "" + playPhoneHelpStr;

			rulespl.AddItem(playPhoneHelpNode);
		}//if(Globals.gPlayPhone == true)
		
		// position the items on the list
		rulespl.PositionItems();
		//-------
		hHelpInGameScreen.gameObject.SetActiveRecursively(false);	
		
	}//void InitHelpScreen()
	
	/// <summary>
	/// Hides the help screen and sets currentIGS to null.
	/// </summary>
	void HideHelpScreen()
	{
		Globals.DEBUG_LOG("HideHelpScreenHideHelpScreenHideHelpScreenHideHelpScreenHideHelpScreenHideHelpScreen");
		hHelpInGameScreen.gameObject.SetActiveRecursively(false);	
		
		currentIGS = null;//IDEAL 
	}
	
	/// <summary>
	/// Opens help on the controls list with Back and the bottom bar shown.
	/// </summary>
	void ShowHelpScreen()
	{
		sm.PlaySound(eSound.PopUpDisplay);
		
		HideCurrentScreen();
		hHelpInGameScreen.gameObject.SetActiveRecursively(true);	
		
		m_HelpScreenIndex = eHelpScreen.HELP_CONTROLS;
		ShowHelpSubScreen(m_HelpScreenIndex);
		currentIGS = "HelpScreen";//IDEAL 
		
		SetGlobleButtons();
		
		ShowHidebottomBar(true);
	}//void ShowHelpScreen()
	
	/// <summary>
	/// Sets the header text for the chosen list and shows exactly that one of the three lists.
	/// </summary>
	private void ShowHelpSubScreen(eHelpScreen index)
	{ 
		string str = string.Empty;
		sm.PlaySound(eSound.PopUpDisplay);
		
		switch(index)
		{
		case eHelpScreen.HELP_CONTROLS:
			Globals.gtxtRresources.TryGetValue("help_header1",out str);
			hHelpScreenHeaderText.GetComponent<SpriteText>().Text = "" + str;
			hRulesScrollList.gameObject.SetActiveRecursively(false);	
			hEquipmentScrollList.gameObject.SetActiveRecursively(false);
			
			hControlScrollList.gameObject.SetActiveRecursively(true);	
			
			break;
			
		case eHelpScreen.HELP_RULES:
			Globals.gtxtRresources.TryGetValue("help_header2",out str);
			hHelpScreenHeaderText.GetComponent<SpriteText>().Text = "" + str;
			hEquipmentScrollList.gameObject.SetActiveRecursively(false);	
			hControlScrollList.gameObject.SetActiveRecursively(false);	
			
			hRulesScrollList.gameObject.SetActiveRecursively(true);	
			break;
			
		case eHelpScreen.HELP_EQUIPMENTS:
			Globals.gtxtRresources.TryGetValue("help_header3",out str);
			hHelpScreenHeaderText.GetComponent<SpriteText>().Text = "" + str;
			hControlScrollList.gameObject.SetActiveRecursively(false);	
			hRulesScrollList.gameObject.SetActiveRecursively(false);	
			hEquipmentScrollList.gameObject.SetActiveRecursively(true);	
			break;
		}//switch (index)
	}//private void ShowHelpSubScreen(eHelpScreen index)
	//HELP END
	
	//MISSION CHALLANGE
	private void initMissionChallanges()
	{
		hMissinChallengeScreen.gameObject.SetActiveRecursively(false);	
	}
	
    /// <summary>
    /// Rebuilds the challenge list for mission iIndex of the current fantasy: clears it and adds
    /// six rows from the MissionChanllegeListContainer prefab. Row i gets the text
    /// FANTASY_&lt;f+1&gt;_MISSION_&lt;m+1&gt;_OBJECTIVE&lt;i+1&gt; (FANTASY_1_MISSION_3_OBJECTIVE2
    /// for fantasy 0, mission 2, row 1), the objective's coin bonus, and a ticked radio when
    /// isAchieved is non-zero. The mission needs at least six objectives.
    /// </summary>
    private void UpdateAddtionalObjetive(int iIndex)
    {		
		UIScrollList missionChallangePanelList = hMissinChallengeScreen.FindChild("MissionChallengeList").GetComponent<UIScrollList>();
		missionChallangePanelList.ClearList(true);
		
		string str;
		int iFantasyId = m_PlayerData.GetFantasyNo();
		
		Globals.DEBUG_LOG("In UpdateAddtionalObjetive");
		Objectives[] mo = m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()].m_MissionData[iIndex].m_MissionObjectives;

		for(int i = 0;i<6;i++)
		{
            Globals.DEBUG_LOG("Mission Chanllenges :::: Menubg :" +Menubg);
			GameObject rootHelpMenuObj = (GameObject)(UnityEngine.Object.Instantiate(Utility.LoadResource(Menubg+"MissionChanllegeListContainer", LoadAssetBundles.abMenuPrefabs)));
			
			//iterate through all the children
			int tempListChildElementLenght = rootHelpMenuObj.transform.GetChildCount();
			for(int j=0;j<tempListChildElementLenght;j++)
			{
				string rootHelpMenuChildName = rootHelpMenuObj.transform.GetChild(j).name;
				
				Globals.DEBUG_LOG("mo["+i+"].isAchieved :" + mo[i].isAchieved);
				
				GameObject currentChild = rootHelpMenuObj.transform.GetChild(j).gameObject;
				
				switch(rootHelpMenuChildName)
				{
				case "AC_1_name":
					//set the mission challange text
					
					Globals.gtxtRresources.TryGetValue("FANTASY_" +  (iFantasyId +1) +"_MISSION_" + (iIndex + 1) +"_OBJECTIVE"+(i + 1),out str);
					
					currentChild.GetComponent<SpriteText>().Text = str;
					
					break;
					
				case "AC_1_pt":
					//set the mission challange points
					currentChild.GetComponent<SpriteText>().Text = mo[i].CoinBonus.ToString();
					break;
					
				case "AC_bg_F":
					UIRadioBtn uiRadioBtn = currentChild.GetComponent<UIRadioBtn>();
					// Each row gets its own radio group so the ticks of different rows do not
					// clear each other.
					uiRadioBtn.radioGroup = i;
							
					if(mo[i].isAchieved == 0)
						uiRadioBtn.Value = false;
                    else 
						uiRadioBtn.Value = true;
					
					break;
				}//switch(rootHelpMenuChildName)
			}//for(int j=0;j<tempListChildElementLenght;j++)

			//Add stuff to the list here.
			missionChallangePanelList.AddItem(rootHelpMenuObj);
		}//for(int i = 0;i<6;i++)

	}
	
	/// <summary>
	/// Hides the challenge list and sets currentIGS to null.
	/// </summary>
	private void HideMissionChallanges()
	{
		hMissinChallengeScreen.gameObject.SetActiveRecursively(false);	
		currentIGS = null;//IDEAL 
	}
	/// <summary>
	/// Index 0, used from the pause menu, shows Back only; any other value, used at level end,
	/// shows Next only. The bottom bar is shown in both cases.
	/// </summary>
	private void ShowMissionChallanges (int index =0 )
	{
		sm.PlaySound(eSound.PopUpDisplay);
		HideCurrentScreen();
		hMissinChallengeScreen.gameObject.SetActiveRecursively(true);	
		
		currentIGS = "MissionChallengeScreen";	
		
		if (index == 0)
		{
			hNext_bt.gameObject.SetActiveRecursively(false);
			hBack_bt.gameObject.SetActiveRecursively(true);
		}
		else
		{
			hNext_bt.gameObject.SetActiveRecursively(true);
			hBack_bt.gameObject.SetActiveRecursively(false);
		}
		
		ShowHidebottomBar(true );
	}//private void ShowMissionChallanges ()
	//MISSION CHALLANGE END
	
	private void InitSettingsScreen()
	{
		// Binds the sliders and auto-aim widgets, loads their values from Globals and hides the
		// screen; once the sliders are bound, Update writes their values back every frame.
		string str = string.Empty;
		musicBarComp = Utility.FindTransform(hSettingsscreen,"music_bar",false).GetComponent<UISlider>();
		soundBarComp = Utility.FindTransform(hSettingsscreen,"sfx_bar",false).GetComponent<UISlider>();
		mouseSensitivityBarComp = Utility.FindTransform(hSettingsscreen,"Sensitivity_bar",false).GetComponent<UISlider>();
		
		btnAutoAim	= Utility.FindTransform (hSettingsscreen, "autoaim_btn" ,false).GetComponent<UIButton>();
		spAutoAim = Utility.FindTransform (hSettingsscreen, "autoaim_header_text_st" ,false).GetComponent<SpriteText>();

		if (Globals.gIsAutoAimOn == true )
		{
			btnAutoAim.SetControlState (UIButton.CONTROL_STATE.ACTIVE);
			spAutoAim.color = Color.green;
			Globals.gtxtRresources.TryGetValue("on_txt",out str);
			spAutoAim.Text = ":" + str;
		}
		else
		{
			btnAutoAim.SetControlState (UIButton.CONTROL_STATE.NORMAL);
			Globals.gtxtRresources.TryGetValue("off_txt",out str);
			spAutoAim.Text = ":" + str;
			spAutoAim.color = Color.red;
		}
		
		musicBarComp.Value = Globals.gMusicVol;
		soundBarComp.Value = Globals.gSoundVol;
		mouseSensitivityBarComp.Value = Globals.GetMouseSensitivity();
		
		hSettingsscreen.gameObject.SetActiveRecursively(false);	
	}//private void InitSettingsScreen()
	
	/// <summary>
	/// Hides settings and sets currentIGS to null.
	/// </summary>
	private void HideSettingsScreen()
	{
		hSettingsscreen.gameObject.SetActiveRecursively(false);	
		currentIGS = null;//IDEAL 
	}
	
	/// <summary>
	/// Settings replace the current screen, with Back and the bottom bar shown.
	/// </summary>
	private void ShowSettingsScreen()
	{
		
		sm.PlaySound(eSound.PopUpDisplay);
		
		HideCurrentScreen();
		hSettingsscreen.gameObject.SetActiveRecursively(true);	
		currentIGS = "Settingsscreen";//IDEAL 
		
		SetGlobleButtons();
		
		ShowHidebottomBar(true);

	}
	
	/// <summary>
	/// Hides the bottom bar and whichever screen currentIGS names. The HUD, settings, help and
	/// challenge hides set currentIGS to null, while the pause, stats and mission-over hides leave
	/// it, so a popup opened from those screens still sees where it came from. Any other value,
	/// such as TutorialPopup or null, hides only the bar.
	/// </summary>
	public void HideCurrentScreen()
	{
		ShowHidebottomBar(false);
		
		switch(currentIGS)
		{
		case "Hud":
			HideHudMenu();
			break;
			
		case "PauseMenu":
			HidePauseMenu();
			break;
			
		case "GameStatsScreen":
			HideGameStatsScreen();
			break;
			
		case "Settingsscreen":
			HideSettingsScreen();
			break;
			
		case "HelpScreen":
			HideHelpScreen();
			break;
			
		case "MissionChallengeScreen":
			HideMissionChallanges();
			break;
			
		case "MissionOver":
			HideGameStatsScreen();
			HideMissionOver();
			break;
			
		}//switch(currentIGS)
	}//void HideCurrentScreen()
	
	/// <summary>
	/// Hides Back and Next, then shows both for the challenge list and Back alone for settings and
	/// help; pause, HUD and stats keep both hidden.
	/// </summary>
	public void SetGlobleButtons()
	{
		hBack_bt.gameObject.SetActiveRecursively(false);	
		hNext_bt.gameObject.SetActiveRecursively(false);
		
		switch(currentIGS)
		{
		case "MissionChallengeScreen":
			hBack_bt.gameObject.SetActiveRecursively(true);	
			hNext_bt.gameObject.SetActiveRecursively(true);	
			break;
			
		case "Settingsscreen":
		case "HelpScreen":
			hBack_bt.gameObject.SetActiveRecursively(true);	
			break;
			
		case "PauseMenu":
		case "Hud":
		case "GameStatsScreen":
			hBack_bt.gameObject.SetActiveRecursively(false);
			break;
			
		}
	}//void SetGlobleButtons()
	
	/// <summary>
	/// True activates the bottom bar and false deactivates it, despite the parameter name; on
	/// 1024x600 the bar is rescaled first.
	/// </summary>
	private void ShowHidebottomBar(bool bHide)
	{
		GameObject icomingObj = null;
		icomingObj = Utility.FindTransform(transform,"Bottom_bar",false).gameObject;
		if( ResolutionProcessor.resolution_suffix.Equals("1024_600") )
		{
			icomingObj.transform.localScale = new Vector3(2.0f, 0.8f, 1.0f);
		}
		
		icomingObj.SetActiveRecursively(bHide);
	}
	
	/// <summary>
	/// Sets and activates the bottom-bar text object; the bar itself is shown separately through
	/// ShowHidebottomBar.
	/// </summary>
	private void SetBottombarText(string text)
	{
		GameObject icomingObj = null;
		icomingObj = Utility.FindTransform(transform,"bottom_bar_text",false).gameObject;
		icomingObj.GetComponent<SpriteText>().Text = "" + text;
		icomingObj.SetActiveRecursively(true);
	}//void setBottombarText (text)
	
	private void InitNotificationMenu()
	{
		notificationPopup.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Opens the shared popup. Its UIButton children are addressed by their order from
	/// GetComponentsInChildren: index 3 holds the message and header texts, index 2 is the single
	/// OK button and indices 1 and 4 are the yes/no pair, so at least five are needed. With an
	/// image the message text is blanked and the image is parented to index 3. NOTIFY_NONE shows no
	/// buttons and makes the message glow.
	/// </summary>
	public void ShowNotificationPopup(NotifyPopUp objNotifyPopUp,string aMsg="",string strTitleName="", GameObject iImgobj = null)
	{
		bInShowPopup = true;
		currentPopup = objNotifyPopUp;
		notificationPopup.SetActiveRecursively(true);
		
		UIButton[] objButton =  notificationPopup.transform.GetComponentsInChildren<UIButton>();
		
		objButton[3].gameObject.SetActiveRecursively(true);
		SpriteText[] englishSpriteText = objButton[3].gameObject.GetComponentsInChildren<SpriteText>();
		
		for(int i=0;i<englishSpriteText.Length;i++)
		{
			if(englishSpriteText[i].name.Equals("notification_msg_text"))
			{
				if (iImgobj == null)
				{
					englishSpriteText[i].Text = aMsg;
					if (objNotifyPopUp == NotifyPopUp.NOTIFY_NONE)
					{
						englishSpriteText[i].GetComponent<GlowingButton>().SetEnable(true);
					}
					else
					{
						englishSpriteText[i].GetComponent<GlowingButton>().SetEnable(false);
					}
				}
				else
				{
					englishSpriteText[i].Text = "";
				}
			}
			
			if(englishSpriteText[i].name.Equals("notification_header_text"))
				englishSpriteText[i].Text = strTitleName;
		}
		
		
		if (iImgobj != null)
		{
			EZScreenPlacement EZComponet = iImgobj.GetComponent<EZScreenPlacement>();
			EZComponet.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.OBJECT;
			EZComponet.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.OBJECT;
			EZComponet.screenPos.z = 0.2f;
			EZComponet.SetCamera();
			EZComponet.relativeObject = objButton[3].transform;
			iImgobj.transform.parent = objButton[3].transform;
		}
		
		switch(objNotifyPopUp)
		{
		case NotifyPopUp.NOTIFY_NONE :
				objButton[1].gameObject.SetActiveRecursively(false);
				objButton[2].gameObject.SetActiveRecursively(false);
				objButton[4].gameObject.SetActiveRecursively(false);
			break;
		case NotifyPopUp.NOTIFY_OK:
			objButton[2].gameObject.SetActiveRecursively(true);
			objButton[1].gameObject.SetActiveRecursively(false);
			objButton[4].gameObject.SetActiveRecursively(false);
			break;
			
		case NotifyPopUp.NOTIFY_YES_NO:
			objButton[2].gameObject.SetActiveRecursively(false);
			objButton[1].gameObject.SetActiveRecursively(true);
			objButton[4].gameObject.SetActiveRecursively(true);
			break;
		case NotifyPopUp.NOTIFY_LEVEL_UP:
		case NotifyPopUp.NOTIFY_LEVEL_UNLOCK:
			objButton[2].gameObject.SetActiveRecursively(true);
			objButton[1].gameObject.SetActiveRecursively(false);
			objButton[4].gameObject.SetActiveRecursively(false);
			break;
		}
		
	}//void ShowNotificationPopup(string aMsg)
	
	/// <summary>
	/// Closes the popup after OK and clears the popup state.
	/// </summary>
	void NotificationPopupOkClick()
	{
		Globals.DEBUG_LOG("NotificationPopupOkClick");
		sm.PlaySound(eSound.PositiveSound);
		
		notificationPopup.SetActiveRecursively(false);
		
		if(currentPopup == NotifyPopUp.NOTIFY_LEVEL_UP)
		{
			Globals.DEBUG_LOG("MAIN MEnu LEVEL UP");
		}
		currentPopUpScreen = NotifyPopUpScreen.NOTIFY_NONE;
		bInShowPopup = false;
	}
	
	/// <summary>
	/// 'No' answer: closes the popup and restores the screen it covered, found through currentIGS:
	/// the pause menu, the stats screen or the mission-over screen. On the HUD and settings nothing
	/// else happens.
	/// </summary>
	void NotificationPopupNoClick()
	{
		sm.PlaySound(eSound.NegativeSound);
		
		Globals.DEBUG_LOG("NotificationPopupNoClick :" + currentIGS);
		notificationPopup.SetActiveRecursively(false);
		switch(currentIGS)
		{
		case "Hud":
			//no need to handle
			break;
			
		case "PauseMenu":
			ShowPauseMenu();
			break;
			
		case "GameStatsScreen":
			HideCurrentScreen();
			ShowGameStatsScreen();
			break;
			
		case "Settingsscreen":					
			break;
			
		case "MissionOver":
			Globals.DEBUG_LOG("Here in Notification Pop up No!.............");
			ShowMissionOverWithOutAdd();
			break;
			
		}
		currentPopUpScreen = NotifyPopUpScreen.NOTIFY_NONE;
		bInShowPopup = false;
	}
	
	/// <summary>
	/// 'Yes' answer. On the stats screen it returns to the menu for fantasy 1 or reloads the
	/// mission scene otherwise. On the pause or mission-over screen it acts on currentPopUpScreen:
	/// restart, restart from last checkpoint, or quit to the main menu. Each load goes through the
	/// Loading scene with gNextLeveltoLoad naming the target.
	/// </summary>
	void NotificationPopupViewClick()
	{
		sm.PlaySound(eSound.PositiveSound);
		
		Globals.DEBUG_LOG("NotificationPopupViewClick");
		notificationPopup.SetActiveRecursively(false);
		switch(currentIGS)
		{
		case "Hud":
			//no need to handle
			break;
			
		case "GameStatsScreen":
			if (m_PlayerData.GetFantasyNo() == 1)
			{	
				m_CurrentMission.IncrementTimeSpentInLvlByValue((int)Timer.m_PlayTime);
				Timer.ResetPlayTimer();
				m_PlayerData.SaveTotalTimeSpentInLevel();
				m_PlayerData.m_TutorialModeActive = false;
				//set this to false so that section screen doesnt come up in the front end
				Globals.moveToLevelSectionScreen = false;
				sm.PlaySound(eSound.ButtonClick);
				Globals.DEBUG_LOG("OnTapLoadMainMenu");
				HideCurrentScreen();
				Globals.gNextLeveltoLoad = "MenuSystem";
				StartCoroutine("LoadingScreen", 0);
				Application.LoadLevel("Loading");
				Time.timeScale = 1.0f;
			}	
			else
			{
				HideCurrentScreen();
				Time.timeScale = 1f;
				state.gameState = eGameState.GS_INGAME;
				
				StartCoroutine("LoadingScreen", 0.2);
				// The scene name is looked up by mission number.
				Globals.gNextLeveltoLoad = Globals.LevelNames[m_PlayerData.GetMissionNo()];
				Globals.DEBUG_LOG("Globals.gNextLeveltoLoad::"+Globals.gNextLeveltoLoad);
				Application.LoadLevel("Loading");
			}//else

			break;
			
		case "Settingsscreen":					
			//no need to handle
			break;
			
		case "MissionOver":
		case "PauseMenu":	
			ShowArcadeModeStats();
			switch(currentPopUpScreen)
			{
			case NotifyPopUpScreen.NOTIFY_RESTART_GAME:
				// Restart banks this attempt's play time, clears the checkpoint, refills both
				// reserves and loads the mode's scene for this mission, the arcade table or the
				// story table.
				m_CurrentMission.IncrementTimeSpentInLvlByValue((int)Timer.m_PlayTime);
				Timer.ResetPlayTimer();
				m_PlayerData.SaveTotalTimeSpentInLevel();
				
				Globals.isStoryBoardEnable = true;
				Globals.DEBUG_LOG("OnTapRestart");
				
				if(Globals.eGameMode == GameMode.ARCADE_MODE)
				{
					Globals.gNextLeveltoLoad = Globals.TimeTrialLevelNames[m_PlayerData.GetMissionNo()];
				}
				else 
				{
					Globals.gNextLeveltoLoad = Globals.LevelNames[m_PlayerData.GetMissionNo()];
				}
				
				// Fader prefab by resolution: any suffix containing 480_ uses the LD fader.
				if( ResolutionProcessor.resolution_suffix.Contains("480_") == false )		
				{
					Instantiate(Utility.LoadResource("ScreenFader_Start", LoadAssetBundles.abResources));
				}
				else 
				{
					Instantiate(Utility.LoadResource("ScreenFader_LD", LoadAssetBundles.abResources));
				}
				// The checkpoint is cleared here, while the last-checkpoint branch below leaves it
				// as stored.
				m_PlayerData.SetLastCheckPoint(string.Empty);
				Application.LoadLevel("Loading");
				Time.timeScale = 1.0f;
				
				state = GameObject.Find("Startup").GetComponent<GameState>();
				state.gameState = eGameState.GS_INGAME;
				
				Weapon hGunController = Weapon.Instance;
				if( m_PlayerData.GetPrimaryWeapon() != eWeapons.NONE)
				{
					int bulletSize = hGunController.m_Weapons[(int)m_PlayerData.GetPrimaryWeapon()].GetMaxBulletsAvailiable();
					hGunController.m_Weapons[(int)m_PlayerData.GetPrimaryWeapon()].SetTotalBulletsAvailable(bulletSize);
					Globals.DEBUG_LOG(" initial Pri Bullets " + bulletSize + "Name " + hGunController.m_Weapons[(int)m_PlayerData.GetPrimaryWeapon()].GetWeaponName());
				}
				
				if( m_PlayerData.GetSecondaryWeapon() != eWeapons.NONE)
				{
					int bulletSize = hGunController.m_Weapons[(int)m_PlayerData.GetSecondaryWeapon()].GetMaxBulletsAvailiable();
					hGunController.m_Weapons[(int)m_PlayerData.GetSecondaryWeapon()].SetTotalBulletsAvailable(bulletSize);
					Globals.DEBUG_LOG("  initial sec Bullets " + bulletSize + "Name " + hGunController.m_Weapons[(int)m_PlayerData.GetSecondaryWeapon()].GetWeaponName());
				}				
				break;
				
			case NotifyPopUpScreen.NOTIFY_RESTART_LAST_CHECK_POINT:
				
				Time.timeScale = 1;
				state.gameState = eGameState.GS_INGAME;
				
				Globals.gNextLeveltoLoad = Globals.LevelNames[m_PlayerData.GetMissionNo()];

				if( ResolutionProcessor.resolution_suffix.Contains("480_") == false )		
				{
					Instantiate(Utility.LoadResource("ScreenFader_Start", LoadAssetBundles.abResources));
				}
				else 
				{
					Instantiate(Utility.LoadResource("ScreenFader_LD", LoadAssetBundles.abResources));
				}
				Application.LoadLevel("Loading");
				break;
				
			case NotifyPopUpScreen.NOTIFY_MAIN_MENU:
				// Fantasy 1 quits straight to the menu through the loading overlay; other
				// fantasies also reset the resume-point flags, re-enable storyboards and use a
				// screen fader.
				if (m_PlayerData.GetFantasyNo() == 1)
				{	
					m_CurrentMission.IncrementTimeSpentInLvlByValue((int)Timer.m_PlayTime);
					Timer.ResetPlayTimer();
					m_PlayerData.SaveTotalTimeSpentInLevel();
					m_PlayerData.m_TutorialModeActive = false;
					//set this to false so that section screen doesnt come up in the front end
					Globals.moveToLevelSectionScreen = false;
					sm.PlaySound(eSound.ButtonClick);
					Globals.DEBUG_LOG("OnTapLoadMainMenu");
					HideCurrentScreen();
					Globals.gNextLeveltoLoad = "MenuSystem";
					StartCoroutine("LoadingScreen", 0);
					Application.LoadLevel("Loading");
					Time.timeScale = 1.0f;
				}
				else
				{
					m_CurrentMission.IncrementTimeSpentInLvlByValue((int)Timer.m_PlayTime);
					Timer.ResetPlayTimer();
					m_PlayerData.SaveTotalTimeSpentInLevel();
					m_PlayerData.m_TutorialModeActive = false;
					Globals.isStoryBoardEnable = true;
					sm.PlaySound(eSound.ButtonClick);
					Globals.isFirstResumepointReached = false;
					Globals.isFirstResumepointAchived = false;
					Globals.DEBUG_LOG("OnTapLoadMainMenu");
					HideCurrentScreen();
					Globals.gNextLeveltoLoad = "MenuSystem";
					
					if( ResolutionProcessor.resolution_suffix.Contains("480_") == false )		
					{
						Instantiate(Utility.LoadResource("ScreenFader_Start", LoadAssetBundles.abResources));
					}
					else 
					{
						Instantiate(Utility.LoadResource("ScreenFader_LD", LoadAssetBundles.abResources));
					}
					
					Application.LoadLevel("Loading");
					Time.timeScale = 1.0f;
				}
				// The quit analytics event is sent only when the quit did not come from the
				// mission-fail screen.
				if( IsComingFromMissonFail == false)
				{
					Hashtable props2 = new Hashtable();
					props2.Add("Mission_Fail_Quit","Mission " + (PlayerData.Instance.GetMissionNo()+1));
					ClariticsManager.Instance.NotifyCustomEvent(ClariticsManager.Instance.SessionId, 10, 10001, props2);
					
					if( Globals.gFlurry == true )
					{
						Dictionary<string,string> parameters = new Dictionary<string,string>();
						
						parameters.Add("Mission_Fail_Quit","Mission " + (PlayerData.Instance.GetMissionNo()+1));
						
						FlurryAndroid.logEvent("Mission", parameters);
					}
				}
				break;
			}
			break;
			
		}//switch(currentIGS)
		
		currentPopUpScreen = NotifyPopUpScreen.NOTIFY_NONE;
		bInShowPopup = false;
	}//void NotificationPopupViewClick()
	
	/// <summary>
	/// Toggles between controls and rules and advances the page counter, wrapping from
	/// helpMaxNoPages back to 1; with two pages the number matches the list. HELP_EQUIPMENTS is not
	/// reached by this toggle and, if set, stays as it is.
	/// </summary>
	void ChangeHelpSubScreenRightBtn()
	{
		if(m_HelpScreenIndex == eHelpScreen.HELP_CONTROLS)	
		{
			m_HelpScreenIndex = eHelpScreen.HELP_RULES;
		}
		else if(m_HelpScreenIndex == eHelpScreen.HELP_RULES)
		{
			m_HelpScreenIndex = eHelpScreen.HELP_CONTROLS;
		}
		helpCurrentPageNo++;
		if (helpCurrentPageNo > helpMaxNoPages)
		{
			helpCurrentPageNo =1;
		}
		helpPageNo.Text = helpCurrentPageNo + "/" + helpMaxNoPages;
		
		ShowHelpSubScreen(m_HelpScreenIndex);
	}
	/// <summary>
	/// Same toggle as the right button, with the counter moving back and wrapping from 1 to
	/// helpMaxNoPages.
	/// </summary>
	void ChangeHelpSubScreenLeftBtn()
	{
		if(m_HelpScreenIndex == eHelpScreen.HELP_CONTROLS)	
		{
			m_HelpScreenIndex = eHelpScreen.HELP_RULES;
		}
		else if(m_HelpScreenIndex == eHelpScreen.HELP_RULES)
		{
			m_HelpScreenIndex = eHelpScreen.HELP_CONTROLS;
		}
		
		helpCurrentPageNo--;
		if (helpCurrentPageNo < 1)
		{
			helpCurrentPageNo = helpMaxNoPages;
		}
		helpPageNo.Text = helpCurrentPageNo + "/" + helpMaxNoPages;
		
		ShowHelpSubScreen(m_HelpScreenIndex);
		
	}
	
	/// <summary>
	/// Converts a screen rectangle given as strings into an offset of its centre from the screen
	/// centre, with y pointing up. Example on a 960x640 screen: left 100, right 300, top 50, bottom
	/// 150 give x = 200 - 480 = -280 and y = 320 - 100 = 220, before the resolution offset is
	/// added.
	/// </summary>
	private void SetEZValues(EZScreenPlacement EZComp, string left, string top, string right, string bottom)
	{
		float fLeft   = (float)System.Convert.ToDouble(left);
		float fTop    = (float)System.Convert.ToDouble(top);
		float fRight  = (float)System.Convert.ToDouble(right);
		float fBottom = (float)System.Convert.ToDouble(bottom);
		
		float posX = (fLeft + fRight) / 2.0f - Screen.width / 2.0f;
		float posY = Screen.height / 2.0f - (fTop + fBottom) / 2.0f;
		ResolutionProcessor.add_res_offset(ref posX, ref posY);
		
		EZComp.screenPos.x = posX;
		EZComp.screenPos.y = posY;
		EZComp.PositionOnScreen();
	}
	
	public void InitGameVariables()
	{
		// Resets the mission counters, the use counts of both equipped guns and the player's
		// health to maximum, then resets and restarts the timer and saves player and weapon data.
		m_CurrentMission.InitMissionVariable();
		
		if( m_PlayerData.GetPrimaryWeapon() != eWeapons.NONE)
		{
			Weapon.Instance.m_Weapons[(int)m_PlayerData.GetPrimaryWeapon()].SetGunUsed(0);
		}
		
		if( m_PlayerData.GetSecondaryWeapon() != eWeapons.NONE)
		{
			Weapon.Instance.m_Weapons[(int)m_PlayerData.GetSecondaryWeapon()].SetGunUsed(0);
		}
		
		EnemyGlobal.gPlayer.GetComponent<CharDamage>().SetHealth(EnemyGlobal.gPlayer.GetComponent<CharDamage>().GET_MAX_HEALTH());
		Timer.ResetTimer();
		m_PlayerData.SavePlayerPrefData();
		Weapon.Instance.SaveWeaponPrefData();
		Timer.ResumeTimer();
	}
	
	//---------------------REVERT TO GENERIC WEAPON---------------------------------------------	
	public void ActivateBooster()
	{
		// A booster is used only when one is owned and none is running: the mission and player
		// counts change, the booster starts, the overlay shows at 40 health or more, and the
		// double-damage flag makes the next Update show its popup. The click and booster sounds
		// play even when nothing is used.
		sm.PlaySound(eSound.BoosterButtonClick);
		
		if(m_PlayerData.GetNoOfAttackBoosterAvailiable() > 0)
		{
			CharDamage cdHandler = EnemyGlobal.gPlayer.GetComponent<CharDamage>();
			if(!cdHandler.BoosterEnabled())
			{
				m_CurrentMission.IncrementBoosterUsedinMission();
				cdHandler.EnableBooster();
				m_PlayerData.DecrementNoOfAttackBoosterAvailiable();
				m_PlayerData.IncrementNoOfAttackBoosterUsed();
				
				//Show the screen fury to let them know it is activated
				if(cdHandler.GetHealth() >= 40)
					boosterObject.SetActiveRecursively(true);
					
				EnemyGlobal.gIsBulletHitWhenDoubleDamage = true;
			}
		}
		
		if(Globals.gTutorialMode == true && currentTutorialPopup == (int)eTutorials.BOOSTER_BUTTON_TUTORIAL)
		{
			disableTutorial();
			resetBounceEffect();
		}//BOOSTER_BUTTON_TUTORIAL
		
		EnemyGlobal.gGameSoundManager.PlaySound(eGameSound.BoosterSFX,false);
	}//void ActivateBooster()
	
	/// <summary>
	/// A med kit is used only when one is owned and health is below 100: health is raised by the
	/// maximum amount, the counts change, the bounce stops and breathing stops. The button is
	/// greyed once no kits remain, and the health sound plays in every case.
	/// </summary>
	public void UtiliseMedKits()
	{
		UIButton popup =  hMedkitButton.GetComponent<UIButton>();
		Color popupcolor = popup.Color;
		popupcolor.a = 0.2f;
		
		sm.PlaySound(eSound.MedkitButtonClick);
		
		CharDamage cdHandler = EnemyGlobal.gPlayer.GetComponent<CharDamage>();		
		int health = cdHandler.GetHealth();	
		
		if(m_PlayerData.GetNoOfMedKitsAvailiable() > 0 && health < 100)
		{
			m_CurrentMission.SetMedKitUsedinMission(true);				
			CharDamage cdHandlerAdd = EnemyGlobal.gPlayer.GetComponent<CharDamage>();				
			cdHandlerAdd.AddHealth(cdHandlerAdd.GET_MAX_HEALTH());	
			m_PlayerData.DecrementNoOfMedKitsAvailiable();				
			m_PlayerData.IncrementNoOfMedKitUsed();
			resetBounceEffect();
			EnemyGlobal.gGameSoundManager.Stop(eGameSound.Breathing);
		}
	    
		
		if(Globals.gTutorialMode == true && currentTutorialPopup == (int)eTutorials.MEDKIT_BUTTON_TUTORIAL)
        {
            disableTutorial();
            resetBounceEffect();
        }

		if(m_PlayerData.GetNoOfMedKitsAvailiable() <= 0)
		{
			popup.SetColor(popupcolor);
		}
		
		EnemyGlobal.gGameSoundManager.PlaySound(eGameSound.HealthSFX,false);
	}//void UtiliseMedKits()	
	
	/// <summary>
	/// In car levels the crouch button switches car cover; in every level it then toggles the
	/// stance through CrouchButton and closes the cover tutorial step if that is current.
	/// </summary>
	void onTapCrouch()
	{
		sm.PlaySound(eSound.ButtonClick);
		if(m_isCarLevel)
			EnemyGlobal.gRigidMover.SwitchCarCover();
		else
		{
			Globals.DEBUG_LOG("Here in onTapCrouch()........!" + m_PlayerData.IsInCover());
		}
		m_PlayerData.CrouchButton();
	

		if(Globals.gTutorialMode == true && currentTutorialPopup == (int)eTutorials.COVER_BUTTON_TUTORIAL)
        {
            disableTutorial();
            resetBounceEffect();
        }
	 
	}//void onTapCrouch()
	
	/// <summary>
	/// Fires through the weapon manager and closes the fire tutorial step when that step is
	/// current.
	/// </summary>
	public void GunFire()
	{
		EnemyGlobal.gWeaponManager.GunFire();

		if(Globals.gTutorialMode == true && currentTutorialPopup == (int)eTutorials.FIRE_BUTTON_TUTORIAL)
		{
			disableTutorial();
			resetBounceEffect();
		}
	}//void GunFire()
	
	/// <summary>
	/// Aims through the weapon manager and closes the aim tutorial step when that step is current.
	/// </summary>
	public void GunAim1()
	{		
		sm.PlaySound(eSound.ButtonClick);
		EnemyGlobal.gWeaponManager.GunAim1();

		if(Globals.gTutorialMode == true && currentTutorialPopup == (int)eTutorials.AIM_BUTTON_TUTORIAL)
        {
            disableTutorial();
            resetBounceEffect();
        }

	}//void GunAim1()
	
	/// <summary>
	/// Counts the reload, reloads through the weapon manager and closes the reload tutorial step
	/// when that step is current.
	/// </summary>
	public void GunReload()
	{
		m_PlayerData.IncrementReloadingCount();	
		EnemyGlobal.gWeaponManager.GunReload();

		if(Globals.gTutorialMode == true && currentTutorialPopup == (int)eTutorials.RELOAD_BUTTON_TUTORIAL)
		{
			disableTutorial();
			resetBounceEffect();
		}
	}//void GunReload()
	
	
	/// <summary>
	/// When the application pauses during play on the HUD outside a tutorial, the pause menu opens
	/// so play does not continue unseen.
	/// </summary>
	public void OnApplicationPause()
	{
		Globals.DEBUG_LOG("<<<<<<<<<<<<<<<<<   PAUSE PAUSE  >>>>>>>>>>>>>>>>>>>>>>");
		if(currentIGS == "Hud" && Globals.gTutorialMode != true)
		{
			onTapPause();
		}
	}
	
	public void OnApplicationQuit()
	{
	}
	
	/// <summary>
	/// Toggles auto-aim, updates the button state, the coloured ':on' or ':off' label and the
	/// global flag, and saves the choice under AutoAimOn as 1 or 0.
	/// </summary>
	private void onTapAutoAim ()
	{
		sm.PlaySound(eSound.ButtonClick);
		
		string str = string.Empty;
		
		if (Globals.gIsAutoAimOn == true)
		{
			Globals.gIsAutoAimOn = false;
			btnAutoAim.SetControlState (UIButton.CONTROL_STATE.NORMAL);
			spAutoAim.color = Color.red;
			Globals.gtxtRresources.TryGetValue("off_txt",out str);
			spAutoAim.Text = ":" + str;

		}
		else
		{
			Globals.gIsAutoAimOn = true;
			btnAutoAim.SetControlState (UIButton.CONTROL_STATE.OVER);
			spAutoAim.color = Color.green;
			Globals.gtxtRresources.TryGetValue("on_txt",out str);
			spAutoAim.Text = ":" + str;
			
		}

		if (Globals.gIsAutoAimOn == true)
		{
			PlayerPrefs.SetInt("AutoAimOn", 1);
		}
		else
		{
			PlayerPrefs.SetInt("AutoAimOn", 0);
		}
		
		Globals.DEBUG_LOG("onTapAutoAim::" + Globals.gIsAutoAimOn);
	}
	
	/// <summary>
	/// Without network access shows an OK popup; otherwise formats the facebook_msg resource with
	/// the whole seconds survived as {0}, creates the Facebook plugin on first use and sends the
	/// challenge.
	/// </summary>
	public void FaceBookChallangeFriend()
	{
		Globals.DEBUG_LOG("Send challenge to facebook friends");
		if (Application.internetReachability == NetworkReachability.NotReachable )
		{	
			string internet_connection_msg;
			Globals.gtxtRresources.TryGetValue("internet_connection_msg",out internet_connection_msg);
			
			ShowNotificationPopup(NotifyPopUp.NOTIFY_OK,internet_connection_msg);
			return;
		}//if (Application.internetReachability == NetworkReachability.NotReachable )
		
		string fb_msg =  string.Empty;
		Globals.gtxtRresources.TryGetValue("facebook_msg",out fb_msg);
		Globals.DEBUG_LOG("fb message is : " + fb_msg);
		
		Globals.DEBUG_LOG("message : "+ string.Format(fb_msg, (int)m_CurrentMission.GetMissionElapsedTime()));
		
		if (fbPlugin == null)
			  fbPlugin=  new FacebookPluginAndroid();  
		fbPlugin.sendChallengeToFacebookFriends(string.Format(fb_msg, (int)m_CurrentMission.GetMissionElapsedTime()));
	}
	
	/// <summary>
	/// Sends the level-complete or tutorial-complete ad request and analytics events, including one
	/// per completed objective numbered as mission.objective from 1 (mission index 2, objective
	/// index 0 gives 3.1), and finally turns tutorial mode off.
	/// </summary>
	public void LevelCompleted()
	{
		if( Globals.gPlayheaven == true )
		{
			Globals.DEBUG_LOG("Here in mission complete playhaven ads display!.");
			if(Globals.gTutorialMode == true )
			{
				PlayHavenManager.instance.ContentRequest("tutorial_complete");
			}
			else
			{
				PlayHavenManager.instance.ContentRequest("level_complete");
			}
		}
		
		Hashtable props2 = new Hashtable();
		if(Globals.gTutorialMode == true)
		{
			props2.Add("Complete","Tutorial");
		}
		else
		{
			props2.Add("Complete","Mission " + (PlayerData.Instance.GetMissionNo()+1));
		}
		ClariticsManager.Instance.NotifyCustomEvent(ClariticsManager.Instance.SessionId, 10, 10001, props2);
		
		for(int i=0;i<6;i++)
		{
			if(m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()].m_MissionData[m_PlayerData.GetMissionNo()].IsObjectiveCompleted(i) == 1)
			{
				props2 = new Hashtable();
				props2.Add("Objectives","Objective " + (PlayerData.Instance.GetMissionNo()+1)+ "."+(i+1));
				ClariticsManager.Instance.NotifyCustomEvent(ClariticsManager.Instance.SessionId, 10, 10001, props2);
			}
		}
		
		if( Globals.gFlurry == true )
		{
			Dictionary<string,string> parameters = new Dictionary<string,string>();
			
			if(Globals.gTutorialMode == true)
			{
				parameters.Add("Complete","Tutorial");
			}
			else
			{
				parameters.Add("Complete","Mission " + (PlayerData.Instance.GetMissionNo()+1));
			}
			
			FlurryAndroid.logEvent("Mission", parameters);
			
			for(int i=0;i<6;i++)
			{
				if(m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()].m_MissionData[m_PlayerData.GetMissionNo()].IsObjectiveCompleted(i) == 1)
				{
					parameters = new Dictionary<string,string>();
					
					parameters.Add("Objectives","Objective " + (PlayerData.Instance.GetMissionNo()+1)+ "."+(i+1));
					
					FlurryAndroid.logEvent("Mission", parameters);
				}
			}			
		}
		
		Globals.gTutorialMode = false;
	}
	
	public void EndLevel()
	{
		// Ends the level. A completed mission is scored, graded, saved and submitted, then the
		// challenge list opens; otherwise the mission-over screen opens. The gold-bar flag and
		// breathing sound are reset first in both cases.
		m_bGoldBarWonWithThisAttempt = false;
		EnemyGlobal.gGameSoundManager.Stop(eGameSound.Breathing);
		if(Globals.bIsMissionCompleted == true)
		{
			EnemyGlobal.gGameSoundManager.PlaySound(eGameSound.LevelComplete,false);
			
			Globals.DEBUG_LOG("!!!!!!!!!!!!!!!!!!!!!!!!!!!MISSION bIsMissionCompleted " + Globals.bIsMissionCompleted);
			Timer.PauseTimer();
			
			m_CurrentMission.IncrementTimeSpentInLvlByValue((int)Timer.m_PlayTime);
			Timer.ResetPlayTimer();
			m_PlayerData.SaveTotalTimeSpentInLevel();
			
			
			// The earned grade is only ever raised, never lowered.
			if((int)m_CurrentMission.GetGradeEarned() < (int)m_GradesCheck.CheckForGradeResult())
			{
				m_CurrentMission.SetGradeEarned(m_GradesCheck.CheckForGradeResult());
			}
			
			// A best time of 0 means none recorded yet, so the first completion always stores its
			// time; after that only a faster run replaces it.
			if(m_CurrentMission.GetBestTimeToCompleteMissionInSecs() > m_CurrentMission.GetMissionElapsedTime() || m_CurrentMission.GetBestTimeToCompleteMissionInSecs() == 0)
			{
				m_CurrentMission.SetBestTimeToCompleteMissionInSecs((int)m_CurrentMission.GetMissionElapsedTime());
			}
			
			m_CurrentMission.SetMissionGrade(m_GradesCheck.CheckForGradeResult());
			if(Globals.gTutorialMode != true)
			{
				m_CurrentMission.SetMissionCompleted(1);
			}

			// Bonuses: the grade's bonus from the grade table, 100 per coin bag, 10 per head shot
			// and 50 per kill.
			m_CurrentMission.m_GradeBonus = m_GradesCheck.m_Grades[(int)m_CurrentMission.GetMissionGrade()].m_GradeBonus;
			m_CurrentMission.m_CoinPickUpBonus = m_CurrentMission.GetItemCollectedLocal(eItemsTypes.COIN_BAG) * 100;
			m_CurrentMission.m_HeadShotBonus = m_CurrentMission.GetTargetBodyPartShotLocal(0) * 10;
			m_CurrentMission.m_KillBonus = m_CurrentMission.GetNoOfEnemyKilledLocal() * 50;
			
			// Time bonus is 10 coins per second left of the allotted time, zero if over time and
			// capped at 500. Example: 300 s allotted, 240 s taken gives 600, capped to 500.
			int timebonus = m_CurrentMission.GetTimeAllotedToFinishMission() - (int)m_CurrentMission.GetMissionElapsedTime();
			m_CurrentMission.m_TimeBonus = timebonus>0?timebonus * 10:0;
			if (m_CurrentMission.m_TimeBonus > 500)
			{
				m_CurrentMission.m_TimeBonus = 500;
			}
			
			// Example total: grade bonus 200, 3 coin bags 300, 5 head shots 50, time bonus 500 and
			// 10 kills 500 add up to 1550 coins.
			int totalbonus = m_CurrentMission.m_GradeBonus+m_CurrentMission.m_CoinPickUpBonus+
				m_CurrentMission.m_HeadShotBonus+m_CurrentMission.m_TimeBonus+
					m_CurrentMission.m_KillBonus;
				
			m_PlayerData.IncrementCoinsEarnedByValue(totalbonus);
			m_PlayerData.IncrementCoinsOwnedByValue(totalbonus);
			m_CurrentMission.IncrementCoinEarnedInMissionByValue(totalbonus);	
			
			m_CurrentMission.m_TotalBonus = totalbonus;
			m_GradesCheck.CheckForPlayerLevelUp();
			
			m_MissionObjectives.CheckAllObjsOnGameEnd();
			if (m_PlayerData.TotalObjectivesCompleted() == 72 )  //To reach RANK 8
			{
				m_PlayerData.m_GameCenter.UnlockAchievement(eAchievement.ALL_OBJECTIVES_COMPLETED);
			}
			
			int counter = 0;
			
			//1. check for 6 objectives completes.
			if(m_CurrentMission.IsAllObjectivesCompleted() == 0)
			{
				for (int i = 0; i < 6; ++i )
				{
					if (m_CurrentMission.IsObjectiveCompleted(i) == 1)
					{
						++counter;
						
						if(counter == 6)
						{
							m_bGoldBarWonWithThisAttempt = true;
							
							m_CurrentMission.SetAllObjectivesCompleted(1);
							m_PlayerData.IncrementGoldBarOwnedByValue(m_CurrentMission.GetGoldBarBonus());
						}
					}
				}
			}
			
			state.gameState = eGameState.GS_MISSION_OVER;
			
			// Level end moves on to the challenge list with the Next button.
			OnTapMissionObjectivesScreen(1);
			
			Globals.DEBUG_LOG("m_PlayerData :" + m_PlayerData + " m_GameCenter :" + m_PlayerData.m_GameCenter);
			if (m_PlayerData.m_GameCenter != null)
			{
				// Per-mission leaderboards and achievements are enum values offset by the mission
				// index from the LEVEL1 and MISSION1 members. The local cache keeps the lower time
				// and the higher kill count.
				m_PlayerData.m_GameCenter.SubmitMissionBestTimeScores((eLeaderBoard)((int)eLeaderBoard.LEVEL1_BEST_TIME + m_PlayerData.GetMissionNo()), (int)m_CurrentMission.GetMissionElapsedTime());
				m_PlayerData.m_GameCenter.SubmitMissionTotalKills((eLeaderBoard)((int)eLeaderBoard.LEVEL1_KILLS + m_PlayerData.GetMissionNo()), m_CurrentMission.GetNoOfEnemyKilled());
				if(m_PlayerData.m_GameCenterLeaderBoard[(int)eLeaderBoard.LEVEL1_BEST_TIME + m_PlayerData.GetMissionNo()] > (int)m_CurrentMission.GetMissionElapsedTime())
					m_PlayerData.m_GameCenterLeaderBoard[(int)eLeaderBoard.LEVEL1_BEST_TIME + m_PlayerData.GetMissionNo()] = (int)m_CurrentMission.GetMissionElapsedTime();
				
				if(m_PlayerData.m_GameCenterLeaderBoard[((int)eLeaderBoard.LEVEL1_KILLS + m_PlayerData.GetMissionNo())] < m_CurrentMission.GetNoOfEnemyKilled())
					{
						m_PlayerData.m_GameCenterLeaderBoard[((int)eLeaderBoard.LEVEL1_KILLS + m_PlayerData.GetMissionNo())] = m_CurrentMission.GetNoOfEnemyKilled();
					}
					
				//unlock achievements
				m_PlayerData.m_GameCenter.UnlockAchievement((eAchievement)((int)eAchievement.MISSION1_COMPLETED + m_PlayerData.GetMissionNo()));
			}//if (m_PlayerData.m_GameCenter != null)
			
			//Achievements calculations
			int missionsGradedBOrBetter = 0; 
			int missionsGradedAOrBetter = 0;
			int missionsGradedAPlus = 0;
			int ammoCollected = 0;
			int coinBagsCollected = 0;
			float accuracySum = 0;
			
			// Sums grades, ammo and coin-bag pickups and accuracy over every mission of the
			// current fantasy; the outer loop runs once.
			for(int i = 0;i < 1;i++)
			{
				FantasyData fData = m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()];
				
				for(int j = 0;j < (int)eMissions.TOTAL_MISSIONS;j++)
				{
					if((int)fData.m_MissionData[j].GetGradeEarned() >= (int)eGrades.GRADE_B)
						++missionsGradedBOrBetter;

					if((int)fData.m_MissionData[j].GetGradeEarned() >= (int)eGrades.GRADE_A)
						++missionsGradedAOrBetter;

					if((int)fData.m_MissionData[j].GetGradeEarned() >= (int)eGrades.GRADE_A_PLUS)
						++missionsGradedAPlus;

					ammoCollected += fData.m_MissionData[j].GetItemCollectedCount(eItemsTypes.AMMO);
					coinBagsCollected += fData.m_MissionData[j].GetItemCollectedCount(eItemsTypes.COIN_BAG);
					accuracySum +=fData.m_MissionData[j].GetMissionAccuracy();	
				}
			}
			
			if(missionsGradedBOrBetter == (int)eMissions.TOTAL_MISSIONS && m_PlayerData.m_GameCenter != null)
			{
				m_PlayerData.m_GameCenter.UnlockAchievement(eAchievement.ALL_LEVEL_B);
			}
			
			if(missionsGradedAOrBetter == (int)eMissions.TOTAL_MISSIONS && m_PlayerData.m_GameCenter != null)
			{
				m_PlayerData.m_GameCenter.UnlockAchievement(eAchievement.ALL_LEVEL_A);
			}
			
			if(missionsGradedAPlus == (int)eMissions.TOTAL_MISSIONS && m_PlayerData.m_GameCenter != null)
			{
				m_PlayerData.m_GameCenter.UnlockAchievement(eAchievement.ALL_LEVEL_A_PLUS);
			}
			
			if(ammoCollected >= 100 && m_PlayerData.m_GameCenter != null)
			{
				m_PlayerData.m_GameCenter.UnlockAchievement(eAchievement.PACK_RAT);
			}
			
			if(coinBagsCollected >= 100 && m_PlayerData.m_GameCenter != null)
			{
				m_PlayerData.m_GameCenter.UnlockAchievement(eAchievement.TOTAL_COINS_PICKUP_BONUS);
			}
			
			// Average accuracy over all missions of 95 or more unlocks the accuracy achievement.
			if(accuracySum/(int)eMissions.TOTAL_MISSIONS >= 95 && m_PlayerData.m_GameCenter != null)
			{
				m_PlayerData.m_GameCenter.UnlockAchievement(eAchievement.DEAD_EYE);
			}
			
			// After a completed mission the checkpoint is cleared and health, armour and player
			// data are saved before the completion events are sent.
			m_PlayerData.SetLastCheckPoint(string.Empty);
			EnemyGlobal.gPlayer.GetComponent<CharDamage>().DumpPlayerHealthArmorData();
			m_PlayerData.SavePlayerPrefData();
			LevelCompleted();
		}
		else
		{
			Globals.DEBUG_LOG("!!!!!!!!!!!!!!!!!!!!!!!!!!!MISSION bIsMissionCompleted " + Globals.bIsMissionCompleted);

			// A failed arcade run hides the effect texts and saves player data before the
			// mission-over screen.
			if (Globals.eGameMode == GameMode.ARCADE_MODE)
			{
				hEZGUIVFXDoubleDamage.gameObject.renderer.enabled = false;
				hEZGUIVFXHeadShot.gameObject.renderer.enabled = false;
				hEZGUIVFXNewRecordSet.gameObject.renderer.enabled = false;
				hEZGUIVFXTimeSurvived.gameObject.renderer.enabled = false;
				hEZGUIVFX_TimeBonus.gameObject.renderer.enabled = false;
				
				EnemyGlobal.gPlayer.GetComponent<CharDamage>().DumpPlayerHealthArmorData();
				m_PlayerData.SavePlayerPrefData();
			}
			
			ShowMissionOver();
		}
		
		
	}//public void EndLevel()
	
	//TUTORIAL
	public void InitTutorial()
	{
		// Fills the step table in eTutorials order. Each node value is matched exactly by
		// setTutorial, so a node passed as "14" selects the cover step with its 2.0 s delay.
		objTutPopup = new TutorialPopup[(int)eTutorials.NO_OF_TUTORIALS];
		
		//FIRE_BUTTON_TUTORIAL
		objTutPopup[(int)eTutorials.FIRE_BUTTON_TUTORIAL].node =  1.0f;
		objTutPopup[(int)eTutorials.FIRE_BUTTON_TUTORIAL].Delay = 2.0f;
		objTutPopup[(int)eTutorials.FIRE_BUTTON_TUTORIAL].message_id = "DialogTextInGame1";
		
		//PICKUP_TUTORIAL
		objTutPopup[(int)eTutorials.PICKUP_TUTORIAL].node =  7.0f;
		objTutPopup[(int)eTutorials.PICKUP_TUTORIAL].Delay = 1.5f;
		objTutPopup[(int)eTutorials.PICKUP_TUTORIAL].message_id = "DialogTextInGame5";
		
		//RELOAD_BUTTON_TUTORIAL
		objTutPopup[(int)eTutorials.RELOAD_BUTTON_TUTORIAL].node =  8.0f;
		objTutPopup[(int)eTutorials.RELOAD_BUTTON_TUTORIAL].Delay = 0.2f;
		objTutPopup[(int)eTutorials.RELOAD_BUTTON_TUTORIAL].message_id = "DialogTextInGame3b";
		
		//COVER_BUTTON_TUTORIAL
		objTutPopup[(int)eTutorials.COVER_BUTTON_TUTORIAL].node =  14.0f;
		objTutPopup[(int)eTutorials.COVER_BUTTON_TUTORIAL].Delay = 2.0f;
		objTutPopup[(int)eTutorials.COVER_BUTTON_TUTORIAL].message_id = "DialogTextInGame2";
		
		//AIM_BUTTON_TUTORIAL
		objTutPopup[(int)eTutorials.AIM_BUTTON_TUTORIAL].node =  20.0f;
		objTutPopup[(int)eTutorials.AIM_BUTTON_TUTORIAL].Delay = 2.2f;
		objTutPopup[(int)eTutorials.AIM_BUTTON_TUTORIAL].message_id = "DialogTextInGame3c";
		
		//WEAPON_SWITCH_BUTTON_TUTORIAL
		objTutPopup[(int)eTutorials.WEAPON_SWITCH_BUTTON_TUTORIAL].node =  23.2f;
		objTutPopup[(int)eTutorials.WEAPON_SWITCH_BUTTON_TUTORIAL].Delay = 2.5f;
		objTutPopup[(int)eTutorials.WEAPON_SWITCH_BUTTON_TUTORIAL].message_id = "DialogTextInGame3a";

		//BOOSTER_BUTTON_TUTORIAL
		objTutPopup[(int)eTutorials.BOOSTER_BUTTON_TUTORIAL].node =  28.0f;
		objTutPopup[(int)eTutorials.BOOSTER_BUTTON_TUTORIAL].Delay = 0.5f;
		objTutPopup[(int)eTutorials.BOOSTER_BUTTON_TUTORIAL].message_id = "DialogTextInGame4b";
		
		//MEDKIT_BUTTON_TUTORIAL		
		objTutPopup[(int)eTutorials.MEDKIT_BUTTON_TUTORIAL].node =  31.0f;
		objTutPopup[(int)eTutorials.MEDKIT_BUTTON_TUTORIAL].Delay = 0.5f;
		objTutPopup[(int)eTutorials.MEDKIT_BUTTON_TUTORIAL].message_id = "DialogTextInGame4a";
	}//InitTutorial()
	
	/// <summary>
	/// Parses the node name as a number and looks for a step with that node; on a match it caches
	/// the delay and message key and sets currentIGS to TutorialPopup so Update starts the
	/// countdown. A zero delay shows the popup at once. Without a match currentTutorialPopup stays
	/// -1.
	/// </summary>
	public void setTutorial(string nodeName)
	{
		currentTutorialPopup = -1;
		float node  = (float)System.Convert.ToDouble(nodeName);
		
		for(int i=0;i<(int)eTutorials.NO_OF_TUTORIALS;i++)
		{		
			if(objTutPopup[i].node == node)
			{
				currentTutorialPopup = i;				
				//Cache the stuff for Tutorial popup
				tutorialDelay = objTutPopup[i].Delay;
				popupMessageID = objTutPopup[i].message_id;
				currentIGS = "TutorialPopup";
				if(tutorialDelay == 0)
				{
					setParamForTutorial();
					showTutorialPopup();
				}
			}
		}//for(int i=0;i<(int)eTutorials.NO_OF_TUTORIALS;i++)
	}//setTutorial(string nodeName)
	
	/// <summary>
	/// Prepares the HUD for the current step. Every step except fire and pickup pauses the timer
	/// and freezes time. Each taught widget has its screen z lowered by 6 and is activated;
	/// disableTutorial adds the 6 back. Booster and med-kit steps grant 2 items when none are
	/// owned, and the med-kit step sets health to 39, under the 40 warning threshold.
	/// </summary>
	public void setParamForTutorial()
	{
		if(currentTutorialPopup != (int)eTutorials.FIRE_BUTTON_TUTORIAL && currentTutorialPopup != (int)eTutorials.PICKUP_TUTORIAL)
		{
			Timer.PauseTimer();
			Time.timeScale = 0f;
		}
		
		if(currentTutorialPopup == (int)eTutorials.FIRE_BUTTON_TUTORIAL)
		{
			EZScreenPlacement temnEZComp = hFireButton.GetComponent<EZScreenPlacement>();
			temnEZComp.screenPos.z -= 6;
			temnEZComp.PositionOnScreenRecursively();
			hFireButton.gameObject.SetActiveRecursively(true);
		}//FIRE_BUTTON_TUTORIAL
		
		if(currentTutorialPopup == (int)eTutorials.RELOAD_BUTTON_TUTORIAL)
		{
			EZScreenPlacement temnEZComp = hReloadButton.GetComponent<EZScreenPlacement>();
			temnEZComp.screenPos.z -= 6;
			temnEZComp.PositionOnScreenRecursively();
			hReloadButton.gameObject.SetActiveRecursively(true);
			
			hAmmoPanel.gameObject.SetActiveRecursively(true);			
		}//RELOAD_BUTTON_TUTORIAL
		
		if(currentTutorialPopup == (int)eTutorials.COVER_BUTTON_TUTORIAL)
		{
			EZScreenPlacement temnEZComp = hCoverButton.GetComponent<EZScreenPlacement>();
			temnEZComp.screenPos.z -= 6;
			temnEZComp.PositionOnScreenRecursively();
			bTEnableCrouchButton = true;
			hCoverButton.gameObject.SetActiveRecursively(true);				
		}//COVER_BUTTON_TUTORIAL
		
		if(currentTutorialPopup == (int)eTutorials.AIM_BUTTON_TUTORIAL)
		{
			EZScreenPlacement temnEZComp = hAimButton.GetComponent<EZScreenPlacement>();
			temnEZComp.screenPos.z -= 6;
			temnEZComp.PositionOnScreenRecursively();
			hAimButton.gameObject.SetActiveRecursively(true);				
		}//AIM_BUTTON_TUTORIAL
		
		if(currentTutorialPopup == (int)eTutorials.WEAPON_SWITCH_BUTTON_TUTORIAL)
		{
			hWeaponChangePanel.gameObject.SetActiveRecursively(true);	
			
			EZScreenPlacement[] iEZWeaponChangePanel = hWeaponChangePanel.GetComponentsInChildren<EZScreenPlacement>();
			for(int i=0;i<iEZWeaponChangePanel.Length;i++)
			{
				Globals.DEBUG_LOG("iEZWeaponChangePanel["+i+"] : " + iEZWeaponChangePanel[i].name);
				iEZWeaponChangePanel[i].screenPos.z -= 6;
				iEZWeaponChangePanel[i].PositionOnScreen();
			}			
			
			WeaponImages.gameObject.SetActiveRecursively(false);
			int nCurrWeapID = hWeaponManager.GetComponent<WeaponManager>().weaponToSelect;
			
			GameObject currentWeaponActive=  hWeaponManager.GetComponent<WeaponManager>().weaponsInUse[nCurrWeapID];
			
			nCurrWeapID = currentWeaponActive.GetComponent<WeaponIndex>().setWeapon;
			WeaponImages.GetChild(nCurrWeapID).gameObject.SetActiveRecursively(true);
		}//WEAPON_SWITCH_BUTTON_TUTORIAL
		
		if(currentTutorialPopup == (int)eTutorials.BOOSTER_BUTTON_TUTORIAL)
		{
			if(m_PlayerData.GetNoOfAttackBoosterAvailiable() <= 0)
			{
				m_PlayerData.SetNoOfAttackBoosterAvailiable(2);
			}
			
			EZScreenPlacement temnEZComp = hBoosterbutton.GetComponent<EZScreenPlacement>();
			temnEZComp.screenPos.z -= 6;
			temnEZComp.PositionOnScreenRecursively();
			
			hBoosterbutton.gameObject.SetActiveRecursively(true);
			hBoosterAnimation.gameObject.SetActiveRecursively(true);
		}//BOOSTER_BUTTON_TUTORIAL
		
		if(currentTutorialPopup == (int)eTutorials.MEDKIT_BUTTON_TUTORIAL)
		{
			if(m_PlayerData.GetNoOfMedKitsAvailiable() <= 0)
			{
				m_PlayerData.SetNoOfMedKitsAvailiable(2);
			}
			
			EnemyGlobal.gPlayer.GetComponent<CharDamage>().SetHealth(39);
			bTEnableHealthDamage = true;
			
			EZScreenPlacement temnEZComp = hMedkitButton.GetComponent<EZScreenPlacement>();
			temnEZComp.screenPos.z -= 6;
			temnEZComp.PositionOnScreenRecursively();
			
			EZScreenPlacement tempEZComp1 = hHealthAndArmourPanel.GetComponent<EZScreenPlacement>();
			tempEZComp1.screenPos.z -= 6;
			tempEZComp1.PositionOnScreenRecursively();
			
			hMedkitButton.gameObject.SetActiveRecursively(true);
			hHealthAndArmourPanel.gameObject.SetActiveRecursively(true);
		}//MEDKIT_BUTTON_TUTORIAL
	}//setParamForTutorial()
	
	/// <summary>
	/// Shows the tutorial popup and its text; the fire and pickup steps drop the background. The
	/// popup sits above centre for the first five steps and below for the rest, 150, 100 or 200
	/// units away depending on resolution.
	/// </summary>
	public void showTutorialPopup()
	{
		hTutorialScreens.gameObject.SetActiveRecursively(true);		
		
		if(currentTutorialPopup == (int)eTutorials.PICKUP_TUTORIAL || currentTutorialPopup == (int)eTutorials.FIRE_BUTTON_TUTORIAL)
		{
			hTutorialBg.gameObject.SetActiveRecursively(false);		
		}
		
		EZScreenPlacement temnEZComp = hTutorialPopUpBg.GetComponent<EZScreenPlacement>();
		if(currentTutorialPopup == (int)eTutorials.FIRE_BUTTON_TUTORIAL || currentTutorialPopup == (int)eTutorials.PICKUP_TUTORIAL || currentTutorialPopup == (int)eTutorials.RELOAD_BUTTON_TUTORIAL || currentTutorialPopup == (int)eTutorials.COVER_BUTTON_TUTORIAL || currentTutorialPopup == (int)eTutorials.AIM_BUTTON_TUTORIAL)
		{
			Globals.DEBUG_LOG("Menubg :" + Menubg);
			Globals.DEBUG_LOG("ResolutionProcessor.resolution_suffix :" + ResolutionProcessor.resolution_suffix);
			if(ResolutionProcessor.resolution_suffix.Equals("854_480"))
			{
				temnEZComp.screenPos.y = 150;
			}
			else if(ResolutionProcessor.resolution_suffix.Equals("480_320"))
			{
				temnEZComp.screenPos.y = 100;
			}
			else
			{
				temnEZComp.screenPos.y = 200;
			}
		}	
		else
		{
			if(ResolutionProcessor.resolution_suffix.Equals("854_480"))
			{
				temnEZComp.screenPos.y = -150;
			}
			else if(ResolutionProcessor.resolution_suffix.Equals("480_320"))
			{
				temnEZComp.screenPos.y = -100;
			}
			else
			{
				temnEZComp.screenPos.y = -200;
			}
		}
		
		temnEZComp.PositionOnScreenRecursively();
		
		SpriteText tmpSP = hTutorialTxt.GetComponent<SpriteText>();
		string temmstr;
		Globals.gtxtRresources.TryGetValue(popupMessageID,out temmstr);		
		tmpSP.Text = temmstr;
	}//showTutorialPopup()
	
	/// <summary>
	/// While the delay is non-zero it counts down and, once it reaches zero or below, sets it to
	/// exactly 0 and prepares and shows the step. With delay 0 it bounces the button the current
	/// step teaches each frame.
	/// </summary>
	public void updateTutorial()
	{
		if(tutorialDelay != 0)
		{
			if(tutorialDelay > 0)
			{
				tutorialDelay -= Time.deltaTime;
			}//if tutorialDelay > 0
			else
			{
				tutorialDelay = 0;
				setParamForTutorial();
				showTutorialPopup();
			}//ELSE if tutorialDelay > 0
		}//tutorialDelay != 0
		else
		{
			if(currentTutorialPopup == (int)eTutorials.FIRE_BUTTON_TUTORIAL)//FIRE_BUTTON_TUTORIAL
			{
				bounceButton(hFireButton);
			}//if(currentTutorialPopup == (int)eTutorials.FIRE_BUTTON_TUTORIAL)
			
			if(currentTutorialPopup == (int)eTutorials.RELOAD_BUTTON_TUTORIAL)//RELOAD_BUTTON_TUTORIAL
			{
				bounceButton(hReloadButton);
			}//if(currentTutorialPopup == (int)eTutorials.RELOAD_BUTTON_TUTORIAL)
			
			if(currentTutorialPopup == (int)eTutorials.COVER_BUTTON_TUTORIAL)//COVER_BUTTON_TUTORIAL
			{
				bounceButton(hCoverButton);
			}//if(currentTutorialPopup == (int)eTutorials.COVER_BUTTON_TUTORIAL)
			
			if(currentTutorialPopup == (int)eTutorials.AIM_BUTTON_TUTORIAL)//AIM_BUTTON_TUTORIAL
			{
				bounceButton(hAimButton);
			}//if(currentTutorialPopup == (int)eTutorials.AIM_BUTTON_TUTORIAL)
			
			if(currentTutorialPopup == (int)eTutorials.WEAPON_SWITCH_BUTTON_TUTORIAL)//WEAPON_SWITCH_BUTTON_TUTORIAL
			{
				bounceButton(hWeaponChangePanel);
			}//if(currentTutorialPopup == (int)eTutorials.WEAPON_SWITCH_BUTTON_TUTORIAL)
			
			if(currentTutorialPopup == (int)eTutorials.BOOSTER_BUTTON_TUTORIAL)//BOOSTER_BUTTON_TUTORIAL
			{
				bounceButton(hBoosterbutton);
			}//if(currentTutorialPopup == (int)eTutorials.BOOSTER_BUTTON_TUTORIAL)
			
			if(currentTutorialPopup == (int)eTutorials.MEDKIT_BUTTON_TUTORIAL)//MEDKIT_BUTTON_TUTORIAL
			{
				bounceButton(hMedkitButton);
			}//if(currentTutorialPopup == (int)eTutorials.MEDKIT_BUTTON_TUTORIAL)	
		}//ELSE tutorialDelay != 0
	}//updateTutorial()
	
	/// <summary>
	/// Undoes the depth shift made for the current step, refreshes the weapon icon for the switch
	/// step, starts the popup fade, clears currentIGS and the step index, and resumes the timer and
	/// time scale.
	/// </summary>
	public void disableTutorial()
	{
		if(currentTutorialPopup == (int)eTutorials.FIRE_BUTTON_TUTORIAL)
		{
			EZScreenPlacement temnEZComp = hFireButton.GetComponent<EZScreenPlacement>();
			temnEZComp.screenPos.z += 6;
			temnEZComp.PositionOnScreenRecursively();
		}//FIRE_BUTTON_TUTORIAL
		
		if(currentTutorialPopup == (int)eTutorials.RELOAD_BUTTON_TUTORIAL)//RELOAD_BUTTON_TUTORIAL
		{
			EZScreenPlacement temnEZComp = hReloadButton.GetComponent<EZScreenPlacement>();
			temnEZComp.screenPos.z += 6;
			temnEZComp.PositionOnScreenRecursively();
		}//RELOAD_BUTTON_TUTORIAL
		
		if(currentTutorialPopup == (int)eTutorials.COVER_BUTTON_TUTORIAL)//COVER_BUTTON_TUTORIAL
		{
			EZScreenPlacement temnEZComp = hCoverButton.GetComponent<EZScreenPlacement>();
			temnEZComp.screenPos.z += 6;
			temnEZComp.PositionOnScreenRecursively();
		}//COVER_BUTTON_TUTORIAL
		
		if(currentTutorialPopup == (int)eTutorials.AIM_BUTTON_TUTORIAL)//AIM_BUTTON_TUTORIAL
		{
			EZScreenPlacement temnEZComp = hAimButton.GetComponent<EZScreenPlacement>();
			temnEZComp.screenPos.z += 6;
			temnEZComp.PositionOnScreenRecursively();
		}//AIM_BUTTON_TUTORIAL
		
		if(currentTutorialPopup == (int)eTutorials.WEAPON_SWITCH_BUTTON_TUTORIAL)//WEAPON_SWITCH_BUTTON_TUTORIAL
		{
			hWeaponChangePanel.gameObject.SetActiveRecursively(true);	
			
			EZScreenPlacement[] iEZWeaponChangePanel = hWeaponChangePanel.GetComponentsInChildren<EZScreenPlacement>();
			for(int i=0;i<iEZWeaponChangePanel.Length;i++)
			{
				Globals.DEBUG_LOG("iEZWeaponChangePanel["+i+"] : " + iEZWeaponChangePanel[i].name);
				iEZWeaponChangePanel[i].screenPos.z += 6;
				iEZWeaponChangePanel[i].PositionOnScreen();
			}	
			
			WeaponImages.gameObject.SetActiveRecursively(false);
			int nCurrWeapID = hWeaponManager.GetComponent<WeaponManager>().weaponToSelect;
			
			GameObject currentWeaponActive=  hWeaponManager.GetComponent<WeaponManager>().weaponsInUse[nCurrWeapID];
			
			nCurrWeapID = currentWeaponActive.GetComponent<WeaponIndex>().setWeapon;
			WeaponImages.GetChild(nCurrWeapID).gameObject.SetActiveRecursively(true);
		}//WEAPON_SWITCH_BUTTON_TUTORIAL
		
		if(currentTutorialPopup == (int)eTutorials.BOOSTER_BUTTON_TUTORIAL)//BOOSTER_BUTTON_TUTORIAL
		{
			EZScreenPlacement temnEZComp = hBoosterbutton.GetComponent<EZScreenPlacement>();
			temnEZComp.screenPos.z += 6;
			temnEZComp.PositionOnScreenRecursively();
		}//BOOSTER_BUTTON_TUTORIAL
		
		if(currentTutorialPopup == (int)eTutorials.MEDKIT_BUTTON_TUTORIAL)//MEDKIT_BUTTON_TUTORIAL
		{
			EZScreenPlacement temnEZComp = hMedkitButton.GetComponent<EZScreenPlacement>();
			temnEZComp.screenPos.z += 6;
			temnEZComp.PositionOnScreenRecursively();
			
			EZScreenPlacement tempEZComp1 = hHealthAndArmourPanel.GetComponent<EZScreenPlacement>();
			tempEZComp1.screenPos.z += 6;
			tempEZComp1.PositionOnScreenRecursively();
		}//MEDKIT_BUTTON_TUTORIAL
		
		StartCoroutine("FadeOutTutorialPopup", 0.5f);
		
		currentIGS = null;//IDEAL 
		currentTutorialPopup = -1;
		if(currentTutorialPopup != (int)eTutorials.FIRE_BUTTON_TUTORIAL && currentTutorialPopup != (int)eTutorials.COVER_BUTTON_TUTORIAL)
		{
			Timer.ResumeTimer();
			Time.timeScale = 1f;
		}
	}//disableTutorial()
	
	/// <summary>
	/// State for the button bounce: speed in degrees per frame, the angle range, the scale step,
	/// and the button with its scale before bouncing.
	/// </summary>
	UIButton   buttonComp;
	GUITexture compGUITex;
	SpriteText compSpriteTxt;
	
	float bubbleEffectSpeed    = 10.0f;
	float bubbleEffectMinValue = 0.0f;
	float bubbleEffectMaxValue = 360.0f;
	float scaleFactor          = 0.01f;
	Vector3 buttonOrignalScale;
	
	float angle = 0;
	Transform tBEButton;
	
	/// <summary>
	/// On the first call after a reset it remembers the button and its scale and picks speed and
	/// step for the step in progress. Each call adds the speed to the angle, wrapping to 0 past
	/// 360, and adds sin(angle) * step to the current scale. Example with speed 15 and step 0.04:
	/// the first call adds about 0.0104, and over a full turn the additions sum to roughly zero.
	/// </summary>
	public void bounceButton(Transform tButton)
	{
		if(bStartBounceEffect == false)
		{//FirstTime initialisation
			bStartBounceEffect = true;
			tBEButton = tButton;
			buttonOrignalScale = tButton.transform.localScale;
			if(currentTutorialPopup == (int)eTutorials.WEAPON_SWITCH_BUTTON_TUTORIAL)
			{
				scaleFactor = 0.01f;
				bubbleEffectSpeed = 18.00f;
			}	
			else if(currentTutorialPopup == (int)eTutorials.FIRE_BUTTON_TUTORIAL)
			{
				scaleFactor = 0.03f;
				bubbleEffectSpeed = 15.00f;
			}	
			else
			{
				scaleFactor = 0.04f;
				bubbleEffectSpeed = 15.00f;
			}

		}
		
		angle = angle + bubbleEffectSpeed;
		
		if(angle > bubbleEffectMaxValue)
			angle = bubbleEffectMinValue;
		
		float bubble_angle = angle * Mathf.Deg2Rad;
		float scale = Mathf.Sin(bubble_angle) * scaleFactor;
		
		float scalex = tButton.transform.localScale.x + scale;
		float scaley = tButton.transform.localScale.y + scale;
		tButton.transform.localScale = new Vector3(scalex,scaley,1);
	}//bounceButton(Transform tButton)
	
	/// <summary>
	/// True while a bounce is running; resetBounceEffect clears it so the next bounce records a
	/// fresh original scale.
	/// </summary>
	bool bStartBounceEffect = false;
	
	/// <summary>
	/// Stops the bounce and restores the remembered button to its scale from before the bounce.
	/// </summary>
	public void resetBounceEffect()
	{	
		bStartBounceEffect = false;
		
		if(tBEButton != null)
		{
			tBEButton.transform.localScale = buttonOrignalScale;
		}
	}//resetBounceEffect()
	
	/// <summary>
	/// Fades the tutorial popup, waits delay seconds in scaled time, deactivates it and resets the
	/// fader for the next popup.
	/// </summary>
	IEnumerator FadeOutTutorialPopup(float delay)
	{
		FadeInOut FIO = hTutorialScreens.GetComponentInChildren<FadeInOut>();
		if(FIO != null)
		{
			FIO.FadeOut();
		}
		yield return new WaitForSeconds(delay);
		hTutorialScreens.gameObject.SetActiveRecursively(false);
		if(FIO != null)
		{
			FIO.reset();
		}
	}//FadeOutTutorialPopup(float delay)
}//public class InGameMenuController : MonoBehaviour
