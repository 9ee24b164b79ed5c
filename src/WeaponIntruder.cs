/*
 * Weapon type with no overrides; everything comes unchanged from WeaponBase.
 */
using UnityEngine;
 
public class WeaponIntruder : WeaponBase {
	
}
