using UnityEngine;

// the colours of the car enemies' tracers, by their weapon
public static class EnemyWeaponConfig
{
	public static Color gTracerColorDesertEagle = new Color(1.0f, 0.9f, 0.5f, 1.0f);
	public static Color gTracerColorFalcon = new Color(1.0f, 0.8f, 0.3f, 1.0f);
	public static Color gTracerColorKriss = new Color(1.0f, 1.0f, 0.6f, 1.0f);
	public static Color gTracerColorRhino = new Color(1.0f, 0.6f, 0.2f, 1.0f);
	public static Color gTracerColorViper = new Color(0.6f, 0.9f, 1.0f, 1.0f);
}
