/*
 * Keeps the bank's offers in one instance made on first use: the first read of Instance builds the
 * table, and each later read returns that same object, so any change to its entries is seen by
 * every caller. The private constructor leaves Instance as the only way in.
 */
using UnityEngine;

// The bank's offers, indexed by eBankItemsIndex.
public class Bank
{
	private static Bank m_Instance = null;
	
	public BankData[] m_BankData;
	
	public static Bank Instance
	{
		get
		{
			if(m_Instance == null)
			{
				m_Instance = new Bank();
			}
			return m_Instance;
		}
	}
	
	private Bank()
	{
		// Each entry carries its own eBankItemsIndex, so an offer is found by that value, not by
		// its place in the array. Within each of the two bought kinds, the later offers add 10 and
		// then 20 percent.
		m_BankData = new BankData[] {
			new BankData(eBankItemsIndex.BANK_ITEM1, eBankItemsTypes.GOLD_BAR1, eBankDataTypes.GOLD_BAR, 10, 0),
			new BankData(eBankItemsIndex.BANK_ITEM2, eBankItemsTypes.GOLD_COINS1, eBankDataTypes.COINS, 1000, 0),
			new BankData(eBankItemsIndex.BANK_ITEM3, eBankItemsTypes.GOLD_BAR2, eBankDataTypes.GOLD_BAR, 25, 10),
			new BankData(eBankItemsIndex.BANK_ITEM4, eBankItemsTypes.GOLD_COINS2, eBankDataTypes.COINS, 5000, 10),
			new BankData(eBankItemsIndex.BANK_ITEM5, eBankItemsTypes.GOLD_BAR3, eBankDataTypes.GOLD_BAR, 60, 20),
			new BankData(eBankItemsIndex.BANK_ITEM31, eBankItemsTypes.GOLD_COINS3, eBankDataTypes.COINS, 12000, 20),
			new BankData(eBankItemsIndex.BANK_ITEM11, eBankItemsTypes.CONV_GOLD1, eBankDataTypes.CONV_GOLD, 1, 0),
			new BankData(eBankItemsIndex.BANK_ITEM12, eBankItemsTypes.CONV_GOLD2, eBankDataTypes.CONV_GOLD, 10, 0)
		};
	}
}
