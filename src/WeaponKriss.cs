/*
 * Kriss weapon that only overrides the fire sound, played at its position.
 */
using UnityEngine;

public class WeaponKriss : WeaponBase 
{
	
	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.KrissFire , m_transform.position , true);
	}


}
