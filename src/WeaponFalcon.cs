/*
 * Falcon weapon that only overrides the fire sound, played where the weapon is.
 */
using UnityEngine;

public class WeaponFalcon : WeaponBase 
{
	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.FalconFire , m_transform.position , true);
	}

}
