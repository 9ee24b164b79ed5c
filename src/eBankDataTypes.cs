/*
 * Three bank currency kinds: gold bars, coins and CONV_GOLD.
 */
using UnityEngine;

public enum eBankDataTypes
{
	GOLD_BAR 		= 0,
	COINS,
	CONV_GOLD,
};
