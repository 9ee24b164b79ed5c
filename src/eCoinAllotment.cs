using UnityEngine;

public enum eCoinAllotment
{
	HEAD_SHOT_BONUS 	= 0, // Follow this min to max order always.
	TORSO_SHOT_BONUS,
	LIMB_SHOT_BONUS,
	/// <summary>
	/// MAX_BONUS is the count, three; keep it last.
	/// </summary>
	MAX_BONUS
};
