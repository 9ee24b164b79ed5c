/*
 * Builds the store's armour kinds and items once, on first use of Instance. The constructor fills
 * the armour table before the item table, because each item takes the Armor object of its kind
 * from it.
 */
using UnityEngine;

// The items of the store (medkits, boosters, armour), indexed by eItemsIndex, and the armour kinds,
// indexed by eArmorType.
public class Items
{
	private static Items m_Instance = null;
	
	public ItemsData[] m_ItemsData;
	public Armor[] m_ArmorData;
	
	public static Items Instance
	{
		get
		{
			// Built lazily on first access and kept for the rest of the run.
			if(m_Instance == null)
			{
				m_Instance = new Items();
			}
			return m_Instance;
		}
	}
	
	private Items()
	{
		// name, total health, damage absorbed, health reduction
		m_ArmorData = new Armor[(int)eArmorType.MAX_ARMOR_TYPE];
		SetArmor(eArmorType.ARMOR_NONE, "No_Armor", 0, 0, 0);
		SetArmor(eArmorType.ARMOR_LIGHT, "Light_Armor", 50, 0.3f, 0);
		SetArmor(eArmorType.ARMOR_MEDIUM, "Medium_Armor", 100, 0.45f, 5);
		SetArmor(eArmorType.ARMOR_HEAVY, "Heavy_Armor", 150, 0.6f, 10);
		SetArmor(eArmorType.ARMOR_REGEN_HP, "Regen_Health_Armor", 120, 0.5f, 0);
		SetArmor(eArmorType.ARMOR_REGEN_ARMOUR, "Elite_Armor", 200, 0.7f, 5);
		
		// type, count a purchase gives, armour, cost in gold bars, cost in coins (-1: not sold for it), unlock level
		m_ItemsData = new ItemsData[(int)eItemsIndex.MAX_ITEM_COUNT];
		SetItem(eItemsIndex.ITEMS1, eItemsTypes.MEDKIT, 1, eArmorType.ARMOR_NONE, -1, 200, 0);
		SetItem(eItemsIndex.ITEMS2, eItemsTypes.MEDKIT, 3, eArmorType.ARMOR_NONE, -1, 500, 0);
		SetItem(eItemsIndex.ITEMS3, eItemsTypes.MEDKIT, 5, eArmorType.ARMOR_NONE, 5, -1, 2);
		SetItem(eItemsIndex.ITEMS4, eItemsTypes.ATTACK_BOOSTER, 1, eArmorType.ARMOR_NONE, -1, 300, 0);
		SetItem(eItemsIndex.ITEMS5, eItemsTypes.ATTACK_BOOSTER, 3, eArmorType.ARMOR_NONE, -1, 800, 1);
		SetItem(eItemsIndex.ITEMS6, eItemsTypes.ATTACK_BOOSTER, 5, eArmorType.ARMOR_NONE, 8, -1, 3);
		SetItem(eItemsIndex.ITEMS7, eItemsTypes.ARMOR, 1, eArmorType.ARMOR_LIGHT, -1, 600, 0);
		SetItem(eItemsIndex.ITEMS8, eItemsTypes.ARMOR, 1, eArmorType.ARMOR_MEDIUM, -1, 1200, 1);
		SetItem(eItemsIndex.ITEMS9, eItemsTypes.ARMOR, 1, eArmorType.ARMOR_HEAVY, 10, -1, 2);
		// This one is sold both for 15 gold bars and for 3000 coins; every other item sets one of
		// its costs to -1.
		SetItem(eItemsIndex.ITEMS10, eItemsTypes.ARMOR, 1, eArmorType.ARMOR_REGEN_HP, 15, 3000, 4);
		SetItem(eItemsIndex.ITEMS11, eItemsTypes.ARMOR, 1, eArmorType.ARMOR_REGEN_ARMOUR, 25, -1, 6);
	}
	
	private void SetArmor(eArmorType type, string name, float health, float absorb, float reduction)
	{
		Armor armor = new Armor();
		armor.m_ArmorIndex = type;
		armor.m_Name = name;
		armor.m_TotalHealth = health;
		// A new armour starts at full health, with total equal to maximum;
		// PlayerData.SetPlayerArmor compares the two to offer a repair.
		armor.m_MaxHealth = health;
		armor.m_DamageAbsorb = absorb;
		armor.m_HealthReduction = reduction;
		m_ArmorData[(int)type] = armor;
	}
	
	private void SetItem(eItemsIndex index, eItemsTypes type, int count, eArmorType armor, int goldBar, int coins, int unlockLevel)
	{
		ItemsData item = new ItemsData();
		item.SetItemIndex(index);
		item.SetItemType(type);
		item.SetItemCount(count);
		// Items hold the table's Armor object itself, so wear set on it shows in every row holding
		// that kind. Items that are not armour get the ARMOR_NONE entry.
		item.SetArmour(m_ArmorData[(int)armor]);
		// Every item starts buyable; PlayerData.SetPlayerArmor switches the worn armour's row to
		// REPAIR.
		item.SetItemStatus(eItemsStatus.BUY);
		item.SetItemCostInGoldBar(goldBar);
		item.SetItemCostInCoins(coins);
		item.SetItemUnLocklevel(unlockLevel);
		m_ItemsData[(int)index] = item;
	}
}
