/*
 * Another empty WeaponBase subclass whose behaviour is entirely inherited.
 */
using UnityEngine;

public class WeaponMP5N : WeaponBase
{
}
