/*
 * Holds the menu's screen enums and the fields of a partial Unity MonoBehaviour that drives the
 * game menu: references to panels, tabs, scroll lists, settings controls, tutorial screens,
 * leaderboards and purchase state. Awake runs before the other code in this part. It makes sure
 * the resolution suffix is set, picks the prefab folder that matches the screen, marks the loading
 * screen as the current popup and caches the scene's music controller.
 */
using System.Security.Cryptography;
using System;
/// <summary>
/// Numbering starts at 0, so NUM_INFOSCREENS equals the eight screens listed before it and can
/// serve as a count or loop bound.
/// </summary>
public enum eInfoScreen
{
	INFO_ABOUT = 0,
	INFO_CREDITS,
	INFO_WEAPONS,
	INFO_ITEMS,
	INFO_VEHICLES,
	INFO_ENEMIES,
	
	INFO_HEALTHCARE,
	INFO_HEADSHOTREWARD,
	
	NUM_INFOSCREENS
}

/// <summary>
/// Each help page is followed by an _END member, so NUM_HELPSCREENS comes out as 6.
/// </summary>
public enum eHelpScreen
{	
	HELP_CONTROLS,
	HELP_CONTROLS_END,
	HELP_RULES,
	HELP_RULES_END,
	HELP_EQUIPMENTS,
	HELP_EQUIPMENTS_END,
	NUM_HELPSCREENS
}


public partial class MenuController : UnityEngine.MonoBehaviour
{
	ClariticsManager.ItemPrice itemPrice;
	SoundManager sm;
	Weapon obj_weapon;
	Bank obj_bank;
	Items obj_items;
	PlayerData obj_playerData;
	Packs obj_packs;
	storyboardData obj_sbd;
	
	/// <summary>
	/// Holds 19 distinct values that together cover 0 to 18 exactly once, so it is a reordering of
	/// that index range.
	/// </summary>
	private  int[]  m_WeaponsMenuSequence = { 6, 15, 3, 12, 5, 14, 9, 18, 4, 13, 0, 1, 10, 8, 17, 2, 11, 7, 16 };

	/// <summary>
	/// Stays empty only until Awake sets it to "Loadingscreen".
	/// </summary>
	string CurrentPopUp = string.Empty;
	string PreviosPopUp = string.Empty;
	
	string CurrentStoretab = "StoreWeapons";
	string Currentleveltab = "Fantacy1";
	
	//panels
	UIPanel hMainMenu;
	UnityEngine.Camera hUIcamera;
	NotifyPopUp currentPopup;
	bool changeLang;
	bool bIscomefromMissionEqup;
	UnityEngine.Transform hStorePopUpName;

	UnityEngine.Transform hStorePopUpLeftName;
	UnityEngine.Transform hStorePopUpLeftName_tab1;
	UnityEngine.Transform hStorePopUpLeftName_tab2;
	UnityEngine.Transform hStorePopUpLeftName_tab3;
	UnityEngine.Transform hStorePopUpLeftName_tab4;
	
	UnityEngine.Transform hStorePopUpRightName;
	UnityEngine.Transform hLevelSelcetionScreenName;
	UnityEngine.Transform hLevelSelcetion_popup_right;
	UnityEngine.Transform hLevelselection_tab1;
	UnityEngine.Transform hLevelselection_tab2;
	
	UnityEngine.Transform hlevelselction_popup_left;
	
	
	UnityEngine.Transform hSettingsscreen;
	UnityEngine.Transform hAboutUsscreen;	
	UnityEngine.Transform hLoadingscreen;
	
	UnityEngine.Transform hEquipScreen;
	UnityEngine.Transform hEquipScreenLeft;
	UnityEngine.Transform hNotificationIcon;
	
	//scroll lists
	UIScrollList scrollListWeapons;         //Weapon Menu
	UIScrollList scrollListItems;			//Items Menu 
	UIScrollList scrollListBank; 			//Banking Menu
	UIScrollList scrollListPackage; 		//Packages Menu
	bool scrollToequipPostion = false;
	bool scrollToequipPostionForSec = false;
	
