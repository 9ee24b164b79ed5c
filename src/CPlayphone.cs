/**
 * Here we wrote all the playphone methods necessary for the social game features.
 * 
 Leaderboard Info - http://docs.playphone.com/api/client/unity/v1.14/classMultiNet_1_1Providers_1_1MNWSInfoRequestLeaderboard.html#aae81fd4acc1d2f08e2fe7011603ff073
 Buddy Lis Info - http://docs.playphone.com/api/client/unity/v1.14/classMultiNet_1_1Providers_1_1MNWSInfoRequestBuddyList.html#aae81fd4acc1d2f08e2fe7011603ff073 
 
 * Achievement List - http://docs.playphone.com/api/client/unity/v1.14/classMultiNet_1_1Providers_1_1MNAchievementsProvider.html 
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayPhone.MultiNet;
using PlayPhone.MultiNet.Providers;


public class CPlayphone
{
	public enum VirtualCurrency{
		COINS = 101,
		GOLD_BARS = 102
	}
	
	public enum VirtualItemCatagory{
		WEAPON = 1,
		ARMOR = 2,
		ATTACK_BOOSTER = 3,
		MEDKIT = 4,
		PACK = 5
	}
	
	public static int gameId = 0; // GAME_ID_PLACEHOLDER
	public static uint gameSecretPart1 = 0u; // GAME_SECRET_PLACEHOLDER
	public static uint gameSecretPart2 = 0u; // GAME_SECRET_PLACEHOLDER
	public static uint gameSecretPart3 = 0u; // GAME_SECRET_PLACEHOLDER
	public static uint gameSecretPart4 = 0u; // GAME_SECRET_PLACEHOLDER
	
	private static Weapon m_weaponData = null;
	private static Items m_itemData = null;
	private static Packs m_packData = null;
	
    public static void init()
    {
		#if UNITY_ANDROID 
		
		m_weaponData = Weapon.Instance;
		m_itemData = Items.Instance;
		m_packData = Packs.Instance;
		
		Globals.DEBUG_LOG("==inside the init of the playphone==");
				
        MNDirect.Init(gameId, MNDirect.MakeGameSecretByComponents(gameSecretPart1, gameSecretPart2, gameSecretPart3, gameSecretPart4));
        MNDirectButton.InitWithLocation(51);
		MNDirectPopup.Init(7);        
		MNDirectUIHelper.BindHostActivity();
        MNDirectButton.Hide();

        Globals.DEBUG_LOG("==init of the playphone is done sucessfully!==");
		
		#endif
    }

    public static void ShowPlayPhoneicon()
    {
		#if UNITY_ANDROID
        MNDirectButton.Show();
		#endif
    }

    public static void HidePlayPhoneicon()
    {
		#if UNITY_ANDROID
        MNDirectButton.Hide();
		#endif
    }
	
	public static void ShowLeaderboard(string LeaderboardID){
		#if UNITY_ANDROID
		MNDirect.ExecAppCommand("jumpToLeaderboard", LeaderboardID);
		MNDirectUIHelper.ShowDashboard();
		#endif
	}
	
	public static void GetUserInfo(){
		#if UNITY_ANDROID
		Debug.Log("Sending User Data request.........!");
		MNWSInfoRequestLeaderboard.LeaderboardMode criteria = new MNWSInfoRequestLeaderboard.LeaderboardModeCurrentUser(0, 0);
		MNDirect.GetWSProvider().Send(new MNWSInfoRequestLeaderboard(criteria, OnInfoRequestLeaderboardCompleted));
		Debug.Log("Request send sucessfully.........!");
		#endif
	}
	
	public static void OnInfoRequestLeaderboardCompleted(MNWSInfoRequestLeaderboard.RequestResult result){
		#if UNITY_ANDROID
		Debug.Log("Here in OnInfoRequestLeaderboardCompleted()............!");
		if(result.HadError){
			Debug.Log("Buddy list request returns error:" + result.ErrorMessage);
			return;
		}
		foreach(MNWSLeaderboardListItem leader in result.DataEntry){
			Debug.Log(String.Format("Leaderboard request: Player: {0} Score: {1}", leader.GetUserNickName(), leader.GetOutHiScoreText()));
			Debug.Log(String.Format("Leaderboard request: Player rank: {0} Score: {1}", leader.GetOutUserPlace(), leader.GetOutHiScoreText()));
		}
		#endif
	}
		
	public static void MNDirect_GameAchievementListUpdated()
    {
		#if UNITY_ANDROID
		Globals.DEBUG_LOG("Game Achievement List Updated...........!");
		#endif
	}

	public static void MNDirect_PlayerAchievementUnlocked(int achievementId)
    {
		#if UNITY_ANDROID
		Globals.DEBUG_LOG("Achievment "+achievementId+"is unlocked..........!");
		#endif
	}
	
	public static void UnlockAchievement(int achievementId){
		#if UNITY_ANDROID
		Globals.DEBUG_LOG("Here in UnlockAchievement(" + achievementId + ")");
		MNDirect.GetAchievementsProvider().UnlockPlayerAchievement(achievementId);
		#endif
	}
	
	public static void SubmitLeaderboardScore(int achievementId, int score){
		#if UNITY_ANDROID
		Globals.DEBUG_LOG("Here in SubmitLeaderboardScore().... achievementId : " + achievementId + " score: "+ score);
        MNDirect.SetDefaultGameSetId(achievementId);
        // Submit game score
        MNDirect.PostGameScore(score);
		
		MNWSInfoRequestLeaderboard.LeaderboardMode criteria = new MNWSInfoRequestLeaderboard.LeaderboardModeAnyGameGlobal(gameId, achievementId, 0);
		MNDirect.GetWSProvider().Send(new MNWSInfoRequestLeaderboard(criteria, MNWSInfoRequestLeaderboardCompleted));
		#endif
	}

	protected static void MNWSInfoRequestLeaderboardCompleted(MNWSInfoRequestLeaderboard.RequestResult requestResult)
    {
		#if UNITY_ANDROID
		Globals.DEBUG_LOG("Leaderboard score submitted successfully!......");
		#endif
	}

	protected static bool vShopInfoUpdated = false;
	protected static MNVShopProvider.VShopPackInfo[] vShopPackArray;
	protected static MNVShopProvider.VShopPackInfo vShopPackItem;

	public static void GetShopPackInformation()
		{
		#if UNITY_ANDROID

		if (vShopInfoUpdated == false)
		{
			if (MNDirect.GetVShopProvider().IsVShopInfoNeedUpdate())
			{
					/* Must be PlayerAuthorized to access Game VShop. */

					MNDirect.GetVShopProvider().DoVShopInfoUpdate();
			}
			else
			{
				vShopInfoUpdated = true;
			}
}

		Globals.DEBUG_LOG("Playphone :: vShopInfoUpdated - " + vShopInfoUpdated);
		if (vShopInfoUpdated)
		{
			if (vShopPackArray == null)
			{
				vShopPackArray = MNDirect.GetVShopProvider().GetVShopPackList();
			}

			for (int Index = 0; Index < vShopPackArray.Length; Index ++)
			{
				vShopPackItem = vShopPackArray[Index];

				if (vShopPackItem != null)
				{
					switch(vShopPackItem.CategoryId)
					{
					case (int)VirtualItemCatagory.WEAPON:
						int weaponIndex = Enum.IsDefined (typeof(eWeapons), vShopPackItem.Name) ? (int)Enum.Parse (typeof(eWeapons), vShopPackItem.Name) : -1;
						if(vShopPackItem.PriceItemId == (int)VirtualCurrency.COINS)
						{
							try{
								if(m_weaponData.m_Weapons[weaponIndex].GetWeaponCostInCoins() != -1)
									m_weaponData.m_Weapons[weaponIndex].SetWeaponCostInCoins(Convert.ToInt32(vShopPackItem.PriceValue));
								else
								{
									Globals.DEBUG_LOG("Weapon price changed to gold bar....!");
									m_weaponData.m_Weapons[weaponIndex].SetWeaponCostInGoldBar(-1);
									m_weaponData.m_Weapons[weaponIndex].SetWeaponCostInCoins(Convert.ToInt32(vShopPackItem.PriceValue));
								}
							}
							catch{
								Globals.DEBUG_LOG ("Unable to find Weapon in Store!.....");
							}
						}
						else
						{
							try
							{
								if(m_weaponData.m_Weapons[weaponIndex].GetWeaponCostInGoldBar() != -1)
									m_weaponData.m_Weapons[weaponIndex].SetWeaponCostInGoldBar (Convert.ToInt32(vShopPackItem.PriceValue));
								else
								{
									Globals.DEBUG_LOG ("Weapon price changed to coins....!");
									m_weaponData.m_Weapons[weaponIndex].SetWeaponCostInCoins(-1);
									m_weaponData.m_Weapons[weaponIndex].SetWeaponCostInGoldBar (Convert.ToInt32(vShopPackItem.PriceValue));
								}
							}
							catch
							{
								Globals.DEBUG_LOG ("Unable to find Weapon in Store!.....");
							}
							
						}
						break;
					case (int)VirtualItemCatagory.ARMOR:
					case (int)VirtualItemCatagory.ATTACK_BOOSTER:
					case (int)VirtualItemCatagory.MEDKIT:
						int itemIndex = Enum.IsDefined (typeof(eItemsIndex), vShopPackItem.Name) ? (int)Enum.Parse (typeof(eItemsIndex), vShopPackItem.Name) : -1;
						if(vShopPackItem.PriceItemId == (int)VirtualCurrency.COINS)
						{
							try{
								if(m_itemData.m_ItemsData[itemIndex].GetItemCostInCoins() != -1)
									m_itemData.m_ItemsData[itemIndex].SetItemCostInCoins(Convert.ToInt32(vShopPackItem.PriceValue));
								else
								{
									m_itemData.m_ItemsData[itemIndex].SetItemCostInGoldBar(-1);
									m_itemData.m_ItemsData[itemIndex].SetItemCostInCoins(Convert.ToInt32(vShopPackItem.PriceValue));
								}
							}
							catch{
								Globals.DEBUG_LOG("Unable to find Item in Store!.....");
							}
						}
						else
						{
							try
							{
								if(m_itemData.m_ItemsData[itemIndex].GetItemCostInGoldBar() != -1)
									m_itemData.m_ItemsData[itemIndex].SetItemCostInGoldBar(Convert.ToInt32(vShopPackItem.PriceValue));
								else
								{
									m_itemData.m_ItemsData[itemIndex].SetItemCostInCoins(-1);
									m_itemData.m_ItemsData[itemIndex].SetItemCostInGoldBar(Convert.ToInt32(vShopPackItem.PriceValue));
								}
							}
							catch
							{
								Globals.DEBUG_LOG("Unable to find Item in Store!.....");
							}
						}
						break;
					case (int)VirtualItemCatagory.PACK:
						int packIndex = Enum.IsDefined (typeof(ePacksIndex), vShopPackItem.Name) ? (int)Enum.Parse (typeof(ePacksIndex), vShopPackItem.Name) : -1;
						if(vShopPackItem.PriceItemId == (int)VirtualCurrency.COINS)
						{
							try{
								if(m_packData.m_PacksData[packIndex].GetPackCostInCoins() != -1)
									m_packData.m_PacksData[packIndex].SetPackCostInCoins(Convert.ToInt32(vShopPackItem.PriceValue));
								else
								{
									m_packData.m_PacksData[packIndex].SetPackCostInGoldBar(-1);
									m_packData.m_PacksData[packIndex].SetPackCostInCoins(Convert.ToInt32(vShopPackItem.PriceValue));
								}
							}
							catch{
								Globals.DEBUG_LOG("Unable to find Pack in Store!.....");
							}
						}
						else
						{
							try
							{
								if(m_packData.m_PacksData[packIndex].GetPackCostInGoldBar() != -1)
									m_packData.m_PacksData[packIndex].SetPackCostInGoldBar(Convert.ToInt32(vShopPackItem.PriceValue));
								else
								{
									m_packData.m_PacksData[packIndex].SetPackCostInCoins(-1);
									m_packData.m_PacksData[packIndex].SetPackCostInGoldBar(Convert.ToInt32(vShopPackItem.PriceValue));
								}
							}
							catch
							{
								Globals.DEBUG_LOG("Unable to find Pack in Store!.....");
							}
						}
						break;
					}
				}
			}
		}
		#endif
    }
}
