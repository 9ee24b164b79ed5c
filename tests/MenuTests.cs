using System.Linq;
using UnityEngine;
using Xunit;

// The menu as the player starts it, walked by taps.
public class MenuTests : EngineTest
{
	static GameObject StartMenu()
	{
		ResolutionProcessor.bResProcessorInitiated = false;
		EngineLoop.SceneLoader = Scenes.Create;
		EngineLoop.LoadScene(Scenes.Menu);
		EngineLoop.Step(5);
		return GameObject.Find("menu");
	}

	static void Tap(string what)
	{
		Taps.Do(what);
		EngineLoop.Step(Taps.FramesBetweenTaps);
	}

	static string Text(string name)
	{
		return Utility.FindTransform(GameObject.Find("menu").transform, name).GetComponent<SpriteText>().Text;
	}

	static bool Shown(string name)
	{
		return Utility.FindTransform(GameObject.Find("menu").transform, name).gameObject.active;
	}

	static bool PopupShows(string key)
	{
		return Shown("NotificationPopUp") && Text("notification_msg_text") == Globals.gtxtRresources[key];
	}

	[Fact]
	public void TheMenuOpensOnTheMainMenuWithTheWallet()
	{
		StartMenu();
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("StorePopUp"));
		Tap("store_bt");
		Assert.True(Shown("main_hud_bg"));
		Assert.Equal("2500", Text("gold_coin_text"));
		Assert.Equal("10", Text("gold_bar_text"));
		Assert.Empty(EngineLoop.Errors);

		EngineLoop.Reset();
		Globals.moveToLevelSectionScreen = true;
		try
		{
			StartMenu();
		}
		finally
		{
			Globals.moveToLevelSectionScreen = false;
		}
		Assert.True(Shown("LevelSelcetionscreen"));
		Assert.False(Shown("MainMenu"));
	}

	[Fact]
	public void AMissionIsChosenEquippedAndStartedButALockedOneDoesNotStart()
	{
		StartMenu();
		PlayerData.Instance.m_FantasyData[0].m_MissionData[0].SetGradeEarned(eGrades.GRADE_A);
		Tap("play_bt");
		Assert.True(Shown("LevelSelcetionscreen"));
		Assert.Equal(6, Utility.FindTransform(GameObject.Find("menu").transform, "amo_list1").GetComponent<UIScrollList>().Count);
		Assert.Equal("A", Utility.FindTransform(GameObject.Find("level1").transform, "level_medal").GetComponent<SpriteText>().Text);
		Assert.True(Utility.FindTransform(GameObject.Find("level_list").transform, "level2").FindChild("level_lock").gameObject.active);

		Tap("right_bt");
		Tap("Next_bt");
		Assert.True(Shown("LevelSelcetionscreen"));
		Assert.False(Shown("Equipscreen"));

		Tap("left_bt");
		Tap("Next_bt");
		Assert.True(Shown("Equipscreen"));
		Assert.Equal("MP7", Utility.FindTransform(GameObject.Find("primary_slot").transform, "equip_item_name_text").GetComponent<SpriteText>().Text);
		Tap("StartMission_bt");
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
		Tap("OnTapStoreWeponeBuy " + (int)eWeapons.DESERT_EAGLE);
		Assert.Equal(500, player.GetCoinsOwned());
		Assert.Equal("500", Text("gold_coin_text"));
		Assert.NotEqual(eStatus.BUY, eagle.GetWeaponStatus());

		Tap("OnTapStoreWeponeBuy " + (int)eWeapons.FALCON);
		Assert.True(PopupShows("not_enough_gold_bars"));
		Assert.Equal(eStatus.BUY, Weapon.Instance.m_Weapons[(int)eWeapons.FALCON].GetWeaponStatus());
		Assert.Equal(10, player.GetGoldBarOwned());
		Tap("no_bt");

		player.SetGoldBarOwned(30);
		Tap("OnTapStoreWeponeBuy " + (int)eWeapons.MP7_GOLD);
		Assert.Equal(5, player.GetGoldBarOwned());
		Assert.NotEqual(eStatus.BUY, Weapon.Instance.m_Weapons[(int)eWeapons.MP7_GOLD].GetWeaponStatus());

		Tap("OnTapStoreWeponeOwned " + (int)eWeapons.DESERT_EAGLE);
		Assert.Equal(eWeapons.DESERT_EAGLE, player.GetSecondaryWeapon());
		Assert.Equal(eStatus.EQUIPPED, eagle.GetWeaponStatus());
		Assert.Equal(eStatus.OWNED, Weapon.Instance.m_Weapons[(int)eWeapons.BERETTA].GetWeaponStatus());
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void StoreItemsAndPacksAreBoughtOrRefused()
	{
		StartMenu();
		PlayerData player = PlayerData.Instance;
		Tap("store_bt");
		Tap("item_bt");
		Tap("OnTapStoreItemsBuy " + (int)eItemsIndex.ITEMS1);
		Tap("OnTapStoreItemsBuy " + (int)eItemsIndex.ITEMS4);
		Tap("OnTapStoreItemsBuy " + (int)eItemsIndex.ITEMS7);
		Assert.Equal(2, player.GetNoOfMedKitsAvailiable());
		Assert.Equal(2, player.GetNoOfAttackBoosterAvailiable());
		Assert.Equal(eArmorType.ARMOR_LIGHT, player.GetPlayerArmor().m_ArmorIndex);
		Assert.Equal(2500 - 200 - 300 - 600, player.GetCoinsOwned());
		Tap("ok_bt");
		Tap("OnTapStoreItemsRepair " + (int)eItemsIndex.ITEMS7);
		Assert.Equal(eItemsStatus.EQUIPPED, Items.Instance.m_ItemsData[(int)eItemsIndex.ITEMS7].GetItemStatus());

		Tap("packs_bt");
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
		Tap("OnTapStoreItemsBuy " + (int)eItemsIndex.ITEMS8);
		Assert.True(PopupShows("not_enough_coins"));
		Assert.Equal(eArmorType.ARMOR_LIGHT, player.GetPlayerArmor().m_ArmorIndex);
		Assert.Empty(EngineLoop.Errors);
	}
}
