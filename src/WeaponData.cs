/*
 * Turns one comma-split row of ConfigData/weapons.st into typed fields, read in a fixed column
 * order, and exposes them through getters. Setters cover only what the store and save data change:
 * status, prices, unlock number, bullets carried and m_GunUsed. Weapon builds one object per row,
 * then overwrites status, bullets and unlock number from PlayerPrefs. Every other field keeps the
 * row's value for the life of the object.
 */
using System;
using System.Globalization;
using UnityEngine;

// One weapon of the store: its catalogue row (ConfigData/weapons.st) and its saved state.
public class WeaponData {
	private eWeapons m_WeaponIndex;
	private string m_WeaponName;
	private eWeaponCategory m_WeaponCategory;
	private int m_CostInGoldBar;
	private int m_CostInCoins;
	/// <summary>
	/// Read as is from the row and then from the saved WD_Unlock key; unlike PacksData,
	/// GetMissionUnlockNo does not compare it with Globals.gLevelsUnlocked.
	/// </summary>
	private int m_MissionUnlockNo;
	/// <summary>
	/// Starts from the row's status column; Weapon replaces it with the saved WD_Status value when
	/// that key exists.
	/// </summary>
	private eStatus m_WeaponStatus;
	private int m_BulletsPerMagazine;
	/// <summary>
	/// The row's maximum; m_TotalBulletsAvailable starts equal to it.
	/// </summary>
	private int m_MaxBulletsAvailiable;
	private int m_TotalBulletsAvailable;
	/// <summary>
	/// Not read from the row: it stays 0 until SetGunUsed is called, and Weapon neither saves nor
	/// loads it.
	/// </summary>
	private int m_GunUsed;
	private eFireMode m_FirstMode;
	private eFireMode m_SecondMode;
	private float m_Range;
	private float m_Force;
	private int m_HeadDamage;
	private int m_TorsoDamage;
	private int m_LimbDamage;
	private float m_FireRateFirstMode;
	private float m_FireRateSecondMode;
	private float m_DrawTime;
	private float m_ReloadTime;
	private float m_ReloadAnimSpeed;
	private int m_ShotsPerBurst;
	private float m_BurstTime;
	private int m_PelletsPerSpray;
	private float m_InaccuracyPerSpray;
	private float m_BaseInaccuracyHip;
	private float m_BaseInaccuracyAim;
	private float m_InaccuracyIncreaseOverTime;
	private float m_InaccuracyDecreaseOverTime;
	private float m_MaxInaccuracyHip;
	private float m_MaxInaccuracyAim;
	private float m_KickUpside;
	private float m_KickSideways;
	private int m_AimFOV;
	private float m_ZoomSpeed;

	// a row of ConfigData/weapons.st, in the order of its header line
	public WeaponData(string[] row) {
		// i walks the columns in order, so adding or removing a field here shifts every later
		// column; a row with fewer than 35 columns throws IndexOutOfRangeException, and extra
		// columns are ignored.
		int i = 0;
		// Enum.Parse accepts the member's name or its number and is case-sensitive; an unknown
		// name throws ArgumentException. Weapon stores each row at this index, so of two rows with
		// the same index the later one wins.
		m_WeaponIndex = (eWeapons)Enum.Parse(typeof(eWeapons), row[i++]);
		m_WeaponName = row[i++];
		m_WeaponCategory = (eWeaponCategory)Enum.Parse(typeof(eWeaponCategory), row[i++]);
		m_CostInGoldBar = Convert.ToInt32(row[i++]);
		m_CostInCoins = Convert.ToInt32(row[i++]);
		m_MissionUnlockNo = Convert.ToInt32(row[i++]);
		m_WeaponStatus = (eStatus)Enum.Parse(typeof(eStatus), row[i++]);
		m_BulletsPerMagazine = Convert.ToInt32(row[i++]);
		m_MaxBulletsAvailiable = Convert.ToInt32(row[i++]);
		// A freshly parsed weapon carries its full stock; Weapon swaps in the saved count when
		// WD_Bullets exists.
		m_TotalBulletsAvailable = m_MaxBulletsAvailiable;
		m_FirstMode = (eFireMode)Enum.Parse(typeof(eFireMode), row[i++]);
		m_SecondMode = (eFireMode)Enum.Parse(typeof(eFireMode), row[i++]);
		// Decimal columns use the invariant culture, so "0.5" reads the same on a device whose
		// locale writes decimals with a comma.
		m_Range = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_Force = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_HeadDamage = Convert.ToInt32(row[i++]);
		m_TorsoDamage = Convert.ToInt32(row[i++]);
		m_LimbDamage = Convert.ToInt32(row[i++]);
		m_FireRateFirstMode = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_FireRateSecondMode = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_DrawTime = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_ReloadTime = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_ReloadAnimSpeed = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_ShotsPerBurst = Convert.ToInt32(row[i++]);
		m_BurstTime = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_PelletsPerSpray = Convert.ToInt32(row[i++]);
		m_InaccuracyPerSpray = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_BaseInaccuracyHip = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_BaseInaccuracyAim = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_InaccuracyIncreaseOverTime = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_InaccuracyDecreaseOverTime = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_MaxInaccuracyHip = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_MaxInaccuracyAim = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_KickUpside = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		m_KickSideways = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
		// An int column: a decimal such as "45.5" here throws FormatException, as in every
		// Convert.ToInt32 column.
		m_AimFOV = Convert.ToInt32(row[i++]);
		m_ZoomSpeed = Convert.ToSingle(row[i++], CultureInfo.InvariantCulture);
	}

