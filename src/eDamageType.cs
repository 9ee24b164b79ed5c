/*
 * Four damage kinds from bullet to explosion; DT_COUNT equals four.
 */
using UnityEngine;

public enum eDamageType
{
	DT_BULLET = 0,
	DT_SEMI,
	DT_SHOT_GUN,
	DT_EXPLOSION,
	DT_COUNT,
};
