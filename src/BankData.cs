using UnityEngine;

// One offer of the bank: gold bars or coins bought with money, or gold bars changed into coins.
public class BankData {
	private eBankItemsIndex m_BankItemIndex;
	private eBankItemsTypes m_BankItemType;
	private eBankDataTypes m_BankDataType;
	private int m_Quantity;
	private int m_BonusPercentage;
	private eStatus m_BankItemStatus;

	public BankData(eBankItemsIndex index, eBankItemsTypes itemType, eBankDataTypes dataType, int quantity, int bonusPercentage) {
		m_BankItemIndex = index;
		m_BankItemType = itemType;
		m_BankDataType = dataType;
		m_Quantity = quantity;
		m_BonusPercentage = bonusPercentage;
		m_BankItemStatus = eStatus.BUY;
	}

	public eBankItemsIndex GetBankItemIndex() {
		return m_BankItemIndex;
	}
	public eBankItemsTypes GetBankItemType() {
		return m_BankItemType;
	}
	public eBankDataTypes GetBankDataType() {
		return m_BankDataType;
	}
	public int GetQuantity() {
		return m_Quantity;
	}
	// extra percentage of the quantity given free
	public int GetBonusPercentage() {
		return m_BonusPercentage;
	}
	public eStatus GetBankItemStatus() {
		return m_BankItemStatus;
	}
}
