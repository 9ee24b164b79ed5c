/*
 * Hurt levels in order: none, hurt, fall and dead, numbered 0 to 3.
 */
using UnityEngine;

public enum eHurtMode
{
	none = 0,
	hurt,
	fall,
	dead
};
