/*
 * Applies incoming damage to an enemy, reducing health according to its armor type, then reports
 * the hit or death to its EnemyBase or, when that component is disabled (a drivable enemy), to its
 * CarEnemyAI1. OnHurt may clamp or skip damage for enemies that EnemyBase removes below a health
 * level, and calls OnDeath once health reaches zero. Reset is the only place that assigns the
 * cached EnemyBase, so it must run before GetEnemytype, OnDeath, or OnHurt on a non-drivable
 * enemy.
 */
using UnityEngine;
public class EnemyDamage:CharDamage
{
    EnemyBase m_enemybase;
    private bool m_alive = true;

    /// <summary>
    /// Falling does nothing to enemies, since the override has an empty body.
    /// </summary>
    public override void OnFall (float height)
    {

    }
    
    public eEnemyType GetEnemytype()
    {
        return m_enemybase.GetEnemyType();
    }
    
    public override void Awake ()
    {
        base.Awake();
    }
    
    public void Reset()
    { 
        m_alive = true;
        // Starting health is max health scaled by the global enemy multiplier, and armor is zero
        // here, so armored types take full damage unless armor is set afterwards.
        m_health = GetMaxHealth() *EnemyGlobal.gEnemyHealthMultiplier;
        m_armor = 0f;
        m_enemybase = 	transform.gameObject.GetComponent<EnemyBase>();
    }
    
    public override void OnHurt(int damageHealth, Vector3 attackedFrom,string bodyPart,eDamageType damageType,Vector3 hitPos)
    {
        bool isDrivableEnemy = false;
        EnemyBase enemyBase = transform.gameObject.GetComponent<EnemyBase>();
        // An enemy whose EnemyBase component is disabled counts as drivable and is handled through
        // CarEnemyAI1.
        isDrivableEnemy = !enemyBase.enabled;
        //special case for drivable enemies
        if( !isDrivableEnemy &&  m_enemybase.WillBeRemovedBelowHealth())
        {
            // Damage is cut so that health lands one below the removal level: with health 50,
            // level 20 and damage 40, 50-40=10 is under 20, so damage becomes 50-20+1=31 and
            // health ends at 19 with no armor.
            if( ((int)m_health) - damageHealth < m_enemybase.GetRemoveBelowHealth())
            {
                damageHealth = ((int)m_health) - m_enemybase.GetRemoveBelowHealth() + 1;
            }
            // Once health is already at or under the level, the hit is only reported to EnemyBase.
            if(m_health <= m_enemybase.GetRemoveBelowHealth())
            {
                m_enemybase.OnHurt(damageType,transform.position - attackedFrom, damageHealth);
                return; //dont account the damage since its removable below a health level
            }
        }

        // Calculate state changes for armor and health here based on the type of damage
        switch (m_armorType)
        {
            case eArmorType.ARMOR_NONE:
            default:
                m_health -= damageHealth;
                break;
            // While armor lasts, armored types take a truncated share of the damage from health
            // (light 75%, medium 50%, heavy 25%), and half the damage always comes off armor; for
            // example, 10 damage on medium armor takes 5 health and 5 armor.
            case eArmorType.ARMOR_LIGHT:
                if (m_armor > 0)
                {
                    m_health -= (int)(damageHealth * 0.75f);
                }
                else
                {
                    m_health -= damageHealth;
                }
                m_armor -= (int)(damageHealth * 0.5f);
                break;
            case eArmorType.ARMOR_MEDIUM:
                if (m_armor > 0)
                {
                    m_health -= (int)(damageHealth * 0.5f);
                }
                else
                {
                    m_health -= damageHealth;
                }
                m_armor -= (int)(damageHealth * 0.5f);
                break;
            case eArmorType.ARMOR_HEAVY:
                if (m_armor > 0)
                {
                    m_health -= (int)(damageHealth * 0.25f);
                }
                else
                {
                    m_health -= damageHealth;
                }
                m_armor -= (int)(damageHealth * 0.5f);
                break;
        }
        // The clamp keeps armor from going negative, so later hits do full health damage.
        if (m_armor <= 0)
        {
            m_armor = 0f;
        }
        
        // Do critical health / death stuff here, dead characters shouldn't shut themselves off in their OnHurt function
        if (m_health <= 0)
        {
            OnDeath(damageType, bodyPart, hitPos - attackedFrom,hitPos);
        }
        else
        {
			//hit sound
			int hitSounId = UnityEngine.Random.Range(0,3) + 14;
			// The sound id is one of 14, 15 or 16, because the int overload of Random.Range
			// excludes its upper bound.
			if(!isDrivableEnemy)
			{
	            EnemyGlobal.gGameSoundManager.PlaySoundAtPoint((eGameSound) hitSounId, m_enemybase.transform.position, false);
                m_enemybase.OnHurt(damageType,transform.position - attackedFrom, damageHealth);
			}
			else
			{
				CarEnemyAI1 carAI = transform.gameObject.GetComponent<CarEnemyAI1>();
	            EnemyGlobal.gGameSoundManager.PlaySoundAtPoint((eGameSound) hitSounId, carAI.transform.position, false);
				carAI.PlayHurtAnimation();
			}
        }
    }

