using UnityEngine;

// the store's item tabs, in the order of the store's right-hand radio buttons
public enum eshopItemCatagory
{
	SHOP_CATEGORY_KITS = 0,
	SHOP_CATEGORY_POWER,
	SHOP_CATEGORY_HEALTH
}
