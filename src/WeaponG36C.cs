/*
 * G36C weapon that plays the G36 fire sound and otherwise keeps WeaponBase behaviour.
 */
using UnityEngine;

public class WeaponG36C : WeaponBase
{
	
	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.G36Fire , m_transform.position , true);
	}


}
