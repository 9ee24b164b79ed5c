using UnityEngine;

/// <summary>
/// Value type: assigning or passing an Armor copies every field, so a change made to the copy never
/// reaches the original.
/// </summary>
public struct Armor {
    public eArmorType m_ArmorIndex;

    public float m_TotalHealth;     // Total health of armor. health reductionproportioanally reduces.
    public float m_DamageAbsorb;      // Consumes tottal health. Damages inflicted on charcter is reduced.
    public float m_HealthReduction;   // Max health of character is reduced.

    public string m_Name;

    public float m_MaxHealth;


    /// <summary>
    /// Overwrites all six fields from armor, so nothing of the previous value remains.
    /// </summary>
    public void Copy( Armor armor )
    {
        m_ArmorIndex = armor.m_ArmorIndex;
        m_TotalHealth = armor.m_TotalHealth;
        m_DamageAbsorb = armor.m_DamageAbsorb;
        m_HealthReduction = armor.m_HealthReduction;
        m_MaxHealth = armor.m_MaxHealth;
        m_Name = armor.m_Name;

        Globals.DEBUG_LOG( "m_ArmorIndex   " + m_ArmorIndex);
        Globals.DEBUG_LOG("m_TotalHealth   " + m_TotalHealth);
        Globals.DEBUG_LOG("m_DamageAbsorb   " + m_DamageAbsorb);
        Globals.DEBUG_LOG("m_HealthReduction   " + m_HealthReduction);

        Globals.DEBUG_LOG("m_Name   " + m_Name);
    }
      }