    public override void OnDeath(eDamageType damageType, string bodyPart, Vector3 direction,Vector3 hitPos)
    {
        direction.Normalize();
        // m_alive lets effects and the death call run only once until Reset sets it back.
        if (m_alive)
        {
            m_alive = false;
            if( m_enemybase.enabled == true)
            {
                // The type name is read from the Enemy on the parent, so the parent must carry
                // one; Synth types leave oil and electricity, others blood, each placed only if
                // the VFX manager returns an object.
                var enemy = transform.parent.GetComponent<Enemy>();
                if(enemy.GetEnemyType().ToString().Contains ("Synth"))
                {
                    GameObject goodVfx = EnemyGlobal.gVfxManager.GetVfx(eVfxType.Vfx_OilOnFloor);
                    if( goodVfx)
                    {
                        CFX_AutoDestructShuriken dontuse =  goodVfx.GetComponent<CFX_AutoDestructShuriken>();
                        dontuse.SetType(6);//oil
                        goodVfx.transform.position = transform.position;
                    }
                    
                    goodVfx = EnemyGlobal.gVfxManager.GetVfx(eVfxType.Vfx_ElectricityOnFloor);
                    if( goodVfx)
                    {
                        CFX_AutoDestructShuriken dontuse =  goodVfx.GetComponent<CFX_AutoDestructShuriken>();
                        dontuse.SetType(7); //electricity
                        goodVfx.transform.position = transform.position;
                    }
                }
                else    
                {
                    GameObject goodVfx = EnemyGlobal.gVfxManager.GetVfx(eVfxType.Vfx_BloodOnFloor);
                    if( goodVfx)
                    {
                        CFX_AutoDestructShuriken dontuse =  goodVfx.GetComponent<CFX_AutoDestructShuriken>();
                        dontuse.SetType(5);//blood
                        goodVfx.transform.position = transform.position;
                    }
                }
            }
			//hit sound
			int hitSounId = UnityEngine.Random.Range(0,3) + 14;
			if(m_enemybase.enabled == true)
			{
	            EnemyGlobal.gGameSoundManager.PlaySoundAtPoint((eGameSound) hitSounId, m_enemybase.transform.position, false);
				m_enemybase.OnDeath(damageType, bodyPart, direction,hitPos);
			}
			else
			{
				// Drivable enemies skip floor effects and hand death to CarEnemyAI1.
				CarEnemyAI1 carAI = transform.gameObject.GetComponent<CarEnemyAI1>();
	            EnemyGlobal.gGameSoundManager.PlaySoundAtPoint((eGameSound) hitSounId, carAI.transform.position, false);
				carAI.DieBitch();
			}
        }
    }

}// EnemyDamage
