/*
 * Desert Eagle weapon that only overrides the fire sound, played at its position.
 */
using UnityEngine;

public class WeaponDesertEagle : WeaponBase 
{
	
	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.DesertEagleFire , m_transform.position , true);
	}
}
