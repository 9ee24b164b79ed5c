/*
 * Weapon type that adds nothing to WeaponBase; all behaviour is inherited.
 */
using UnityEngine;
 
public class WeaponDualBeretta : WeaponBase {
	
}
