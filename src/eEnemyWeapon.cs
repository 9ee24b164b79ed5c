/*
 * Five enemy weapons numbered 0 to 4; EW_NONE is -1, and EW_DESERTEAGLE is another name for
 * EW_DESERT_EAGLE.
 */
using UnityEngine;

public enum eEnemyWeapon
{
	EW_VIPER 		= 0,
	EW_DESERT_EAGLE,
	EW_FALCON,
	EW_KRISS,
	EW_RHINO,
	EW_NONE = -1,
	EW_DESERTEAGLE = EW_DESERT_EAGLE,
}
