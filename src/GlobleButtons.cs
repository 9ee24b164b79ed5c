/*
 * Name strings for the Next, Back and Start Mission buttons.
 */
using UnityEngine;

public static class GlobleButtons
{
	public const string Next_bt 			= "Next_bt";
    public const string Back_bt 			= "Back_bt";
	public const string StartMission_bt 	= "StartMission_bt";
	
}
