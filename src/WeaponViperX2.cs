/*
 * Viper X2 weapon that only overrides the fire sound, played at its position.
 */
using UnityEngine;
public class WeaponViperX2 : WeaponBase 
{

	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.ViperFire , m_transform.position , true);
	}

}
