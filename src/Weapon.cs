using System;
using UnityEngine;

// The weapons of the store, indexed by eWeapons: the catalogue of ConfigData/weapons.st with the saved
// state of each weapon (status, ammunition carried, unlock) laid over it.
public class Weapon
{
	private static Weapon m_Instance = null;
	
	public WeaponData[] m_Weapons;
	
	public static Weapon Instance
	{
		get
		{
			if(m_Instance == null)
			{
				m_Instance = new Weapon();
			}
			return m_Instance;
		}
	}
	
	private Weapon()
	{
		LoadWeaponPrefData();
	}
	
	// Reads the catalogue and lays the saved state over it.
	public void LoadWeaponPrefData()
	{
		m_Weapons = new WeaponData[(int)eWeapons.MAX_WEAPONS];
		string[] arrConfigWeaponLines = (Utility.LoadResource("ConfigData/weapons.st", LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split(new char[] { '\n' });
		foreach(string line in arrConfigWeaponLines)
		{
			if(!line.StartsWith("#") && line.Trim() != string.Empty)
			{
				WeaponData weapon = new WeaponData(line.Trim().Split(new char[] { ',' }));
				m_Weapons[(int)weapon.GetWeaponIndex()] = weapon;
			}
		}
		for(int i = 0; i < m_Weapons.Length; i++)
		{
			WeaponData weapon = m_Weapons[i];
			if(PlayerPrefs.HasKey("WD_Status" + i))
			{
				weapon.SetWeaponStatus((eStatus)PlayerPrefs.GetInt("WD_Status" + i));
			}
			if(PlayerPrefs.HasKey("WD_Bullets" + i))
			{
				weapon.SetTotalBulletsAvailable(PlayerPrefs.GetInt("WD_Bullets" + i));
				weapon.SetMissionUnlockNo(PlayerPrefs.GetInt("WD_Unlock" + i));
			}
		}
	}
	
	public void SaveWeaponStatus()
	{
		for(int i = 0; i < m_Weapons.Length; i++)
		{
			PlayerPrefs.SetInt("WD_Status" + i, (int)m_Weapons[i].GetWeaponStatus());
		}
	}
	
	public void SaveWeaponPrefData()
	{
		SaveWeaponStatus();
		for(int i = 0; i < m_Weapons.Length; i++)
		{
			PlayerPrefs.SetInt("WD_Bullets" + i, m_Weapons[i].GetTotalBulletsAvailable());
			PlayerPrefs.SetInt("WD_Unlock" + i, m_Weapons[i].GetMissionUnlockNo());
		}
	}
}
