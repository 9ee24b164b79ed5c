/*
 * MP7 weapon that only overrides the fire sound, played at its position.
 */
using UnityEngine;

public class WeaponMP7 : WeaponBase 
{
	
	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.MP7Fire , m_transform.position , true);
	}


}
