/*
 * Spas-12 weapon that only overrides the fire sound, played at its position.
 */
using UnityEngine;
 
public class WeaponSpas12 : WeaponBase {
	
	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.SpasFire , m_transform.position , true);
	}

}
