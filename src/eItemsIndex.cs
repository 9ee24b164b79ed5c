/*
 * Eleven item slots numbered 0 to 10; MAX_ITEM_COUNT equals eleven.
 */
using UnityEngine;

public enum eItemsIndex
{
	ITEMS1 =0,
	ITEMS2,
	ITEMS3,
	ITEMS4,
	ITEMS5,
	ITEMS6,
	ITEMS7,
	ITEMS8,
	ITEMS9,
	ITEMS10,
	ITEMS11,
	
	MAX_ITEM_COUNT}

;
