/*
 * Two car-enemy states, fire and cooldown; ECS_COUNT equals two.
 */
using UnityEngine;

public enum eCarEnemyStates
{
	ECS_FIRE = 0,
	ECS_COOLDOWN,
	ECS_COUNT
}
