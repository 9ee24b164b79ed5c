/*
 * Weapon type whose behaviour comes entirely from WeaponBase without changes.
 */
using UnityEngine;

public class WeaponUMP : WeaponBase 
{
	
}
