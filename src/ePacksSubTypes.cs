/*
 * Pack subtypes: items is 0, weapon is 1, NONE is -1 and the maximum is two.
 */
using UnityEngine;

public enum ePacksSubTypes
{
	NONE = -1,
	eItemsTypes = 0,
	eWeaponType,
	MAX_PACKS_SUB_TYPES
}