	public eWeapons GetWeaponIndex() {
		return m_WeaponIndex;
	}
	public string GetWeaponName() {
		return m_WeaponName;
	}
	public eWeaponCategory GetWeaponCategory() {
		return m_WeaponCategory;
	}
	/// <summary>
	/// Replaces the row's status; Weapon.SaveWeaponStatus stores it under "WD_Status" plus the
	/// array index, which is the eWeapons value.
	/// </summary>
	public void SetWeaponStatus(eStatus status) {
		m_WeaponStatus = status;
	}
	public eStatus GetWeaponStatus() {
		return m_WeaponStatus;
	}
	// -1 when the weapon is not sold for gold bars
	public void SetWeaponCostInGoldBar(int goldBar) {
		m_CostInGoldBar = goldBar;
	}
	public int GetWeaponCostInGoldBar() {
		return m_CostInGoldBar;
	}
	// -1 when the weapon is not sold for coins
	public void SetWeaponCostInCoins(int coins) {
		m_CostInCoins = coins;
	}
	public int GetWeaponCostInCoins() {
		return m_CostInCoins;
	}
	// -1 when it can be bought, else the number of unlocked missions it needs
	public void SetMissionUnlockNo(int no) {
		m_MissionUnlockNo = no;
	}
	public int GetMissionUnlockNo() {
		return m_MissionUnlockNo;
	}
	public int GetMaxBulletsAvailiable() {
		return m_MaxBulletsAvailiable;
	}
	/// <summary>
	/// No clamping: a value above GetMaxBulletsAvailiable or below zero is stored as given.
	/// </summary>
	public void SetTotalBulletsAvailable(int bullets) {
		m_TotalBulletsAvailable = bullets;
	}
	public int GetTotalBulletsAvailable() {
		return m_TotalBulletsAvailable;
	}
	public void SetGunUsed(int used) {
		m_GunUsed = used;
	}
	public int IsGunUsed() {
		return m_GunUsed;
	}
	public int GetBulletsPerMagazine() {
		return m_BulletsPerMagazine;
	}
	public eFireMode GetWeaponFirstMode() {
		return m_FirstMode;
	}
	public eFireMode GetWeaponSecondMode() {
		return m_SecondMode;
	}
	public float GetRange() {
		return m_Range;
	}
	public float GetForce() {
		return m_Force;
	}
	public int GetWeaponHeadDamage() {
		return m_HeadDamage;
	}
	public int GetWeaponTorsoDamage() {
		return m_TorsoDamage;
	}
	public int GetWeaponLimbDamage() {
		return m_LimbDamage;
	}
	public float GetFireRateFirstMode() {
		return m_FireRateFirstMode;
	}
	public float GetFireRateSecondMode() {
		return m_FireRateSecondMode;
	}
	public float GetDrawTime() {
		return m_DrawTime;
	}
	public float GetReloadTime() {
		return m_ReloadTime;
	}
	public float GetReloadAnimSpeed() {
		return m_ReloadAnimSpeed;
	}
	public int GetShotsPerBurst() {
		return m_ShotsPerBurst;
	}
	public float GetBurstTime() {
		return m_BurstTime;
	}
	public int GetPelletsPerSpray() {
		return m_PelletsPerSpray;
	}
	public float GetInaccuracyPerSpray() {
		return m_InaccuracyPerSpray;
	}
	public float GetBaseInaccuracyHip() {
		return m_BaseInaccuracyHip;
	}
	public float GetBaseInaccuracyAim() {
		return m_BaseInaccuracyAim;
	}
	public float GetInaccuracyIncreaseOverTime() {
		return m_InaccuracyIncreaseOverTime;
	}
	public float GetInaccuracyDecreaseOverTime() {
		return m_InaccuracyDecreaseOverTime;
	}
	public float GetMaxInaccuracyHip() {
		return m_MaxInaccuracyHip;
	}
	public float GetMaxInaccuracyAim() {
		return m_MaxInaccuracyAim;
	}
	public float GetKickUpside() {
		return m_KickUpside;
	}
	public float GetKickSideways() {
		return m_KickSideways;
	}
	public int GetAimFOV() {
		return m_AimFOV;
	}
	public float GetZoomSpeed() {
		return m_ZoomSpeed;
	}
}
