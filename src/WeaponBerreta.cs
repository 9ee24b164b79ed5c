/*
 * Beretta weapon that only overrides the fire sound, played at the weapon's position.
 */
using UnityEngine;

public class WeaponBerreta : WeaponBase 
{
	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.BerettaFire , m_transform.position , true);
	}
}
