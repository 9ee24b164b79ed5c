using UnityEngine;

public enum eItemsTypes
{
	NONE = -1,
	MEDKIT = 0,
	ARMOR,
	AMMO,
	ATTACK_BOOSTER,
	COIN_BAG,
	
	MAX_ITEMS_TYPES
}
