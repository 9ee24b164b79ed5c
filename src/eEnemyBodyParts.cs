/*
 * Head, torso and limbs as body parts; EBP_COUNT equals three.
 */
using UnityEngine;

public enum eEnemyBodyParts
{
	EBP_HEAD = 0,
	EBP_TORSO,
	EBP_LIMBS,
	EBP_COUNT
};
