/*
 * Kinds of pickup item, with none first so the default value means none.
 */
using UnityEngine;

public enum pickupType {
	none,
	ammo,
	weapon,
	health,
	coin
}
