/*
 * Pack types items, level and weapons; CONSUMABLE shares ITEMS' value of 0.
 */
using UnityEngine;

public enum ePacksTypes
{
	ITEMS = 0,
	LEVEL,
	WEAPONS,
	MAX_PACKS_TYPES,
	CONSUMABLE = ITEMS
}
