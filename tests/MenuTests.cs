/*
 * Drives the menu scene by typed taps and checks what the screens show and what PlayerData and
 * PlayerPrefs hold afterwards. MenuTests covers the wallet, choosing and starting a mission, and
 * store purchases of weapons, items, armour repairs and packs. MenuScreensTests covers bank
 * purchases, settings, language, the info, help and statistics screens, and DVD codes. The amounts
 * are traced from a new player's 2500 coins and 10 gold bars. Restart followed by StartMenu checks
 * that a change was saved and read back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : MenuTest
{
	[Fact]
	public void TheMenuOpensOnTheMainMenuWithTheWallet()
	{
		StartMenu();
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("StorePopUp"));
		Tap("store_bt");
		Assert.True(Shown("main_hud_bg"));
		// A new player starts with 2500 coins and 10 gold bars; the other store tests subtract
		// their prices from these.
		Assert.Equal("2500", Text("gold_coin_text"));
		Assert.Equal("10", Text("gold_bar_text"));
		Assert.Empty(EngineLoop.Errors);

		// The globals below are set after Reset and before StartMenu, so the new menu scene reads
		// them when it starts.
		EngineLoop.Reset();
		// back from mission 1, won: the next mission is on show and is the one started
		Globals.moveToLevelSectionScreen = true;
		// With mission 1 just won and two levels unlocked, Next starts the second mission, which
		// is index 1.
		Globals.gCurrentLevelNo = 1;
		PlayerPrefs.SetInt("TR_LVL_UNLOCK", 2);
		StartMenu();
		Assert.True(Shown("LevelSelcetionscreen"));
		Assert.False(Shown("MainMenu"));
		Tap("Next_bt");
		Assert.Equal(1, PlayerData.Instance.GetMissionNo());
	}

	[Fact]
	public void AMissionIsChosenEquippedAndStartedButALockedOneDoesNotStart()
	{
		StartMenu();
		// Grade A on the first mission shows as that level's "A" medal.
		PlayerData.Instance.m_FantasyData[0].m_MissionData[0].SetGradeEarned(eGrades.GRADE_A);
		// a new player is walked through by the tutorial screens
		Assert.True(Shown("TutorialScreen1"));
		Tap("play_bt");
		Assert.True(Shown("LevelSelcetionscreen"));
		Assert.True(Shown("TutorialScreen2"));
		Assert.False(Shown("TutorialScreen1"));
		// The ammo list is expected to hold six entries.
		Assert.Equal(6, Utility.FindTransform(GameObject.Find("menu").transform, "amo_list1").GetComponent<UIScrollList>().Count);
		Assert.Equal("A", Utility.FindTransform(GameObject.Find("level1").transform, "level_medal").GetComponent<SpriteText>().Text);
		Assert.True(Utility.FindTransform(GameObject.Find("level_list").transform, "level2").FindChild("level_lock").gameObject.active);

		// Moving right to level 2, which is locked, and pressing Next leaves the player on the
		// level selection and does not open the equip screen.
		Tap("right_bt");
		Tap("Next_bt");
		Assert.True(Shown("LevelSelcetionscreen"));
		Assert.False(Shown("Equipscreen"));

		Tap("left_bt");
		Tap("Next_bt");
		Assert.True(Shown("Equipscreen"));
		Assert.True(Shown("TutorialScreen3"));
		Assert.Equal("MP7", Utility.FindTransform(GameObject.Find("primary_slot").transform, "equip_item_name_text").GetComponent<SpriteText>().Text);
		Assert.Equal("Beretta", Utility.FindTransform(GameObject.Find("secondary_slot").transform, "equip_item_name_text").GetComponent<SpriteText>().Text);
		Tap("StartMission_bt");
		// The chosen mission is index 0. The next scene is the storyboard, reached through the
		// Loading scene.
		Assert.Equal(0, PlayerData.Instance.GetMissionNo());
		Assert.Equal("StoryBoard", Globals.gNextLeveltoLoad);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void StoreWeaponsAreBoughtWithCoinsOrGoldAndEquipped()
	{
		StartMenu();
		PlayerData player = PlayerData.Instance;
		WeaponData eagle = Weapon.Instance.m_Weapons[(int)eWeapons.DESERT_EAGLE];
		Tap("store_bt");
		// Buying the Desert Eagle takes 2000 coins: 2500 minus 2000 leaves 500, and the HUD text
		// shows the same.
		Tap("OnTapStoreWeponeBuy " + (int)eWeapons.DESERT_EAGLE);
		Assert.Equal(500, player.GetCoinsOwned());
		Assert.Equal("500", Text("gold_coin_text"));
		Assert.NotEqual(eStatus.BUY, eagle.GetWeaponStatus());

		// With 10 gold bars the Falcon is refused, a popup opens, and both its status and the bars
		// stay as they were.
		Tap("OnTapStoreWeponeBuy " + (int)eWeapons.FALCON);
		Assert.True(PopupShows("not_enough_gold_bars"));
		Assert.Equal(eStatus.BUY, Weapon.Instance.m_Weapons[(int)eWeapons.FALCON].GetWeaponStatus());
		Assert.Equal(10, player.GetGoldBarOwned());
		Tap("no_bt");

		// With 30 bars, the gold MP7 costs 25 and leaves 5.
		player.SetGoldBarOwned(30);
		Tap("store_cat_bt2");
		Tap("OnTapStoreWeponeBuy " + (int)eWeapons.MP7_GOLD);
		Assert.Equal(5, player.GetGoldBarOwned());
		Assert.NotEqual(eStatus.BUY, Weapon.Instance.m_Weapons[(int)eWeapons.MP7_GOLD].GetWeaponStatus());

		Tap("store_cat_bt3");
		// Equipping the owned Eagle makes it the secondary weapon; the Beretta it replaces goes
		// back to OWNED.
		Tap("OnTapStoreWeponeOwned " + (int)eWeapons.DESERT_EAGLE);
		Assert.Equal(eWeapons.DESERT_EAGLE, player.GetSecondaryWeapon());
		Assert.Equal(eStatus.EQUIPPED, eagle.GetWeaponStatus());
		Assert.Equal(eStatus.OWNED, Weapon.Instance.m_Weapons[(int)eWeapons.BERETTA].GetWeaponStatus());
		Assert.Empty(EngineLoop.Errors);

		// The equipped secondary weapon has to survive a restart.
		Restart();
		StartMenu();
		Assert.Equal(eWeapons.DESERT_EAGLE, PlayerData.Instance.GetSecondaryWeapon());
	}

	// the armour worn down to that in a mission, then the store's armour rows as they show it
	static void Wear(PlayerData player, float health)
	{
		// Health is written back through SetPlayerArmor, and the tap then redraws the armour rows
		// with the worn value.
		Armor armor = player.GetPlayerArmor();
		armor.m_TotalHealth = health;
		player.SetPlayerArmor(armor);
		Tap("store_cat_bt2");
	}

	[Fact]
	public void StoreItemsAndPacksAreBoughtOrRefused()
	{
		StartMenu();
		PlayerData player = PlayerData.Instance;
		Tap("store_bt");
		Tap("item_bt");
		Tap("store_cat_bt3");
		// The three purchases cost 200, 300 and 600 coins, leaving 2500 - 1100 = 1400, with two
		// med kits, two boosters and light armour.
		Tap("OnTapStoreItemsBuy " + (int)eItemsIndex.ITEMS1);
		Tap("store_cat_bt4");
		Tap("OnTapStoreItemsBuy " + (int)eItemsIndex.ITEMS4);
		Tap("store_cat_bt2");
		Tap("OnTapStoreItemsBuy " + (int)eItemsIndex.ITEMS7);
		Assert.Equal(2, player.GetNoOfMedKitsAvailiable());
		Assert.Equal(2, player.GetNoOfAttackBoosterAvailiable());
		Assert.Equal(eArmorType.ARMOR_LIGHT, player.GetPlayerArmor().m_ArmorIndex);
		Assert.Equal(2500 - 200 - 300 - 600, player.GetCoinsOwned());
		Tap("ok_bt");
		// armour worn in a mission is repaired at its row's cost
		Wear(player, 45.5f);
		Tap("OnTapStoreItemsRepair " + (int)eItemsIndex.ITEMS7);
		Assert.Equal(50f, player.GetPlayerArmor().m_TotalHealth);
		Assert.Equal(2500 - 200 - 300 - 600 - 600, player.GetCoinsOwned());
		Assert.Equal(eItemsStatus.EQUIPPED, Items.Instance.m_ItemsData[(int)eItemsIndex.ITEMS7].GetItemStatus());
		Tap("ok_bt");

		Tap("packs_bt");
		// With 800 coins the pack is refused; at 1600 it costs 1500, leaves 100, and adds three
		// med kits and three boosters.
		Tap("OnTapStorePacksBuy " + (int)ePacksIndex.PACK1);
		Assert.True(PopupShows("not_enough_coins"));
		Assert.Equal(2, player.GetNoOfMedKitsAvailiable());
		Tap("no_bt");
		player.SetCoinsOwned(1600);
		Tap("OnTapStorePacksBuy " + (int)ePacksIndex.PACK1);
		Assert.Equal(5, player.GetNoOfMedKitsAvailiable());
		Assert.Equal(5, player.GetNoOfAttackBoosterAvailiable());
		Assert.Equal(100, player.GetCoinsOwned());

		Tap("item_bt");
		Tap("store_cat_bt3");
		Tap("OnTapStoreItemsBuy " + (int)eItemsIndex.ITEMS2);
		Assert.True(PopupShows("not_enough_coins"));
		Assert.Equal(5, player.GetNoOfMedKitsAvailiable());
		Tap("no_bt");
		// With 100 coins both an item purchase and a repair are refused, and the armour keeps its
		// worn 20 health.
		Wear(player, 20f);
		Tap("OnTapStoreItemsRepair " + (int)eItemsIndex.ITEMS7);
		Assert.True(PopupShows("not_enough_coins"));
		Assert.Equal(20f, player.GetPlayerArmor().m_TotalHealth);
		Assert.Empty(EngineLoop.Errors);
	}
}

public class MenuScreensTests : MenuTest
{
	[Fact]
	public void ABankPurchaseIsCreditedOnlyWhenTheStorePays()
	{
		StartMenu();
		Tap("store_bt");
		Tap("bank_bt");
		// The tap only asks the billing side for the product; no bars are credited and no popup
		// opens until the purchase succeeds.
		Tap("OnTapStoreBankBuy " + (int)eBankItemsIndex.BANK_ITEM3);
		Assert.Equal("bank_item3_and", IABAndroid.purchasesAsked.Last());
		Assert.False(Find("NotificationPopUp").gameObject.active);
		Assert.Equal(10, PlayerData.Instance.GetGoldBarOwned());
		// a typed line reaches only what a button on screen calls
		Tap("purchaseSucceeded bank_item3_and");
		Tap("OnTapStoreBankBuy 99");
		Assert.Equal(10, PlayerData.Instance.GetGoldBarOwned());

		IABAndroid.SucceedNextPurchase();
		Tap("OnTapStoreBankBuy " + (int)eBankItemsIndex.BANK_ITEM3);
		// A successful purchase of this bank item credits 25 bars plus 2, giving 37, and the total
		// is saved to PD_Gold at once.
		Assert.Equal(10 + 25 + 2, PlayerData.Instance.GetGoldBarOwned());
		Assert.Equal(37, PlayerPrefs.GetInt("PD_Gold"));
		Assert.False(Find("NotificationPopUp").gameObject.active);

		// a bank pack that a PlayHaven content unit presents goes the same way
		IABAndroid.SucceedNextPurchase();
		// A purchase presented by a content unit credits 5000 coins plus 500, bringing 2500 to
		// 8000, and is resolved as Buy.
		PlayHavenManager.instance.PresentPurchase(new PlayHaven.Purchase { productIdentifier = "vgp_dvd_advance_pack_coins_and" });
		EngineLoop.Step(2);
		Assert.Equal(2500 + 5000 + 500, PlayerData.Instance.GetCoinsOwned());
		Assert.Contains(PlayHaven.PurchaseResolution.Buy, PlayHavenManager.instance.resolutions);

		// gold changed into coins is kept
		Tap("OnTapStoreBankBuy " + (int)eBankItemsIndex.BANK_ITEM11);
		// Changing gold into coins adds CONV_RATE to the 8000 and saves the sum to PD_Coins.
		Assert.Equal(8000 + Globals.CONV_RATE, PlayerPrefs.GetInt("PD_Coins"));
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void SettingsAreSavedAndReadBackAtTheNextStart()
	{
		StartMenu();
		Tap("settings_bt");
		// Each drag moves a bar to the given fraction; the values and the auto-aim toggle are then
		// checked in the globals after a restart.
		Tap("drag music_bar 0.8");
		Tap("drag sfx_bar 0.3");
		Tap("drag Sensitivity_bar 0.9");
		Tap("autoaim_btn");
		Assert.False(Globals.gIsAutoAimOn);
		Assert.Equal(":" + Globals.gtxtRresources["off_txt"], Text("autoaim_header_text_st"));

		Restart();
		StartMenu();
		Assert.Equal(0.8f, Globals.gMusicVol);
		Assert.Equal(0.3f, Globals.gSoundVol);
		Assert.Equal(0.9f, Globals.gMouseSensitivity);
		Assert.False(Globals.gIsAutoAimOn);
		Assert.Equal(0.8f, Find("music_bar").GetComponent<UISlider>().Value);

		PlayerData.Instance.SetCoinsOwned(7);
		PlayerData.Instance.SaveCoinAndGoldBarData();
		Tap("settings_bt");
		// Resetting the data brings the coins back to 2500 and deletes the saved PD_Coins key,
		// even though 7 coins were saved just before.
		Tap("resetdata_btn");
		Tap("yes_bt");
		Assert.Equal(2500, PlayerData.Instance.GetCoinsOwned());
		Assert.False(PlayerPrefs.HasKey("PD_Coins"));
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void TheLanguagePopupListsTheLanguagesAndChoosingOneRetextsTheMenu()
	{
		StartMenu();
		Assert.Equal("PLAY", Text("play_button_text"));
		Tap("settings_bt");
		Tap("language_btn");
		Transform popup = Find("LanguagePopUp");
		Assert.True(popup.gameObject.active);
		// The popup holds exactly two language buttons, in this order.
		Assert.Equal(new[] { "english", "french" }, popup.GetComponentsInChildren<UIButton>().Select(b => b.name).ToArray());
		Tap("french");
		// Choosing French redraws the menu's texts at once, saves the choice under Language, and
		// returns to the main menu.
		Assert.Equal("JOUER", Text("play_button_text"));
		Assert.Equal((int)Languages.French, PlayerPrefs.GetInt("Language"));
		Assert.True(Find("MainMenu").gameObject.active);
	}

	[Fact]
	public void InfoHelpAndStatisticsScreensPageAndClose()
	{
		StartMenu();
		Tap("about_bt");
		Assert.Equal(Globals.gtxtRresources["about_us_heading"], Find("InfoScreen").FindChild("InfoText").GetComponent<SpriteText>().Text);
		Assert.True(Find("AboutScrollPanelList").gameObject.active);
		// The info pages wrap in both directions: right from page 2 goes to 1, and left from page
		// 1 goes back to 2.
		Tap("info_right_bt");
		Assert.Equal("2/2", Text("info_page_no"));
		Assert.True(Find("CreditsScrollPanelList").gameObject.active);
		Assert.Equal(4, Find("CreditsScrollPanelList").GetComponent<UIScrollList>().Count);
		Tap("info_right_bt");
		Assert.Equal("1/2", Text("info_page_no"));
		Tap("info_left_bt");
		Assert.Equal("2/2", Text("info_page_no"));
		Tap("Back_bt");
		Assert.False(Find("InfoScreen").gameObject.active);

		Tap("help_bt");
		Assert.True(Find("ControlScrollPanelList").gameObject.active);
		// The controls list is expected to hold 9 + 7 = 16 entries.
		Assert.Equal(9 + 7, Find("ControlScrollPanelList").GetComponent<UIScrollList>().Count);
		Tap("help_right_bt");
		Assert.True(Find("RulesScrollPanelList").gameObject.active);
		Assert.Equal(Globals.gtxtRresources["help_header2"], Find("HelpScreen").FindChild("InfoText").GetComponent<SpriteText>().Text);
		Tap("Back_bt");
		Assert.True(Find("MainMenu").gameObject.active);

		// Twelve kills on the second mission are expected in StatisticsValue5; the other two
		// fields hold "2" and "--".
		PlayerData.Instance.m_FantasyData[0].m_MissionData[1].SetNoOfEnemyKilled(12);
		Tap("statistics_bt");
		Assert.Equal("12", Text("StatisticsValue5"));
		Assert.Equal("2", Text("StatisticsValue16"));
		Assert.Equal("--", Text("StatisticsValue10"));
		Tap("Back_bt");
		Tap("gamecenter");
		Tap("achievements_bt");
		Assert.Contains("achievements", Social.shownScreens);
		Tap("gamecenter_close_bt");
		Assert.True(Find("MainMenu").gameObject.active);
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void TheDvdCodeIsCheckedByTheServerWhichRefusesIt()
	{
		StartMenu();
		Tap("store_bt");
		Tap("store_cat_bt2");
		// A five-digit code is refused on the device: the wrong-code message shows and the server
		// is never asked.
		Tap("OnTapStoreWeponeRedeem " + (int)eWeapons.GATLING_GOLD);
		Assert.True(GameObject.Find("DVDLaunch") != null);
		Tap("type 12345");
		Tap("yes_bt");
		Assert.Equal(Globals.gtxtRresources["dvd_wrong_code_msg"], Text("notification_msg_text"));
		Assert.Empty(DVDCodeServer.codesAsked);
		Tap("ok_bt");

		Tap("OnTapStoreWeponeRedeem " + (int)eWeapons.GATLING_GOLD);
		// A thirteen-digit code goes to the server; its refusal leaves the gold gatling for sale
		// and the MP7 as primary.
		Tap("type 1234567890123");
		Tap("yes_bt");
		Assert.Equal("1234567890123", DVDCodeServer.codesAsked.Last());
		Assert.Equal(eStatus.BUY, Weapon.Instance.m_Weapons[(int)eWeapons.GATLING_GOLD].GetWeaponStatus());
		Assert.Equal(eWeapons.MP7, PlayerData.Instance.GetPrimaryWeapon());
		Assert.Empty(EngineLoop.Errors);
	}
}
