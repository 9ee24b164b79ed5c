using UnityEngine;

// One pack of the store: up to three item kinds (eItemsTypes) with their counts; for ARMOR the count is
// the eArmorType of the armour it gives.
public class PacksData {
	private ePacksIndex m_PackIndex;
	private ePacksTypes m_PackType;
	private ePacksStatus m_PackStatus;
	private int m_CostInGoldBar;
	private int m_CostInCoins;
	private int m_MissionUnlockNo;
	private int[] m_SubType;
	private int[] m_SubTypeCount;

	public PacksData(ePacksIndex index, ePacksTypes type, int goldBar, int coins, int missionUnlockNo, int[] subTypes, int[] subTypeCounts) {
		m_PackIndex = index;
		m_PackType = type;
		m_PackStatus = ePacksStatus.BUY;
		m_CostInGoldBar = goldBar;
		m_CostInCoins = coins;
		m_MissionUnlockNo = missionUnlockNo;
		m_SubType = subTypes;
		m_SubTypeCount = subTypeCounts;
	}

	public ePacksIndex GetPackIndex() {
		return m_PackIndex;
	}
	public ePacksTypes GetPackType() {
		return m_PackType;
	}
	public ePacksStatus GetPackStatus() {
		return m_PackStatus;
	}
	// -1 when it can be bought, else the number of unlocked missions it needs
	public int GetMissionUnlockNo() {
		return m_MissionUnlockNo <= Globals.gLevelsUnlocked ? -1 : m_MissionUnlockNo;
	}
	public void SetPackCostInGoldBar(int goldBar) {
		m_CostInGoldBar = goldBar;
	}
	public int GetPackCostInGoldBar() {
		return m_CostInGoldBar;
	}
	public void SetPackCostInCoins(int coins) {
		m_CostInCoins = coins;
	}
	public int GetPackCostInCoins() {
		return m_CostInCoins;
	}
	public int GetPackCount() {
		return m_SubType.Length;
	}
	public int GetPackSubType1() {
		return SubType(0);
	}
	public int GetPackSubType2() {
		return SubType(1);
	}
	public int GetPackSubType3() {
		return SubType(2);
	}
	public int GetPackSubType1Count() {
		return SubTypeCount(0);
	}
	public int GetPackSubType2Count() {
		return SubTypeCount(1);
	}
	public int GetPackSubType3Count() {
		return SubTypeCount(2);
	}
	private int SubType(int slot) {
		return m_SubType[slot];
	}
	private int SubTypeCount(int slot) {
		return m_SubTypeCount[slot];
	}
}
