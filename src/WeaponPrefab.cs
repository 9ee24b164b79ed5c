/*
 * References set in the Inspector to a weapon model's tracer ends, muzzle, shell and cartridge.
 */
using UnityEngine;
 
public class WeaponPrefab : MonoBehaviour {
	public Transform m_tracerStart;
	public Transform m_tracerEnd;
	public Transform m_model;
	public Transform m_weapon;
	public Transform m_muzzle;
	public GameObject m_shell;
	public GameObject m_cartridge;
}