	//language screen
	UIPanel hLanguagePopUpName;
	
	//DVD Launch
	UnityEngine.Transform hDVDLaunch;
	UnityEngine.Transform hDVDLaunchBtn;
	UITextField dvdTextField;
	
	bool bGlowNextButton = false;
	bool bGlowBackButton = false;
	UnityEngine.Transform hNext_bt;
	UnityEngine.Transform hBack_bt;
	UnityEngine.Transform hStartMission_bt;
	UnityEngine.GameObject[] tmpGO;
	
	//UI Background
	UnityEngine.GameObject menuHud;
	UnityEngine.GameObject notificationPopup;
	UnityEngine.GameObject fadePanel;
	UnityEngine.GameObject loading;
	
	/// <summary>
	/// Starts on the weapons screen rather than INFO_ABOUT, the first enum value.
	/// </summary>
	private eInfoScreen m_InfoScreenIndex = eInfoScreen.INFO_WEAPONS;
	
	//Info Screen
	UnityEngine.Transform hInfoScreen;
	UnityEngine.Transform hInfoScreenHeaderText;
	UnityEngine.Transform hCreditScrollList;
	UnityEngine.Transform hAboutScrollList;
	
	private eHelpScreen m_HelpScreenIndex = eHelpScreen.HELP_CONTROLS;
	
	//Help Screen
	UnityEngine.Transform hHelpScreen;
	UnityEngine.Transform hHelpScreenHeaderText;
	UnityEngine.Transform hControlScrollList;
	UnityEngine.Transform hRulesScrollList;
	UnityEngine.Transform hEquipmentScrollList;
	UnityEngine.Transform hStatisticsScreen;
	UnityEngine.Transform hGameCenterScreen;
	
	//Tutorial Screen
	UnityEngine.Transform hTutorialScreen;
	
	UnityEngine.Transform hTutorialScreenBg;
	UnityEngine.Transform hTutorialScreen1;
	UnityEngine.Transform hTutorialScreen2;
	UnityEngine.Transform hTutorialScreen3;
	UnityEngine.Transform hTutorialScreen4;
	UnityEngine.Transform hTutorialScreen5;
	UnityEngine.Transform hTutorialScreen6;
	UnityEngine.Transform hTutorialSlider1;
	UnityEngine.Transform hTutorialSlider2;
	UnityEngine.Transform hTutorialScreenDialog2;
	UnityEngine.Transform hTutorialScreenDialog3;
	UnityEngine.Transform hTutorialScreenDialog4;
	
	//Settings Screen
	UISlider musicBarComp;
	UISlider soundBarComp;
	UISlider mouseSensitivityBarComp;
	
	UIButton btnAutoAim;
	SpriteText spAutoAim;
	UIRadioBtn[] settingRadioBtn;
	
	SpriteText infoPageNo;
	/// <summary>
	/// Paging begins at page 1 of 2 for both the info and help screens.
	/// </summary>
	int infoCurrentPageNo = 1;
	int infoMaxNoPages = 2;
	
	SpriteText helpPageNo;
	int helpCurrentPageNo = 1;
	int helpMaxNoPages = 2;
	
	/// <summary>
	/// -1 lies outside every array index range, so no weapon or item is selected at start.
	/// </summary>
	int current_weaponIndex = -1;
	int current_itemIndex = -1;
	UIScrollList hLevelListContainer = null;
	
	string Menubg =  "MenuPrefab/";
	private eTutorialScreens m_TutorialScreen;
	/// <summary>
	/// Only the z component starts at 1; x, y and the separate zoom scale all start at 0.
	/// </summary>
	UnityEngine.Vector3 m_tutorialZoomValue = new UnityEngine.Vector3(0.0f,0.0f,1.0f);
	float m_TutorialZoomScale = 0.0f;
	int m_CurrentTutorialDialog = 0; //2,3,4
	
