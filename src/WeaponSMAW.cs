/*
 * Rocket launcher that aims each shot from the camera with random spread and finds the point the
 * shot would hit. It then launches a projectile rigidbody from a separate launch point toward that
 * point. Explosion damage falls off linearly with distance and reaches every living enemy and the
 * player inside the radius. fireOneRocket and doExplosionDamage override WeaponBase methods, so
 * the base class decides when they run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
 
public class WeaponSMAW : WeaponBase
{
	public GameObject launchPosition;
	public bool canReloadLauncher = false;
	public float projectileSpeed = 30.0f;
	public AudioClip soundExplosion;
	
	public int projectiles 				= 20;
	public float launcherReloadTime 	= 2.0f;
	public int projectileDamageRadius 	= 10;
	public int projectileDamage 		= 200;

	private GameObject rocket = null;
	private GameObject gPlayer = null;	
	PlayerDamageController m_playerHurt=null;
	CharDamage gPlayerDamage = null;
	
 
	public override void fireOneRocket ()
	{
		Globals.DEBUG_LOG("--------FIRE ONE ROCKET!!!!!!!!!!");
		isFiring = true;			

		// Step 1: Calculate direction
		float rayLength = range;
		float weaponInaccuracy = m_crossHair.m_crosshairDisplacement;
		int speedInaccuracy = EnemyGlobal.gWeaponManager.m_playerSpeed;
		float maximumInaccuracy = 0.0f;
		if (currentMode == eFireMode.spray)
		{
			// Spray mode adds inaccuracyPerSpray; for example, displacement 0.1, player speed 1
			// and trigger time 0.2 give 1.3, plus the spray term in spray mode.
			maximumInaccuracy = weaponInaccuracy + speedInaccuracy + triggerTime + inaccuracyPerSpray;
		}
		else
		{
			// Less things taken into account for other fire types
			maximumInaccuracy = weaponInaccuracy + speedInaccuracy + triggerTime;
		}
			
		Vector3 projectileDir = weaponCamera.transform.forward;

		RaycastHit hitShotgun	= new RaycastHit();
		Vector3 rayOrigin = weaponCamera.transform.position;
		Vector3 rayEnd = rayOrigin + projectileDir * rayLength;
		Vector3 inaccuracyOffsets = Vector3.zero;
		
		// Calculate ray offsets to have that inaccuracy
		rayEnd.x += UnityEngine.Random.Range(-1.0f, 1.0f) * maximumInaccuracy;
		rayEnd.y += UnityEngine.Random.Range(-1.0f, 1.0f) * maximumInaccuracy;
		rayEnd.z += UnityEngine.Random.Range(-1.0f, 1.0f) * maximumInaccuracy;
		
		projectileDir = rayEnd - rayOrigin;
			
		// Only layers 17 and 18 stop the aiming ray; objects on other layers are passed through
		// when the target point is chosen.
		int layerMasks = (1 << 17) | (1 << 18);
		
		Vector3 endPoint = rayEnd;
		// Perform raycast
		if( Physics.Raycast(rayOrigin, projectileDir, out hitShotgun, rayLength , layerMasks) )
		{
			endPoint = hitShotgun.point;
		}
		
		// Aiming from the launch point to the camera's target point makes the rocket converge on
		// what the crosshair covers, even though it starts from another position.
		Vector3 projectileDirection = endPoint - launchPosition.transform.position;

		Globals.DEBUG_LOG("fireProjectile : " + bulletsLeft + "/" + totalBullets );
		GameObject newProjectile = (Instantiate(m_ammo, launchPosition.transform.position ,launchPosition.transform.rotation) as GameObject);

		newProjectile.rigidbody.velocity						= projectileDirection.normalized * projectileSpeed;
		newProjectile.transform.LookAt(endPoint);
		
		ShowFireRecoil();

	}
	
	void OutOfProjectile()
	{
	}
	public override void doExplosionDamage(Vector3 c) 
	{
		Globals.DEBUG_LOG("doExplosionDamage!!!!!!!!!!");
		audio.clip = soundExplosion;
		audio.Play();

		List<GameObject> activeList = new List<GameObject>();
		EnemyGlobal.gEnemyManager.GetAllAlive(ref activeList);
		foreach(GameObject enemy in activeList)
		{
			float d = Vector3.Distance(enemy.transform.position, c);
			EnemyDamage ed = enemy.GetComponent<EnemyDamage>();

			int damage = 0;
			if(ed != null && d <= projectileDamageRadius)
			{
				// Damage falls linearly to zero at the radius: with 200 damage and radius 10, an
				// enemy 4 units away takes 200 × 0.6 = 120, and the int cast drops any fraction.
				damage = (int)((float)projectileDamage * (1.0f - d/projectileDamageRadius));
				ed.OnHurt(damage, c, "Head", eDamageType.DT_EXPLOSION, c);
				
			}
		}
		
		int damageValue = 0;
		gPlayer = GameObject.Find("Player");
		gPlayerDamage = gPlayer.GetComponent<CharDamage>();
		float playerDist = Vector3.Distance(gPlayer.transform.position, c);
		if(playerDist <= projectileDamageRadius)
		{
			damageValue = (int)((float)projectileDamage * (1.0f - playerDist/projectileDamageRadius));
			gPlayerDamage.OnHurt(damageValue, c, "none", eDamageType.DT_EXPLOSION, c);
			Globals.DEBUG_LOG("OUCH : " + damageValue);
		}
	}
	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.SmawFire , m_transform.position , true);
	}


}
