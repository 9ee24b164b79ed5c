/// <summary>
/// Splits weapons into two categories: primary is zero, secondary is one.
/// </summary>
public enum eWeaponCategory
{
	PRIMARY,
	SECONDARY
}
