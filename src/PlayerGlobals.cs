/*
 * Holds shared movement speeds in static fields. Each follower value sits slightly above the
 * matching body value, and PlayerRigidMover reads the body values.
 */
using UnityEngine;

public class PlayerGlobals
{
	public static float gFollowerSpeedWalk = 5.1f;
	public static float gFollowerSpeedRun = 6.6f;
	public static float gFollowerSpeedCrouched = 1.6f;
	public static float gFollowerSpeedCover = 13.2f;	
	
	public static float gBodySpeedWalk = 5.0f;
	public static float gBodySpeedRun = 6.5f;    
	public static float gBodySpeedCrouched = 1.5f;  
	public static float gBodySpeedCover = 13.0f;
	
}
