/*
 * Lightning gun with one bolt object, made once from the ammo prefab and hung under the weapon's
 * pivot, which is shown while fire is held and hidden otherwise. Each frame Update checks the
 * input, computes a spread-offset aim ray and calls the base fireLightning, then runs the base
 * firing logic. InitAmmo must run before the first Update because it sets the fire button and the
 * bolt that every Update reads.
 */
using System;
using UnityEngine;

public class WeaponThunderbolt : WeaponBase {
	GameObject lightningPrefab = null;
	private UIButton m_FireButton = null;
		
	protected override void InitAmmo()
	{
		// The lookup runs from the object tagged InGameMenu down to Hud and then FireButton; if
		// any step is missing, the call chain throws.
		m_FireButton = GameObject.FindGameObjectWithTag("InGameMenu").transform.FindChild("Hud").FindChild("FireButton").GetComponent<UIButton>();
		lightningPrefab = (Instantiate(m_ammo)as GameObject);
		lightningPrefab.transform.position = m_tracerStart.transform.position;
		WeaponManager weaponMgr = GameObject.Find("WeaponManager").GetComponent<WeaponManager>();
		// setWeapon chooses which of the weapon manager's pivots carries the bolt, so it must be a
		// valid index into m_weaponPivots.
		Transform parent = weaponMgr.m_weaponPivots[m_weaponIndex.setWeapon];
		lightningPrefab.transform.parent = parent;
		// The bolt starts hidden, so nothing shows until fire is first held.
		lightningPrefab.active = false;
		
		Globals.DEBUG_LOG("--------------");
		Globals.DEBUG_LOG("lightningPrefab : " + lightningPrefab.transform.position + " : "
			+ m_tracerStart.transform.position + " : " + m_weaponIndex.setWeapon
		);
	}
	
	// Update is called once per frame
	public override void Update()
	{
		fireLightningBolt();

		firingLogic();
	}
	
	public override void fireLightningBolt()
	{
		// Fire counts as held when the desktop mouse button is down, or when the HUD fire button
		// is active on any platform; on iPhone and Android only the button counts.
		if((   Application.platform != RuntimePlatform.IPhonePlayer
		    && Application.platform != RuntimePlatform.Android
		    && Input.GetMouseButton(0)) || m_FireButton.controlState == UIButton.CONTROL_STATE.ACTIVE)
		{
			lightningPrefab.active = true;
			float rayLength = range;
			float weaponInaccuracy = m_crossHair.m_crosshairDisplacement;
			int speedInaccuracy = EnemyGlobal.gWeaponManager.m_playerSpeed;
			float maximumInaccuracy = 0.0f;
			if (currentMode == eFireMode.spray)
			{
				maximumInaccuracy = weaponInaccuracy + speedInaccuracy + triggerTime + inaccuracyPerSpray;
			}
			else
			{
				// Less things taken into account for other fire types
				maximumInaccuracy = weaponInaccuracy + speedInaccuracy + triggerTime;
			}
			Vector3 rayOrigin = weaponCamera.transform.position;
			
			Vector3 weaponCameraDir = weaponCamera.transform.forward;
			
			RaycastHit hitShotgun	= new RaycastHit();

			Vector3 rayEnd = rayOrigin + weaponCameraDir * rayLength;
			Vector3 inaccuracyOffsets = Vector3.zero;
			
			// Calculate ray offsets to have that inaccuracy
			rayEnd.x += UnityEngine.Random.Range(-1.0f, 1.0f) * maximumInaccuracy;
			rayEnd.y += UnityEngine.Random.Range(-1.0f, 1.0f) * maximumInaccuracy;
			rayEnd.z += UnityEngine.Random.Range(-1.0f, 1.0f) * maximumInaccuracy;
			
			weaponCameraDir = rayEnd - rayOrigin;
			
			int layerMasks = (1 << 17) | (1 << 18);
			
			Vector3 endPoints = weaponCameraDir;
			// Perform raycast
			if( Physics.Raycast(rayOrigin, weaponCameraDir, out hitShotgun, rayLength) )
			{
				endPoints = hitShotgun.point;
			}
			
			Vector3 lightningBoltVector = endPoints - m_tracerStart.transform.position;

			// Base fireLightning is called on every frame that fire is held, not once per press.
			fireLightning();
		}
		else
		{
			lightningPrefab.active = false;
		}
	}

	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.ThunderboltFire , m_transform.position , true);
	}

}
