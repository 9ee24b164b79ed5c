using UnityEngine;

/// <summary>
/// Shotgun weapon that plays the same Spas fire sound as WeaponSpas12, with settings for pellet
/// count and spread.
/// </summary>
public class WeaponShotgun : WeaponBase
{
	 public int pelletsPerShot = 10;
	 public float inacuracy = 0.2f;
	
	
	public void FireShotgun()
	{
	}
	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.SpasFire , m_transform.position , true);
	}

}
