/*
 * On the first collision, spawns the explosion prefab (if one is assigned) at the projectile,
 * destroys the projectile, and sends doExplosionDamage with the first contact point to the weapon
 * currently selected in the shared weapon manager.
 */
using UnityEngine;

public class AmmoSmaw : Ammo {
	public GameObject m_ExplosionEmitter;
	
	bool m_isExploded;
		
	// Update is called once per frame
	void Update (){
		}

	public void doExplosion(){
		Globals.DEBUG_LOG("doExplosion!!!");
		if(m_ExplosionEmitter != null){
			GameObject explosion = (GameObject)Instantiate(m_ExplosionEmitter, 
										this.transform.position, 
										Quaternion.identity);
			}
		Destroy(this.gameObject);
		}
		
		
	public override void OnCollisionEnter(Collision collision){
		if(!m_isExploded){
			Globals.DEBUG_LOG("Collision Happened : "+collision.contacts[0].point);
			// Set first because Destroy only takes effect at frame end, so contacts arriving
			// before then are ignored.
			m_isExploded = true;
			doExplosion();
			WeaponManager weaponManager = EnemyGlobal.gWeaponManager;
			WeaponBase weaponBase = weaponManager.weaponsInUse[weaponManager.weaponToSelect].GetComponent<WeaponBase>();
			weaponBase.gameObject.SendMessage("doExplosionDamage",collision.contacts[0].point);
			}
		
		}
	}
