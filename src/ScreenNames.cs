/*
 * Name strings for the front-end screens and popups: the store with its panes and tabs, main menu,
 * level selection, equip, settings, info, help, language, loading, notification, statistics and
 * game-center screens. String equality in C# is exact, so these spellings must stay as they are to
 * match what they are compared with.
 */
using UnityEngine;

public static class	ScreenNames
{
	public const string NONE 						=	"";
	
	public const string StorePopUpName 				= "StorePopUp";
	public const string StorePopUpLeftName 			= "store_popup_left";
	public const string StorePopUpRightName 		= "store_popup_right";
	public const string StorePopUpLeftName_tab1 	= "tab_list1";
	/// <summary>
	/// Unlike its neighbours, the fifth store tab's value does not follow the tab_listN pattern.
	/// </summary>
	public const string StorePopUpLeftName_tab5 	= "T_tab_list1";
	public const string StorePopUpLeftName_tab2 	= "tab_list2";
	public const string StorePopUpLeftName_tab3 	= "tab_list3";
	public const string StorePopUpLeftName_tab4 	= "tab_list4";
	
	public const string MainMenuName 				= "MainMenu";
	public const string LevelSelcetionScreenName 	= "LevelSelcetionscreen";

	public const string Levelselection_popup_rightName ="levelselction_popup_right";
	public const string levelselction_popup_left ="levelselction_popup_left";
	/// <summary>
	/// The level-selection tab values follow the fantancy_listN pattern, one per tab from 1 to 3.
	/// </summary>
	public const string levelselction_tab1 ="fantancy_list1";
	public const string levelselction_tab2 ="fantancy_list2";
	public const string levelselction_tab3 ="fantancy_list3";

	public const string EquipScreen ="Equipscreen";
	public const string EquipScreenLeftName ="equipscreen_left";
	public const string EquipScreenRightName ="equipscreen_right";
	
	public const string Settingsscreen = "Settingsscreen";
	public const string InfoScreen 	 = "InfoScreen";
	public const string HelpScreen 	 = "HelpScreen";
	public const string LanguagePopUpName = "LanguagePopUp";
	
	public const string LoadingscreenName = "Loadingscreen";
	public const string NotificationPopUp = "NotificationPopUp";
	
	public const string StatisticsScreen = "StatisticsScreen";
	public const string GameCenterScreen = "GameCenterScreen";
}