	private bool bOnPurchedArmorClicked = false;
	
	private UnityEngine.GameObject animatedMenu_ptr;
	
	//Motion element
	private UIButton m_pLeftBtn;
	private UIButton m_pRightBtn;
	private int currentlyDisplayLevelIndex;
	
	/// <summary>
	/// Has 12 entries, and the first six hold -1.
	/// </summary>
	private int[] MappingArray = new int[]{-1,-1,-1,-1,-1,-1,6,5,6,5,4,3};
	private string tapPointsLabel = string.Empty;
	private string earnedLabel = string.Empty;
	/// <summary>
	/// Four slots, each null until it is assigned.
	/// </summary>
	private string[] rankArray = new string[4];
	
	//Sound handle
	private MusicController m_musicController;
	//Playphone in app purchase
	public bool IsDoingPlayphoneInApp = false;
	private int productIdentifier;
	private PlayHaven.Purchase CurrentPurchaseData = null;
	UnityEngine.Transform[] weaponCost;
	UnityEngine.Transform[] itemCost;
	UnityEngine.Transform[] bonusText;
	private UnityEngine.Transform[] packCost;
	UnityEngine.Transform langBtn;
	UnityEngine.Transform resetBtn;
	UnityEngine.Transform[] tLevelMedals;
	UnityEngine.Transform startBtnText;
	private bool bInShowPopup = false;
	private bool hideBanner = false;
	
	/// <summary>
	/// Static, so every MenuController instance reads and writes the same flag.
	/// </summary>
	public static bool bShowPlayphoneIcon = false;
	#region Leaderboards objects
	
	private UnityEngine.SocialPlatforms.ILeaderboard leaderboardMaxTimePlayed;
	private UnityEngine.SocialPlatforms.ILeaderboard leaderboardTotalKills;
	private UnityEngine.SocialPlatforms.ILeaderboard leaderboardMaxHeadshots;
	#endregion
	
	/// <summary>
	/// The trailing comments give each name's index. Inserting or reordering entries shifts every
	/// later index.
	/// </summary>
	public static string[] purchase_names = new string[]{"DVD Basic Pack - Gold",//0
		"DVD Basic Pack - Coins", //1
		"DVD Advance Pack - Gold", //2
		"DVD Advance Pack - Coins", //3
		"DVD Super Pack - Gold", //4
		"DVD Super Pack - Coins", //5
		"VGP - DVD Super Pack 1 - Coins", //6
		"VGP - DVD Super Pack 1 - Gold", //7
		"VGP - DVD Super Pack 2 - Coins",	//8
		"VGP - DVD Super Pack 2 - Gold",	//9
		"VGP - DVD Advance Pack - Coin",	//10
		"VGP - DVD Advance Pack - Gold"};//11
	
	/// <summary>
	/// Unity calls Awake before Start, so the prefab folder and music controller are ready before
	/// later setup runs.
	/// </summary>
	void Awake()
	{
		// The flag keeps the suffix from being computed more than once, and the suffix has to be
		// set before the comparison below reads it.
		if(!ResolutionProcessor.bResProcessorInitiated)
			ResolutionProcessor.init_resolution_Suffix();
		
		// A non-HD screen always gets the LD folder, whatever the suffix. An HD screen with suffix
		// "854_480" gets "MenuPrefab_854_480/", and any other HD suffix keeps "MenuPrefab/".
		if(!Globals.isHDScreen)
			Menubg = "MenuPrefab_LD/";
		else if(ResolutionProcessor.resolution_suffix.Equals("854_480"))
			Menubg = "MenuPrefab_854_480/";
		
		CurrentPopUp = "Loadingscreen";
		// GameObject.Find returns null when no active object is named "music", and the
		// GetComponent call would then throw, so the scene must contain that object at Awake.
		m_musicController = UnityEngine.GameObject.Find("music").GetComponent<MusicController>();
	}
}
