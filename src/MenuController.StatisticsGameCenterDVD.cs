/*
 * Shows and hides the statistics, Game Center and DVD popup screens by switching their GameObjects
 * on or off, and reads a weapons config text resource line by line. Opening the statistics screen
 * plays a sound and refreshes its contents before the screen is activated. The achievement and
 * leaderboard buttons open Unity's Social UI only when the player data reports a logged-in user.
 * The DVD popup first fills the shared notification popup with a localized header, then activates
 * its own object.
 */
using UnityEngine;
using System;

public partial class MenuController : MonoBehaviour {
	
	#region Statistics Screen.
    void showStatisticsScreen(){
  		sm.PlaySound( eSound.PopUpDisplay );
		// Contents are updated first, so the screen is already filled in when it becomes visible.
		updateStatisticsScreen();
  		ShowHidebottomBar(true);
        hStatisticsScreen.gameObject.SetActiveRecursively(true);     
		SetGlobleButtons();
    }

    void hideStatisticsScreen(){
        hStatisticsScreen.gameObject.SetActiveRecursively(false);       
    }
    #endregion

    #region GameCenter

    void InitGameCenterScreen()
    {
        hGameCenterScreen.gameObject.SetActiveRecursively(false);
    }

    void ShowGameCenterScreen()
    {
        hGameCenterScreen.gameObject.SetActiveRecursively(true);
    }

    void HideGameCenterScreen()
    {
        hGameCenterScreen.gameObject.SetActiveRecursively(false);
    }

    void onTapGameCenterClose()
    {
        Globals.DEBUG_LOG("Here in onTapGameCenterClose().....!");
        sm.PlaySound(eSound.PopUpDisplay);
        // The current screen is closed before the main menu is shown.
        HideCurrentScreen();
        ShowMainMenu();
    }

    void onTapAchievement()
    {
        // If no user is logged in, no UI opens and only a debug message is written.
        if (obj_playerData.m_GameCenter.IsUserLoggedIn())
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            Globals.DEBUG_LOG("Open PopUp for GameCeneter");
        }
    }

    void onTapLeaderboard()
    {
        if (obj_playerData.m_GameCenter.IsUserLoggedIn())
        {
            Social.ShowLeaderboardUI();
        }
    }

    #endregion

    #region DVD_Update_Screen
    void InitDVDNotificationPopUp()
    {
        InitNotificationMenu();
        // The popup starts hidden and stays that way until ShowDVDNotificationPopUp turns it on.
        hDVDLaunch.gameObject.SetActiveRecursively(false);
    }

    void ShowDVDNotificationPopUp(int iIndex)
    {
        String message;
        // If the key is missing, TryGetValue sets message to null, and adding it to string.Empty
        // turns that into an empty string.
        Globals.gtxtRresources.TryGetValue("dvd_popup_header", out message);

        ShowNotificationPopup(NotifyPopUp.NOTIFY_DVD, string.Empty, string.Empty + message, null, 100);
        hDVDLaunch.gameObject.SetActiveRecursively(true);
    }

    void HideDVDNotificationPopUp()
    {
        hDVDLaunch.gameObject.SetActiveRecursively(false);
    }

    void OnTapDVDNotificationPopUp()
    {
        Globals.DEBUG_LOG("OnTapDVDNotificationPopUp");
    }
    #endregion

    void initextdata()
    {
        string[] arrConfigWeaponLines = null;

        // The resource comes from the menu prefab bundle, and its text is split into lines on
        // '\n'.
        arrConfigWeaponLines = (Utility.LoadResource("ConfigData/weapons.st", LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split(new char[] { '\n' });

        foreach (String line in arrConfigWeaponLines)
        {
            // Comment lines starting with "#" and empty lines are skipped, and each remaining line
            // is split on commas.
            if (!line.StartsWith("#") && line != System.String.Empty)
            {

                string[] arrConfigMemberData = line.Split(new char[] { ',' });
            }
        }
        arrConfigWeaponLines = null;
    }
	
}
