/*
 * Weapon type that adds nothing of its own to WeaponBase.
 */
using UnityEngine;

public class WeaponMP5K : WeaponBase 
{
}
