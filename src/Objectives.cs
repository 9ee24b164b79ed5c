/*
 * One objective's data: an achieved flag held as an int, and a coin bonus.
 */
using UnityEngine;

public struct Objectives
{
	public int isAchieved;
	public int CoinBonus;
}
