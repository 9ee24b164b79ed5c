/*
 * Weapon type whose behaviour is all inherited unchanged from WeaponBase.
 */
using UnityEngine;

public class WeaponBolo : WeaponBase 
{

}
