using UnityEngine;

/// <summary>
/// Plain holder for one item's settings; every setter stores its value unchecked, so counts, costs
/// and unlock level may be zero or negative, and unset fields keep C# defaults (0, first enum
/// value, no armour).
/// </summary>
public class ItemsData {

	//**************** Varaibles Declarations ****************
	// items Data
	private eItemsIndex m_Itemtype;
	/// <summary>
	/// Count is only stored here; nothing in this class adds to it or limits it.
	/// </summary>
	private int m_Count;
	private eItemsTypes m_Types;
	private Armor m_Armour;
	private eItemsStatus m_Status;
	/// <summary>
	/// Gold bar and coin costs are kept apart; this class never converts between them or combines
	/// them.
	/// </summary>
	private int m_CostInGoldBar;
	private int m_CostInCoins;
	private int m_ItemUnLocklevel;

	public ItemsData() {
	}
	// set type index of a weapon
	public void SetItemIndex(eItemsIndex index) {
		m_Itemtype = index;
	}
	// Get type index of a weapon
	public eItemsIndex GetItemIndex() {
		return m_Itemtype;
	}
	// set unlock level
	public void SetItemUnLocklevel(int lvl) {
		m_ItemUnLocklevel = lvl;
	}
	// Get unlock level
	public int GetItemUnLocklevel() {
		return m_ItemUnLocklevel;
	}
	// set count of a item
	public void SetItemCount(int count) {
		m_Count = count;
	}
	// return count of a item
	public int GetItemCount() {
		return m_Count;
	}
	// set type of a item
	public void SetItemType(eItemsTypes type) {
		m_Types = type;
	}
	// Get type  of a item
	public eItemsTypes GetItemType() {
		return m_Types;
	}
	// set status of a item
	public void SetItemStatus(eItemsStatus status) {
		m_Status = status;
	}
	// Get status of a item
	public eItemsStatus GetItemStatus() {
		return m_Status;
	}
	// set Armour of a weapon
	public void SetArmour(Armor armour) {
		m_Armour = armour;
	}
	// Get Armour of a weapon
	public Armor GetArmour() {
		return m_Armour;
	}
	// set itme cost in gold
	public void SetItemCostInGoldBar (int goldBar) {
		m_CostInGoldBar = goldBar;
	}
	// Get item cost in terms of GoldBar
	public int GetItemCostInGoldBar () {
		return m_CostInGoldBar;
	}	
	// set item cost in coins
	public void SetItemCostInCoins (int coins) {
		m_CostInCoins = coins;
	}
	// Get item cost in terms of coins
	public int GetItemCostInCoins () {
		return m_CostInCoins;
	}
}
