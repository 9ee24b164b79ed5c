/*
 * A plain data holder of public floats for level-up changes to health, magazine, timings and hip
 * or aim inaccuracy.
 */
using UnityEngine;

public class PlayerLevelUpData {
	public float m_LeveUpHealth;
	public float m_LeveUpMagazine;
	public float m_LeveUpReloadTime;
	public float m_LeveUpDrawTime;
	public float m_LeveUpCoverTime;
	public float m_LeveUpBaseInaccuracyHip;
	public float m_LeveUpBaseInaccuracyAim;
	public float m_LeveUpMaxInaccuracyHip;
	public float m_LeveUpMaxInaccuracyAim;
}
