/// <summary>
/// Lists nine sound cues, from button clicks to weapon and chair sounds.
/// </summary>
public enum eSound
{
	ButtonClick,
	PopUpDisplay,
	PositiveSound,
	NegativeSound,
	WeaponBought,
	WeaponEquiped,
	MedkitButtonClick,
	BoosterButtonClick,
	ChairSound
}
