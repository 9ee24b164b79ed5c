/*
 * Item ownership states owned, equipped, buy and repair, numbered from 0.
 */
using UnityEngine;

public enum eItemsStatus
{
	OWNED = 0,
	EQUIPPED,
	BUY,
	REPAIR
}
