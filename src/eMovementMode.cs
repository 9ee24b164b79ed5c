/*
 * Six movement modes from normal to crouch-up, numbered 0 to 5.
 */
using UnityEngine;

public enum eMovementMode
{
	MM_NORMAL 			= 0,
	MM_CROUCHED,
	MM_RUN,
	MM_SPEED_OVERRIDE,
	MM_CROUCH_DOWN,
	MM_CROUCH_UP,
};
