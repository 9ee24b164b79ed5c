/// <summary>
/// Item states owned, equipped and buy, explicitly numbered from zero through two.
/// </summary>
public enum eStatus
{
	OWNED = 0,
	EQUIPPED,
	BUY
}
