/*
 * Pack states owned, equipped and buy; unlike items, packs have no repair state.
 */
using UnityEngine;

public enum ePacksStatus
{
	OWNED = 0,
	EQUIPPED,
	BUY
}
