/*
 * Runs the in-game store screens of the menu. It fills scroll lists with weapon, item, bank and
 * pack entries filtered by a category index, and it handles taps that buy, equip or convert
 * currency, or that start an in-app purchase. sortBy routes a category index to the filler for the
 * tab named in CurrentStoretab, and the tap handlers call it again after a change so the list
 * shows the new status. Purchases check the coin and gold-bar balances, write new balances through
 * obj_playerData, report to analytics and save. Android billing has two halves: doPurchaseAndriod
 * starts a purchase from the name left in Globals.AndriodpackName, and UpdateGoldAndCoinOnPurchase
 * credits the player for a product identifier passed to it.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using System;
public partial class MenuController : MonoBehaviour
{
    /// <summary>
    /// The index argument is only written to the debug log. The method just opens the Tapjoy offer
    /// list and changes no store or player state here.
    /// </summary>
    public void getFreeGoldbars(int index)
    {
        Globals.DEBUG_LOG("Here in getFreeGoldbars()......!" + index);
        TapjoyPlugin.ShowOffers();
    }

    /// <summary>
    /// Rebuilds the weapon scroll list for one category: index 0 lists primary weapons, 1 lists
    /// secondary weapons, and any other value lists every weapon. A non-empty WeaponName makes the
    /// list scroll to that weapon's slot once filling is done.
    /// </summary>
    private void sortByStoreWeapons(int index, string WeaponName = "")
    {
        // This is a slot position inside the filtered list, not a weapon index. It stays 0 when no
        // name matches, so the scroll then lands on the first entry.
        int scrollToWeaponIndex = 0;
        scrollListWeapons.ClearList(true);

        // weaponCost is created with one slot per weapon only when gPlayPhone is set and the array
        // does not exist yet. Later rebuilds reuse the same array.
        if (Globals.gPlayPhone)
        {
            if (weaponCost == null)
            {
                weaponCost = new Transform[(int)eWeapons.COUNT];
            }
        }

        if (scrollListWeapons != null)
        {
            switch (index)
            {
                case 0: //PRIMARY
                    {
                        int count = 0;
                        // The loop walks m_WeaponsMenuSequence, so entries appear in menu order.
                        // count numbers only the weapons that pass the filter, so slots run from 0
                        // without gaps. For example, if sequence positions 0, 3 and 5 hold
                        // primaries, they fill slots 0, 1 and 2.
                        for (int i = 0; i < (int)eWeapons.COUNT; i++)
                        {
                            WeaponData weapon = obj_weapon.m_Weapons[m_WeaponsMenuSequence[i]];
                            if (weapon.GetWeaponCategory() == eWeaponCategory.PRIMARY)
                            {
                                if (WeaponName.Length > 0)
                                {
                                    if (weapon.GetWeaponName().Equals(WeaponName))
                                    {
                                        scrollToWeaponIndex = count;
                                    }
                                }
                                else
                                {
                                    Globals.DEBUG_LOG("INVALID CONDITION PRIMARY SCROLL WEAPON");
                                }
                                CreateContiner(count, scrollListWeapons, weapon, false);
                                count++;
                            }
                        }
                        // Records the active category and ticks its radio button so the header
                        // matches the list just built.
                        current_weaponIndex = (int)eshopWeaponCatagory.SHOP_CATEGORY_PRIMARY;
                        hStorePopUpRightName.transform.GetChild((int)eshopWeaponCatagory.SHOP_CATEGORY_PRIMARY).gameObject.GetComponent<UIRadioBtn>().Value = true;
                        break;
                    }
                case 1: //SECONDARY
                    {
                        int count = 0;
                        for (int i = 0; i < (int)eWeapons.COUNT; i++)
                        {
                            WeaponData weapon = obj_weapon.m_Weapons[m_WeaponsMenuSequence[i]];
                            if (weapon.GetWeaponCategory() == eWeaponCategory.SECONDARY)
                            {
                                if (WeaponName.Length > 0)
                                {
                                    if (weapon.GetWeaponName().Equals(WeaponName))
                                    {
                                        scrollToWeaponIndex = count;
                                    }
                                }
                                else
                                {
                                    Globals.DEBUG_LOG("INVALID CONDITION SECONDARY SCROLL WEAPON");
                                }
                                CreateContiner(count, scrollListWeapons, weapon, false);
                                count++;
                            }
                        }
                        current_weaponIndex = (int)eshopWeaponCatagory.SHOP_CATEGORY_SECONDARY;
                        hStorePopUpRightName.transform.GetChild((int)eshopWeaponCatagory.SHOP_CATEGORY_SECONDARY).gameObject.GetComponent<UIRadioBtn>().Value = true;
                        break;
                    }
                default: //ALL
                    {
                        int count = 0;
                        // The unfiltered listing reads m_Weapons by raw index rather than through
                        // m_WeaponsMenuSequence, so its order can differ from the filtered views.
                        for (int i = 0; i < (int)eWeapons.COUNT; i++)
                        {
                            WeaponData weapon = obj_weapon.m_Weapons[i];
                            CreateContiner(count, scrollListWeapons, weapon, false);
                            count++;
                        }
                        break;
                    }
            }
            // Scrolling happens only when a name was given. The callers in this class pass the
            // bought weapon's name after a purchase, and string.Empty after equipping.
            if (WeaponName.Length > 0)
            {

                scrollListWeapons.ScrollToItem(scrollToWeaponIndex, 0.2f);
                scrollListWeapons.positionItemsImmediately = true;
            }
        }
    }
    /// <summary>
    /// Rebuilds the item scroll list by type. Index 0 lists MEDKIT entries, 1 lists ARMOR, 2 lists
    /// AMMO, 3 lists ATTACK_BOOSTER, and any other value lists every item up to MAX_ITEM_COUNT.
    /// </summary>
    private void sortByStoreitem(int index)
    {
        scrollListItems.ClearList(true);

        if (Globals.gPlayPhone)
        {
            // itemCost is allocated once with 11 slots when gPlayPhone is set, then kept across
            // rebuilds.
            if (itemCost == null)
            {
                itemCost = new Transform[11];
            }
        }
        if (scrollListItems != null)
        {
            switch (index)
            {
                case 2://consumables
                    {
                        // As in the weapon list, count restarts at 0 in each category, so the
                        // filtered items occupy slots 0, 1, 2 and so on whatever their position in
                        // m_ItemsData.
                        int count = 0;
                        for (int i = 0; i < (int)eItemsIndex.MAX_ITEM_COUNT; i++)
                        {
                            ItemsData item = obj_items.m_ItemsData[i];
                            if (item.GetItemType() == eItemsTypes.AMMO)
                            {
                                CreateContiner(count, scrollListItems, item, false);
                                count++;
                            }
                        }

                    }
                    break;
                case 1://Health
                    {
                        int count = 0;
                        for (int i = 0; i < (int)eItemsIndex.MAX_ITEM_COUNT; i++)
                        {
                            ItemsData item = obj_items.m_ItemsData[i];
                            if (item.GetItemType() == eItemsTypes.ARMOR)
                            {
                                CreateContiner(count, scrollListItems, item, false);
                                count++;
                            }
                        }
                        // Cases 0, 1 and 3 store their category and tick the matching radio button
                        // after filling, the same way the weapon list does.
                        current_itemIndex = (int)eshopItemCatagory.SHOP_CATEGORY_HEALTH;
                        hStorePopUpRightName.transform.GetChild((int)eshopItemCatagory.SHOP_CATEGORY_HEALTH).gameObject.GetComponent<UIRadioBtn>().Value = true;
                        break;
                    }
                case 0://kits
                    {
                        int count = 0;
                        for (int i = 0; i < (int)eItemsIndex.MAX_ITEM_COUNT; i++)
                        {
                            ItemsData item = obj_items.m_ItemsData[i];
                            if (item.GetItemType() == eItemsTypes.MEDKIT)
                            {
                                CreateContiner(count, scrollListItems, item, false);
                                count++;
                            }
                        }
                        current_itemIndex = (int)eshopItemCatagory.SHOP_CATEGORY_KITS;
                        hStorePopUpRightName.transform.GetChild((int)eshopItemCatagory.SHOP_CATEGORY_KITS).gameObject.GetComponent<UIRadioBtn>().Value = true;
                        break;
                    }
                case 3://boosters
                    {
                        int count = 0;
                        for (int i = 0; i < (int)eItemsIndex.MAX_ITEM_COUNT; i++)
                        {
                            ItemsData item = obj_items.m_ItemsData[i];
                            if (item.GetItemType() == eItemsTypes.ATTACK_BOOSTER)
                            {
                                CreateContiner(count, scrollListItems, item, false);
                                count++;
                            }
                        }
                        current_itemIndex = (int)eshopItemCatagory.SHOP_CATEGORY_POWER;
                        hStorePopUpRightName.transform.GetChild((int)eshopItemCatagory.SHOP_CATEGORY_POWER).gameObject.GetComponent<UIRadioBtn>().Value = true;
                        break;
                    }
                default://all
                    {
                        int count = 0;
                        for (int i = 0; i < (int)eItemsIndex.MAX_ITEM_COUNT; i++)
                        {
                            ItemsData item = obj_items.m_ItemsData[i];
                            CreateContiner(count, scrollListItems, item, false);
                            count++;
                        }
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// Fills the bank list with the first 8 entries of m_BankData. The index argument does not
    /// choose a filter, because the loop always starts at 0. bonusText is allocated once with 8
    /// slots.
    /// </summary>
    private void sortByStorebank(int index)
    {
        scrollListBank.ClearList(true);

        if (bonusText == null)
        {
            bonusText = new Transform[8];
        }
        if (scrollListBank != null)
        {
            // The empty catch discards any exception raised while reading or adding entries.
            // Filling then stops at the last entry that was added.
            try
            {
                int i = index, count = 0;
                for (i = 0; i < 8; i++)
                {
                    BankData data = obj_bank.m_BankData[i];
                    CreateContiner(count, scrollListBank, data, false);
                    count++;
                }
            }
            catch { }
        }
    }
    /// <summary>
    /// Rebuilds the pack list from the first 3 entries of m_PacksData. Index 0 keeps CONSUMABLE
    /// packs, 1 keeps WEAPONS packs, and any other value keeps all three. packCost is allocated
    /// once with 3 slots when gPlayPhone is set.
    /// </summary>
    private void sortByStorepacks(int index)
    {
        scrollListPackage.ClearList(true);

        if (Globals.gPlayPhone)
        {
            if (packCost == null)
            {
                packCost = new Transform[3];
            }
        }

        if (scrollListPackage != null)
        {
            switch (index)
            {
                case 0://consumables
                    {
                        int count = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            PacksData pack = obj_packs.m_PacksData[i];
                            if (pack.GetPackType() == ePacksTypes.CONSUMABLE)
                            {
                                CreateContiner(count, scrollListPackage, pack, false);
                                count++;
                            }
                        }
                        break;
                    }
                case 1://VIP
                    {
                        int count = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            PacksData pack = obj_packs.m_PacksData[i];
                            if (pack.GetPackType() == ePacksTypes.WEAPONS)
                            {
                                CreateContiner(count, scrollListPackage, pack, false);
                                count++;
                            }
                        }
                        break;
                    }
                default://all
                    {
                        int count = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            PacksData pack = obj_packs.m_PacksData[i];
                            CreateContiner(count, scrollListPackage, pack, false);
                            count++;
                        }
                        break;
                    }

            }
        }
    }
    /// <summary>
    /// Dispatches to the list filler for the tab named in CurrentStoretab, so callers set that
    /// string first. The meaning of index depends on the tab. WeaponName reaches only the weapon
    /// list, and a tab name that matches no case leaves every list as it was.
    /// </summary>
    private void sortBy(int index, string WeaponName = "")
    {
        switch (CurrentStoretab)
        {
            case "StoreWeapons":
                sortByStoreWeapons(index, WeaponName);
                break;
            case "Storeitem":
                sortByStoreitem(index);
                break;
            case "Storebank":
                sortByStorebank(index);
                break;
            case "Storepacks":
                sortByStorepacks(index);
                break;
        }
    }

    /// <summary>
    /// Buys the weapon at index. The same index serves as the m_Weapons position and as the
    /// eWeapons value stored when the weapon is equipped. On success it charges the player, equips
    /// or marks the weapon owned, rebuilds and scrolls the list, and saves. The tutorial step and
    /// the HUD refresh at the end run on every tap.
    /// </summary>
    private void OnTapStoreWeponeBuy(int index)
    {
        sm.PlaySound(eSound.ButtonClick);
        string msg;
        WeaponData weapon = obj_weapon.m_Weapons[index];

        bool canPurchase = false;
        int costInCoins = weapon.GetWeaponCostInCoins();
        int costInGoldBar = weapon.GetWeaponCostInGoldBar();
        int playerCoins = obj_playerData.GetCoinsOwned();
        int playerGoldBar = obj_playerData.GetGoldBarOwned();

        // This check comes first. A player with no coins and no gold bars gets the combined
        // message before the price is looked at, even when the weapon costs only one currency.
        if (playerCoins <= 0 && playerGoldBar <= 0)
        {
            Globals.gtxtRresources.TryGetValue("not_enough_goldbar_coins", out msg);
            ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO, msg);
        }

        else if (costInGoldBar < 0 && costInCoins > 0)
        {
            // A negative cost marks a currency as unused, so this is a coins-only price. For
            // example, a price of 500 coins against 700 owned passes and writes 200 back. With 400
            // owned the player sees the not-enough-coins message and nothing changes.
            if (playerCoins >= costInCoins)
            {
                canPurchase = true;
                playerCoins -= costInCoins;
                obj_playerData.SetCoinsOwned(playerCoins);
                itemPrice = new ClariticsManager.ItemPrice();
                itemPrice.currency = "coins";
                itemPrice.amount = costInCoins;
                // The purchase is reported with the weapon's name, the price actually spent and a
                // quantity of 1. When gFlurry is set, a Store event carrying the weapon name is
                // also logged.
                ClariticsManager.Instance.NotifyBuyItem(
                        ClariticsManager.Instance.SessionId,
                        10,
                        0,
                        weapon.GetWeaponName(),
                        new ClariticsManager.ItemPrice[] { itemPrice },
                        1);

                if (Globals.gFlurry)
                {
                    Dictionary<string, string> Eventparams = new Dictionary<string, string>();
                    Eventparams.Add("Weapon", weapon.GetWeaponName());
                    FlurryAndroid.logEvent("Store", Eventparams);
                }
            }
            else
            {
                Globals.gtxtRresources.TryGetValue("not_enough_coins", out msg);
                ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO, msg);
            }
        }
        else if (costInCoins < 0 && costInGoldBar > 0)
        {
            // Gold-bar-only price, the mirror of the coin case above. For example, a price of 3
            // bars against 10 owned leaves 7.
            if (playerGoldBar >= costInGoldBar)
            {
                canPurchase = true;
                playerGoldBar -= costInGoldBar;
                obj_playerData.SetGoldBarOwned(playerGoldBar);
                itemPrice = new ClariticsManager.ItemPrice();
                itemPrice.currency = "cash";
                itemPrice.amount = costInGoldBar;
                ClariticsManager.Instance.NotifyBuyItem(
                        ClariticsManager.Instance.SessionId,
                        10,
                        0,
                        weapon.GetWeaponName(),
                        new ClariticsManager.ItemPrice[] { itemPrice },
                        1);

                if (Globals.gFlurry)
                {
                    Dictionary<string, string> Eventparams = new Dictionary<string, string>();
                    Eventparams.Add("Weapon", weapon.GetWeaponName());
                    FlurryAndroid.logEvent("Store", Eventparams);
                }
            }
            else
            {
                Globals.gtxtRresources.TryGetValue("not_enough_gold_bars", out msg);
                ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO, msg);
            }
        }
        else if (costInCoins > 0 && costInGoldBar > 0) //EQUAL COST
        {
            // When both costs are positive, both balances must cover their part, and then both are
            // charged together. For example, 200 coins plus 2 bars against 500 coins and 1 bar
            // fails as a whole and charges nothing.
            if (playerCoins >= costInCoins && playerGoldBar >= costInGoldBar)
            {

                canPurchase = true;
                playerGoldBar -= costInGoldBar;
                playerCoins -= costInCoins;
                obj_playerData.SetCoinsOwned(playerCoins);
                obj_playerData.SetGoldBarOwned(playerGoldBar);
                itemPrice = new ClariticsManager.ItemPrice();
                // costInCoins is positive on this branch, so the analytics price always reports
                // the coin amount.
                if (costInCoins > 0)
                {
                    itemPrice.currency = "coin";
                    itemPrice.amount = costInCoins;
                }
                else
                {
                    itemPrice.currency = "cash";
                    itemPrice.amount = costInGoldBar;
                }

                ClariticsManager.Instance.NotifyBuyItem(
                        ClariticsManager.Instance.SessionId,
                        10,
                        0,
                        weapon.GetWeaponName(),
                        new ClariticsManager.ItemPrice[] { itemPrice },
                        1);

                if (Globals.gFlurry)
                {
                    Dictionary<string, string> Eventparams = new Dictionary<string, string>();
                    Eventparams.Add("Weapon", weapon.GetWeaponName());
                    FlurryAndroid.logEvent("Store", Eventparams);
                }
            }
            else
            {
                Globals.gtxtRresources.TryGetValue("not_enough_goldbar_coins", out msg);
                ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO, msg);
            }
        }
        // canPurchase is set only inside a branch whose balance check passed. A price where
        // neither cost is positive matches no branch, so nothing is charged and no popup appears.
        if (canPurchase)
        {
            // Balances are saved before the equip changes. CurrentStoretab is then set so the
            // sortBy calls below rebuild the weapon list.
            obj_playerData.SaveCoinAndGoldBarData();
            CurrentStoretab = "StoreWeapons";
            eWeapons currentWeaponIndex;

            if (weapon.GetWeaponCategory() == eWeaponCategory.PRIMARY) // For primary
            {
                currentWeaponIndex = obj_playerData.GetPrimaryWeapon();
                Globals.DEBUG_LOG("obj_playerData.GetPrimaryWeapon() :" + obj_playerData.GetPrimaryWeapon());
                // If the primary slot is empty, the bought weapon is equipped straight away and
                // its ammo is filled to the maximum. Otherwise it is only marked OWNED. The list
                // is then rebuilt for category 0 and scrolled to the new weapon by name.
                if (obj_playerData.GetPrimaryWeapon() == eWeapons.NONE)
                {
                    Globals.DEBUG_LOG("Primary gun equipped directly!........");
                    weapon.SetWeaponStatus(eStatus.EQUIPPED);
                    obj_playerData.SetPrimaryWeapon((eWeapons)index);

                    if (obj_playerData.GetPrimaryWeapon() != eWeapons.NONE)
                    {
                        int maxBullets = Weapon.Instance.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()].GetMaxBulletsAvailiable();
                        Weapon.Instance.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()].SetTotalBulletsAvailable(maxBullets);
                    }
                }
                else
                {
                    weapon.SetWeaponStatus(eStatus.OWNED);
                }
                sortBy(0, weapon.GetWeaponName());
                hStorePopUpRightName.transform.GetChild((int)eshopWeaponCatagory.SHOP_CATEGORY_PRIMARY).gameObject.GetComponent<UIRadioBtn>().Value = true;
            }
            else if (weapon.GetWeaponCategory() == eWeaponCategory.SECONDARY)// For Secondary
            {
                currentWeaponIndex = obj_playerData.GetSecondaryWeapon();
                Globals.DEBUG_LOG("obj_playerData.GetSecondaryWeapon() :" + obj_playerData.GetSecondaryWeapon());
                // Same rule for the secondary slot, rebuilding category 1 and scrolling to the
                // bought weapon.
                if (obj_playerData.GetSecondaryWeapon() == eWeapons.NONE)
                {
                    Globals.DEBUG_LOG("Secondary gun equipped directly!........");
                    weapon.SetWeaponStatus(eStatus.EQUIPPED);
                    obj_playerData.SetSecondaryWeapon((eWeapons)index);

                    if (obj_playerData.GetSecondaryWeapon() != eWeapons.NONE)
                    {
                        int maxBullets = Weapon.Instance.m_Weapons[(int)obj_playerData.GetSecondaryWeapon()].GetMaxBulletsAvailiable();
                        Weapon.Instance.m_Weapons[(int)obj_playerData.GetSecondaryWeapon()].SetTotalBulletsAvailable(maxBullets);
                    }
                }
                else
                {
                    weapon.SetWeaponStatus(eStatus.OWNED);
                }

                sortBy(1, weapon.GetWeaponName());
                hStorePopUpRightName.transform.GetChild((int)eshopWeaponCatagory.SHOP_CATEGORY_SECONDARY).gameObject.GetComponent<UIRadioBtn>().Value = true;
            }
            Globals.DEBUG_LOG("Saving OnTapStoreWeponeBuy >>>>>>>");
            // Weapon statuses are saved once, after whichever category branch ran. Then the
            // success popup and the purchase sound play.
            Weapon.Instance.SaveWeaponStatus();
            string msg1;
            Globals.gtxtRresources.TryGetValue("purchase_success_msg", out msg1);
            ShowNotificationPopup(NotifyPopUp.NOTIFY_OK, msg1);
            sm.PlaySound(eSound.WeaponBought);

            //--To check if all guns are Owned..hence to unlock achiviedment
            int WeaponOwnedCnt = 0;
            // Counts the weapons whose status is OWNED or EQUIPPED. The achievement unlocks only
            // when that count reaches eWeapons.COUNT, so every weapon must be held.
            for (int count = 0; count < (int)eWeapons.COUNT; count++)
            {
                if (obj_weapon.m_Weapons[count].GetWeaponStatus() == eStatus.OWNED || obj_weapon.m_Weapons[count].GetWeaponStatus() == eStatus.EQUIPPED)
                {
                    WeaponOwnedCnt++;
                }
            }
            if (WeaponOwnedCnt == (int)eWeapons.COUNT)
            {
                obj_playerData.m_GameCenter.UnlockAchievement(eAchievement.ARMED_TO_THE_TEETH);
            }
        }
        // This runs whether or not the purchase went through. It swaps tutorial screen 3 for
        // screen 4, rebuilds the secondary list, puts weapon 0 in the tutorial's own scroll list
        // as its only entry, then hides screen 4 again. The tutorial list is built with the final
        // CreateContiner argument set to true, where the store lists pass false.
        if (obj_playerData.m_TutorialModeActive)
        {
            hTutorialScreen3.gameObject.SetActiveRecursively(false);
            hTutorialScreen4.gameObject.SetActiveRecursively(true);

            sortByStoreWeapons(1, string.Empty);
            current_weaponIndex = (int)eshopWeaponCatagory.SHOP_CATEGORY_SECONDARY;
            hStorePopUpRightName.transform.GetChild((int)eshopWeaponCatagory.SHOP_CATEGORY_SECONDARY).gameObject.GetComponent<UIRadioBtn>().Value = true;
            WeaponData WD = obj_weapon.m_Weapons[0];
            Globals.DEBUG_LOG("wd::" + WD.GetWeaponName());
            UIScrollList tutScrollList = hTutorialScreen4.GetComponentInChildren<UIScrollList>();
            tutScrollList.ClearList(true);
            Globals.DEBUG_LOG("tutScrollList :" + tutScrollList.name);
            CreateContiner(0, tutScrollList, WD, true);
            hTutorialScreen4.gameObject.SetActiveRecursively(false);
        }

        // The HUD is refreshed on every tap, so a failed purchase still redraws the balances.
        updateHUD();
    }

    private void OnTapStoreWeponeRedeem(int index)
    {
        // Redeem does nothing itself and hands the weapon index to the DVD notification popup.
        ShowDVDNotificationPopUp(index);
    }

    /// <summary>
    /// Applies an outside response for a weapon. Responses "1" and "2" are handled the same way,
    /// and any other string only sets CurrentStoretab. Only primary weapons change: one is equipped
    /// with full ammo if the primary slot is empty, otherwise it is marked OWNED. The primary list
    /// is then rebuilt with no scroll target.
    /// </summary>
    public void ResponceOnUI(int eWeaponsIndex, string responce)
    {
        Globals.DEBUG_LOG("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!eWeaponsIndex" + eWeaponsIndex + "responce::" + responce);
        WeaponData Weapondata = obj_weapon.m_Weapons[eWeaponsIndex];
        CurrentStoretab = "StoreWeapons";
        switch (responce)
        {
            case "1":
            case "2":
                {
                    if (Weapondata.GetWeaponCategory() == eWeaponCategory.PRIMARY) // For primary
                    {
                        eWeapons currentWeaponIndex = obj_playerData.GetPrimaryWeapon();
                        Globals.DEBUG_LOG("obj_playerData.GetPrimaryWeapon() :" + obj_playerData.GetPrimaryWeapon());
                        if (obj_playerData.GetPrimaryWeapon() == eWeapons.NONE)
                        {
                            Globals.DEBUG_LOG("Primary gun equipped directly!........");
                            Weapondata.SetWeaponStatus(eStatus.EQUIPPED);
                            obj_playerData.SetPrimaryWeapon((eWeapons)eWeaponsIndex);

                            if (obj_playerData.GetPrimaryWeapon() != eWeapons.NONE)
                            {
                                int maxBullets = Weapon.Instance.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()].GetMaxBulletsAvailiable();
                                Weapon.Instance.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()].SetTotalBulletsAvailable(maxBullets);
                            }
                        }
                        else
                        {
                            Weapondata.SetWeaponStatus(eStatus.OWNED);
                        }
                        sortBy(0, string.Empty);
                        hStorePopUpRightName.transform.GetChild((int)eshopWeaponCatagory.SHOP_CATEGORY_PRIMARY).gameObject.GetComponent<UIRadioBtn>().Value = true;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Equips a weapon the player already owns. The new weapon is marked EQUIPPED and saved first.
    /// Then the weapon previously in the same slot is set back to OWNED and statuses are saved
    /// again. After that the slot is reassigned, the category list is rebuilt, and the new weapon's
    /// ammo is refilled to its maximum.
    /// </summary>
    private void OnTapStoreWeponeOwned(int index)
    {
        sm.PlaySound(eSound.WeaponEquiped);
        CurrentStoretab = "StoreWeapons";
        sm.PlaySound(eSound.ButtonClick);
        eWeapons PreviousWeaponIndex;
        WeaponData weapon = obj_weapon.m_Weapons[index];
        weapon.SetWeaponStatus(eStatus.EQUIPPED);
        Weapon.Instance.SaveWeaponStatus();
        Weapon wmObj = Weapon.Instance;

        if (weapon.GetWeaponCategory() == eWeaponCategory.PRIMARY) // For primary 
        {
            // The scroll flag is raised before sortBy rebuilds the primary list below. The
            // secondary branch uses its own flag.
            scrollToequipPostion = true;
            PreviousWeaponIndex = obj_playerData.GetPrimaryWeapon();
            if (PreviousWeaponIndex != eWeapons.NONE)
            {
                WeaponData BackUpOldWeaponData = obj_weapon.m_Weapons[(int)PreviousWeaponIndex];
                BackUpOldWeaponData.SetWeaponStatus(eStatus.OWNED);
                Weapon.Instance.SaveWeaponStatus();
                Globals.DEBUG_LOG("PRIMARY WEAPON SET");
            }
            else
            {
                Globals.DEBUG_LOG("o primary weapons on player");
            }
            // The slot is changed before sortBy runs, so the rebuilt list already shows the new
            // choice. The ammo refill reads the slot back afterwards.
            obj_playerData.SetPrimaryWeapon((eWeapons)index);
            sortBy(0, string.Empty);
            hStorePopUpRightName.transform.GetChild((int)eshopWeaponCatagory.SHOP_CATEGORY_PRIMARY).gameObject.GetComponent<UIRadioBtn>().Value = true;
            if (obj_playerData.GetPrimaryWeapon() != eWeapons.NONE)
            {
                int maxBullets = wmObj.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()].GetMaxBulletsAvailiable();
                wmObj.m_Weapons[(int)obj_playerData.GetPrimaryWeapon()].SetTotalBulletsAvailable(maxBullets);
            }
        }
        else if (weapon.GetWeaponCategory() == eWeaponCategory.SECONDARY) // For Secondary 
        {
            scrollToequipPostionForSec = true;
            PreviousWeaponIndex = obj_playerData.GetSecondaryWeapon();
            if (PreviousWeaponIndex != eWeapons.NONE)
            {
                WeaponData BackUpOldWeaponData = obj_weapon.m_Weapons[(int)PreviousWeaponIndex];
                BackUpOldWeaponData.SetWeaponStatus(eStatus.OWNED);
                Weapon.Instance.SaveWeaponStatus();
            }
            obj_playerData.SetSecondaryWeapon((eWeapons)index);
            sortBy(1, string.Empty);
            hStorePopUpRightName.transform.GetChild((int)eshopWeaponCatagory.SHOP_CATEGORY_SECONDARY).gameObject.GetComponent<UIRadioBtn>().Value = true;
            if (obj_playerData.GetSecondaryWeapon() != eWeapons.NONE)
            {
                int maxBullets = wmObj.m_Weapons[(int)obj_playerData.GetSecondaryWeapon()].GetMaxBulletsAvailiable();
                wmObj.m_Weapons[(int)obj_playerData.GetSecondaryWeapon()].SetTotalBulletsAvailable(maxBullets);
            }
        }
        Globals.DEBUG_LOG("OnTapStoreWeponeOwned");
    }

    /// <summary>
    /// Entries that are not CONV_GOLD go to Android in-app billing, and only when gInappPurchase is
    /// set. A CONV_GOLD entry instead turns the player's gold bars into coins locally.
    /// </summary>
    private void OnTapStoreBankBuy(int index)
    {
        sm.PlaySound(eSound.ButtonClick);

        if (obj_bank.m_BankData[index].GetBankDataType() != eBankDataTypes.CONV_GOLD)
        {
            if (Globals.gInappPurchase)
            {
                // The product name is the bank item's enum name in lower case plus "_and", so for
                // example the second item gives "bank_item2_and".
                string bankType = obj_bank.m_BankData[index].GetBankItemIndex().ToString();
                if (Globals.gPlayPhone)
                {
                    IsDoingPlayphoneInApp = false;
                }
                bankType = bankType.ToLower() + "_and";
                // The second item is sent to billing under the spelling "bank_itme2_and".
                // UpdateGoldAndCoinOnPurchase maps that spelling back before parsing.
                if (bankType.Equals("bank_item2_and"))
                {
                    bankType = "bank_itme2_and";
                }
                Globals.AndriodpackName = bankType;
                Globals.DEBUG_LOG("**********************************ANDRIOD IN APP " + bankType);
                // Billing availability is requested, and then doPurchaseAndriod reads the name
                // just stored in Globals.AndriodpackName.
                IABAndroid.startCheckBillingAvailableRequest();
                doPurchaseAndriod();
            }
        }
        else
        {
            int GoldBarCount = obj_bank.m_BankData[index].GetQuantity();
            int playerGoldBar = obj_playerData.GetGoldBarOwned();
            Globals.DEBUG_LOG("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + GoldBarCount);
            Globals.DEBUG_LOG("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + playerGoldBar);
            string msg;
            // The conversion needs at least the entry's gold-bar quantity. For example, an entry
            // of 5 bars fails for a player holding 4.
            if (playerGoldBar < GoldBarCount)
            {
                Globals.gtxtRresources.TryGetValue("not_enough_gold_bars", out msg);
                Globals.DEBUG_LOG("show messages8888888888888888888888888888888::" + msg);
                ShowNotificationPopup(NotifyPopUp.NOTIFY_OK, msg);
            }
            else
            {
                // This case only logs. The conversion below still runs, but 0 bars times any rate
                // adds 0 coins and removes 0 bars, so balances stay the same.
                if (playerGoldBar == GoldBarCount && playerGoldBar == 0)
                {
                    Globals.DEBUG_LOG("player_goldBar show messages8888888888888888888888888888888");
                }
                // Coins granted equal the bar count times Globals.CONV_RATE, and they are added to
                // both owned and earned coins. For example, with a rate of 100, 5 bars become 500
                // coins and the bar balance drops by 5. The data is saved before the HUD redraw.
                int coins = GoldBarCount * Globals.CONV_RATE;
                obj_playerData.IncrementCoinsOwnedByValue(coins);
                obj_playerData.IncrementCoinsEarnedByValue(coins);
                obj_playerData.IncrementGoldBarOwnedByValue(-1 * GoldBarCount);
                obj_playerData.SaveCoinAndGoldBarData();
                updateHUD();
            }
        }
    }


    /// <summary>
    /// Shows an in-progress popup with no buttons, then asks billing to buy the product named in
    /// Globals.AndriodpackName.
    /// </summary>
    public void doPurchaseAndriod()
    {
        Globals.DEBUG_LOG("Globals.AndriodpackName is : = " + Globals.AndriodpackName);
        string msg = string.Empty;
        Globals.gtxtRresources.TryGetValue("purchase_inprogress", out msg);
        ShowNotificationPopup(NotifyPopUp.NOTIFY_NONE, msg);

        IABAndroid.purchaseProduct(Globals.AndriodpackName);
        // The shared name is cleared once the request is made, so each purchase needs the name
        // stored again right before the call, as OnTapStoreBankBuy does.
        Globals.AndriodpackName = string.Empty;
    }

    /// <summary>
    /// Credits the player for a bought bank product. The identifier is turned back into an
    /// eBankItemsIndex, which selects the m_BankData entry. The entry's quantity plus any bonus
    /// goes to gold bars or coins, depending on the entry's type.
    /// </summary>
    public void UpdateGoldAndCoinOnPurchase(string productIdentifier)
    {
        Globals.DEBUG_LOG("Globals.AndriodpackName is : = " + productIdentifier);

        // Undoes the special spelling used for the second bank item in OnTapStoreBankBuy.
        if (productIdentifier.Equals("bank_itme2_and"))
        {
            productIdentifier = "bank_item2_and";
        }

        // Replace removes every "_and" in the string, not only the suffix. Example trace:
        // "bank_itme2_and" becomes "bank_item2_and", then "bank_item2", then "BANK_ITEM2".
        productIdentifier = productIdentifier.Replace("_and", string.Empty);
        Globals.DEBUG_LOG("productIdentifier : = " + productIdentifier);

        productIdentifier = productIdentifier.ToUpper();
        // Enum.Parse throws ArgumentException when no eBankItemsIndex member matches the
        // upper-cased name. Nothing is credited in that case. The parsed value is used directly as
        // the m_BankData index.
        eBankItemsIndex bankItemIndex = (eBankItemsIndex)Enum.Parse(typeof(eBankItemsIndex), productIdentifier);
        // -------------------------------------ADD Player Coins or Gold---------------
        BankData Bdata = obj_bank.m_BankData[(int)(bankItemIndex)];
        int quantity = Bdata.GetQuantity();

        //Adding Bonus % to coins/gold
        int bonus_percent = Bdata.GetBonusPercentage();

        // The bonus is a whole-number percentage and the division truncates. For example, 250 with
        // 10 percent adds 25 to give 275, while 15 with 10 percent adds only 1 (150 / 100) to give
        // 16.
        if (bonus_percent > 0)
        {
            int bonus_coins = quantity * bonus_percent / 100;
            quantity += bonus_coins;
            Globals.DEBUG_LOG("bonus : " + bonus_coins);
        }

        eBankDataTypes bankDataType = Bdata.GetBankDataType();
        string type = "COINS";
        // GOLD_BAR entries add to gold bars. COINS entries add to both earned and owned coins. Any
        // other type falls through and grants nothing, but the HUD update and save still run.
        switch (bankDataType)
        {
            case eBankDataTypes.GOLD_BAR:
                {
                    obj_playerData.IncrementGoldBarOwnedByValue(quantity);
                    type = "GOLD BAR";
                    break;
                }
            case eBankDataTypes.COINS:
                {
                    obj_playerData.IncrementCoinsEarnedByValue(quantity);
                    obj_playerData.IncrementCoinsOwnedByValue(quantity);
                    type = "COINS";
                    break;
                }
        }

        updateHUD();
        obj_playerData.SaveCoinAndGoldBarData();
    }


    /// <summary>
    /// Buys the pack at index using the same price rules as weapon purchases: a negative cost means
    /// that currency is unused, and the no-balance message comes first. Only CONSUMABLE packs grant
    /// contents here. Analytics, the success popup and both saves follow a successful charge.
    /// </summary>
    private void OnTapStorePacksBuy(int index)
    {
        Globals.DEBUG_LOG("OnTapStorePacksBuy::" + index);
        sm.PlaySound(eSound.ButtonClick);
        string msg;
        PacksData Cdata = obj_packs.m_PacksData[index];
        bool canPurchase = false;
        int costInCoins = Cdata.GetPackCostInCoins();
        int costInGoldBar = Cdata.GetPackCostInGoldBar();
        int playerCcoins = obj_playerData.GetCoinsOwned();
        int playerGoldBar = obj_playerData.GetGoldBarOwned();

        // As with weapons, a player holding neither currency is refused before the pack's price is
        // checked.
        if (playerCcoins <= 0 && playerGoldBar <= 0)
        {
            Globals.gtxtRresources.TryGetValue("not_enough_goldbar_coins", out msg);
            ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO, msg);
        }

        else if (costInGoldBar < 0 && costInCoins > 0)
        {
            if (playerCcoins >= costInCoins)
            {
                canPurchase = true;
                playerCcoins -= costInCoins;
                obj_playerData.SetCoinsOwned(playerCcoins);
            }
            else
            {
                Globals.gtxtRresources.TryGetValue("not_enough_coins", out msg);
                ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO, msg);
            }
        }
        else if (costInCoins < 0 && costInGoldBar > 0)
        {
            if (playerGoldBar >= costInGoldBar)
            {
                canPurchase = true;
                playerGoldBar -= costInGoldBar;
                obj_playerData.SetGoldBarOwned(playerGoldBar);
            }
            else
            {
                Globals.gtxtRresources.TryGetValue("not_enough_gold_bars", out msg);
                ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO, msg);
            }
        }
        else if (costInGoldBar > 0 && costInCoins > 0) //EQUAL COST
        {
            if (playerCcoins >= costInCoins && playerGoldBar >= costInGoldBar)
            {

                canPurchase = true;
                playerGoldBar -= costInGoldBar;
                playerCcoins -= costInCoins;
                obj_playerData.SetCoinsOwned(playerCcoins);
                obj_playerData.SetGoldBarOwned(playerGoldBar);
            }
            else
            {
                Globals.gtxtRresources.TryGetValue("not_enough_goldbar_coins", out msg);
                ShowNotificationPopup(NotifyPopUp.NOTIFY_YES_NO, msg);
            }
        }

        if (canPurchase)
        {
            if (Cdata.GetPackType() == ePacksTypes.CONSUMABLE)
            {
                // Each of the pack's three sub-slots is applied the same way. ATTACK_BOOSTER and
                // MEDKIT add the slot's count to the player's stock, and AMMO adds nothing here.
                // For example, medkit slots with counts 3 and 2 give 5 medkits.
                eItemsTypes Type = (eItemsTypes)Cdata.GetPackSubType1();
                switch (Type)
                {
                    case eItemsTypes.AMMO:
                        {
                            break;
                        }
                    case eItemsTypes.ATTACK_BOOSTER:
                        {
                            Globals.DEBUG_LOG("ATTACK_BOOSTER 1    " + Cdata.GetPackSubType1Count());
                            obj_playerData.IncrementNoOfAttackBoosterAvailiableByValue(Cdata.GetPackSubType1Count());
                            break;
                        }
                    case eItemsTypes.ARMOR:
                        {
                            Globals.DEBUG_LOG("ARMOUR  1    " + Cdata.GetPackSubType1Count());
                            // For ARMOR the count is not a quantity. It is an index into
                            // m_ArmorData, and the chosen armor replaces the player's current
                            // armor. A later ARMOR slot in the same pack overrides an earlier one.
                            obj_playerData.SetPlayerArmor(Items.Instance.m_ArmorData[Cdata.GetPackSubType1Count()]);
                            break;
                        }
                    case eItemsTypes.MEDKIT:
                        {
                            Globals.DEBUG_LOG("MEDKIT   1   " + Cdata.GetPackSubType1Count());
                            obj_playerData.IncrementNoOfMedKitsAvailiableByValue(Cdata.GetPackSubType1Count());
                            break;
                        }
                }
                Type = (eItemsTypes)Cdata.GetPackSubType2();
                switch (Type)
                {
                    case eItemsTypes.AMMO:
                        {
                            break;
                        }
                    case eItemsTypes.ATTACK_BOOSTER:
                        {
                            Globals.DEBUG_LOG("ATTACK_BOOSTER   2   " + Cdata.GetPackSubType2Count());
                            obj_playerData.IncrementNoOfAttackBoosterAvailiableByValue(Cdata.GetPackSubType2Count());
                            break;
                        }
                    case eItemsTypes.ARMOR:
                        {
                            Globals.DEBUG_LOG("ARMOUR   2  " + Cdata.GetPackSubType2Count());
                            obj_playerData.SetPlayerArmor(Items.Instance.m_ArmorData[Cdata.GetPackSubType2Count()]);
                            break;
                        }
                    case eItemsTypes.MEDKIT:
                        {
                            Globals.DEBUG_LOG("MEDKIT   2  " + Cdata.GetPackSubType2Count());
                            obj_playerData.IncrementNoOfMedKitsAvailiableByValue(Cdata.GetPackSubType2Count());
                            break;
                        }
                }

                Type = (eItemsTypes)Cdata.GetPackSubType3();
                switch (Type)
                {
                    case eItemsTypes.AMMO:
                        {
                            break;
                        }
                    case eItemsTypes.ATTACK_BOOSTER:
                        {
                            Globals.DEBUG_LOG("ATTACK_BOOSTER  3   " + Cdata.GetPackSubType3Count());
                            obj_playerData.IncrementNoOfAttackBoosterAvailiableByValue(Cdata.GetPackSubType3Count());
                            break;
                        }
                    case eItemsTypes.ARMOR:
                        {
                            Globals.DEBUG_LOG("ARMOUR  3  " + Cdata.GetPackSubType3Count());
                            obj_playerData.SetPlayerArmor(Items.Instance.m_ArmorData[Cdata.GetPackSubType3Count()]);
                            break;
                        }
                    case eItemsTypes.MEDKIT:
                        {
                            Globals.DEBUG_LOG("MEDKIT  3   " + Cdata.GetPackSubType3Count());
                            obj_playerData.IncrementNoOfMedKitsAvailiableByValue(Cdata.GetPackSubType3Count());
                            break;
                        }
                }
            }

            itemPrice = new ClariticsManager.ItemPrice();
            // The reported price is the coin cost whenever that cost is positive, and otherwise
            // the gold-bar cost. When a pack costs both, only the coin part is reported.
            if (costInCoins > 0)
            {
                itemPrice.currency = "coin";
                itemPrice.amount = costInCoins;
            }
            else
            {
                itemPrice.currency = "cash";
                itemPrice.amount = costInGoldBar;
            }
            ClariticsManager.Instance.NotifyBuyItem(
		            ClariticsManager.Instance.SessionId,
		            10,
		            0,
		            Cdata.GetPackIndex().ToString(),
		            new ClariticsManager.ItemPrice[] { itemPrice },
		            1);

            if (Globals.gFlurry)
            {
                Dictionary<string, string> Eventparams = new Dictionary<string, string>();
                Eventparams.Add("Pack", Cdata.GetPackIndex().ToString());
                FlurryAndroid.logEvent("Store", Eventparams);
            }
            string msg1;
            Globals.gtxtRresources.TryGetValue("purchase_success_msg", out msg1);
            ShowNotificationPopup(NotifyPopUp.NOTIFY_OK, msg1);
        }
        // The HUD refresh and both saves run after every tap, including refused purchases, so item
        // data and balances are written back even when nothing changed.
        updateHUD();
        obj_playerData.SaveItemData();
        obj_playerData.SaveCoinAndGoldBarData();
    }
}
