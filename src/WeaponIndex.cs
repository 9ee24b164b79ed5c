/*
 * Holds an index into the weapon manager's pivots, with a default of 1.
 */
using UnityEngine;

public class WeaponIndex : MonoBehaviour {
	public int setWeapon = 1;
}
