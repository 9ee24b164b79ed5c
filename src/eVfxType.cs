/// <summary>
/// Eleven visual effect kinds; VFX_TYPE_COUNT trails them with value eleven, their count.
/// </summary>
public enum eVfxType
{
	Vfx_BloodPuff,
	Vfx_SparkRobot,
	Vfx_Wallhit,
	Vfx_PickUpBullet,
	Vfx_PickUpCoin,
	Vfx_BloodOnFloor,
	Vfx_OilOnFloor,
	Vfx_ElectricityOnFloor,
	Vfx_WeaponSmokeOneShot,
	Vfx_WeaponSmokeHeavy,
	Vfx_Shell,
	VFX_TYPE_COUNT
}
