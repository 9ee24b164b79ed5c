using UnityEngine;

// the animation layers of the player's weapon model, as indexes
public static class eAnimationLayers
{
	public const int AL_LOWER = 0;
	public const int AL_UPPER = 1;
	public const int AL_ADDITIVE = 2;
	public const int AL_TOTAL = 3;
}
