/*
 * Rhino weapon that only overrides the fire sound, played at its position.
 */
using UnityEngine;

public class WeaponRhino : WeaponBase 
{

	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.RhinoFire , m_transform.position , true);
	}


 
 
	
}
