/*
 * Animation layers and body-pose types, each list ending with a count member.
 */
using UnityEngine;

public enum eAnimLayer
{
	AL_UPPER = 0,
	AL_BOTTOM,
	AL_ADDITIVE,
	AL_COUNT,
};

public enum eAnimType
{
	AT_STANDING 		= 0,
	AT_CROUCHED,
	AT_SEMI_CROUCHED,
	AT_COUNT,
};
