/*
 * Fade direction: FADE_IN is 0 and FADE_OUT is 1.
 */
using UnityEngine;

public enum eFadeType
{
	FADE_IN = 0,
	FADE_OUT
};
