/*
 * Builds the three store packs once, on first use of Instance. Each pack lists medkits, boosters
 * and armour. For the armour slot, the count is an eArmorType: PACK2 gives 5 medkits, 5 boosters
 * and medium armour.
 */
using UnityEngine;

// The packs of the store, indexed by ePacksIndex.
public class Packs
{
	private static Packs m_Instance = null;
	
	public PacksData[] m_PacksData;
	
	public static Packs Instance
	{
		get
		{
			if(m_Instance == null)
			{
				m_Instance = new Packs();
			}
			return m_Instance;
		}
	}
	
	private Packs()
	{
		int medkit = (int)eItemsTypes.MEDKIT, booster = (int)eItemsTypes.ATTACK_BOOSTER, armor = (int)eItemsTypes.ARMOR;
		// A cost of -1 marks a currency the pack is not sold for.
		m_PacksData = new PacksData[] {
			new PacksData(ePacksIndex.PACK1, ePacksTypes.CONSUMABLE, -1, 1500, 1, new int[] { medkit, booster, armor }, new int[] { 3, 3, (int)eArmorType.ARMOR_LIGHT }),
			new PacksData(ePacksIndex.PACK2, ePacksTypes.CONSUMABLE, 20, -1, 1, new int[] { medkit, booster, armor }, new int[] { 5, 5, (int)eArmorType.ARMOR_MEDIUM }),
			new PacksData(ePacksIndex.PACK3, ePacksTypes.CONSUMABLE, 40, 9000, 4, new int[] { medkit, booster, armor }, new int[] { 10, 10, (int)eArmorType.ARMOR_HEAVY })
		};
	}
}
