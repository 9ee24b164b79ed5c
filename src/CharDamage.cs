using UnityEngine;

// A character's health and armour: the player's (with its medkits, booster and the armour bought in the
// store) and, through EnemyDamage, an enemy's. Hits go through the armour first: while it lasts it
// absorbs its share of each hit, the rest comes off the health. At zero health the character dies.
public class CharDamage : MonoBehaviour
{
	public int m_maxHealth = 100;
	public float m_boosterTime = 15.0f;
	// seconds of booster left
	public float m_healthBooster = 0.0f;
	public float m_regenPerSecond = 2.0f;
	
	protected float m_health;
	protected float m_armor;
	protected eArmorType m_armorType = eArmorType.ARMOR_NONE;
	protected float m_maxArmor;
	protected float m_damageAbsorb;
	protected float m_healthReduction;
	private bool m_dead = false;
	
	// the player wears the armour bought in the store
	public virtual void Awake()
	{
		if(gameObject.tag == "Player")
		{
			Armor armor = PlayerData.Instance.GetPlayerArmor();
			m_armorType = armor.m_ArmorIndex;
			m_armor = armor.m_TotalHealth;
			m_maxArmor = armor.m_MaxHealth;
			m_damageAbsorb = armor.m_DamageAbsorb;
			m_healthReduction = armor.m_HealthReduction;
		}
		m_health = GetMaxHealth();
	}
	
	protected float GetMaxHealth()
	{
		return m_maxHealth - m_healthReduction;
	}
	
	public int GET_MAX_HEALTH()
	{
		return (int)GetMaxHealth();
	}
	
	public void SetMaxHealth(int health)
	{
		m_maxHealth = health;
	}
	
	public int GetHealth()
	{
		return (int)m_health;
	}
	
	public void SetHealth(int health)
	{
		m_health = Mathf.Clamp(health, 0, GetMaxHealth());
		m_dead = m_health <= 0;
	}
	
	public void AddHealth(int health)
	{
		SetHealth((int)m_health + health);
	}
	
	public float GetArmor()
	{
		return m_armor;
	}
	
	public float GetMaxArmor()
	{
		return m_maxArmor;
	}
	
	public bool BoosterEnabled()
	{
		return m_healthBooster > 0.0f;
	}
	
	public void EnableBooster()
	{
		m_healthBooster = m_boosterTime;
	}
	
	public float GetBoosterTimeRatio()
	{
		return m_healthBooster / m_boosterTime;
	}
	
	void Update()
	{
		m_healthBooster = Mathf.Max(0.0f, m_healthBooster - Time.deltaTime);
		if(m_dead)
		{
			return;
		}
		if(m_armorType == eArmorType.ARMOR_REGEN_HP)
		{
			m_health = Mathf.Min(GetMaxHealth(), m_health + m_regenPerSecond * Time.deltaTime);
		}
		else if(m_armorType == eArmorType.ARMOR_REGEN_ARMOUR)
		{
			m_armor = Mathf.Min(m_maxArmor, m_armor + m_regenPerSecond * Time.deltaTime);
		}
	}
	
	public virtual void OnFall(float height)
	{
	}
	
	public virtual void OnHurt(int damageHealth, Vector3 attackedFrom, string bodyPart, eDamageType damageType, Vector3 hitPos)
	{
		if(m_dead)
		{
			return;
		}
		float toHealth = damageHealth;
		if(m_armor > 0.0f)
		{
			float absorbed = Mathf.Min(m_armor, damageHealth * m_damageAbsorb);
			m_armor -= absorbed;
			toHealth -= absorbed;
		}
		m_health -= toHealth;
		PlayerData player = PlayerData.Instance;
		player.m_FantasyData[player.GetFantasyNo()].m_MissionData[player.GetMissionNo()].IncrementDamageTakenByPlayerByValue(damageHealth);
		EnemyGlobal.gWeaponManager.OnHurt();
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint((eGameSound)(Random.Range(0, 4) + (int)eGameSound.Hurt), transform.position, false);
		if(m_health <= 0.0f)
		{
			OnDeath(damageType, bodyPart, hitPos - attackedFrom, hitPos);
		}
	}
	
	// the player's death ends the mission
	public virtual void OnDeath(eDamageType damageType, string bodyPart, Vector3 direction, Vector3 hitPos)
	{
		m_dead = true;
		m_health = 0.0f;
		PlayerData player = PlayerData.Instance;
		player.m_FantasyData[player.GetFantasyNo()].m_MissionData[player.GetMissionNo()].IncrementDeathCount();
		EnemyGlobal.gWeaponManager.OnDeath();
		GameObject.FindGameObjectWithTag("InGameMenu").GetComponent<InGameMenuController>().ShowMissionOver();
	}
	
	// what is left of the armour is what the player wears now
	public void DumpPlayerHealthArmorData()
	{
		PlayerData player = PlayerData.Instance;
		Armor armor = player.GetPlayerArmor();
		armor.m_TotalHealth = m_armor;
		player.SetPlayerArmor(armor);
		player.SaveItemData();
	}
}
