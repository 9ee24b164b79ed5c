using UnityEngine;

// the store's weapon tabs, as children of the store's right-hand tab bar (store_cat_bt3, store_cat_bt2)
public enum eshopWeaponCatagory
{
	SHOP_CATEGORY_SECONDARY = 0,
	SHOP_CATEGORY_PRIMARY = 2
}
