using UnityEngine;

// The DVD offer: sends a redeem code to the code server and hands its answer ("1" or "2": accepted) to
// the menu, which unlocks the weapon the offer gives.
public class DVDLaunch : MonoBehaviour
{
	public eWeapons m_Weapon = eWeapons.GATLING_GOLD;
	private string m_Answer = string.Empty;
	
	public void Reset()
	{
		m_Answer = string.Empty;
	}
	
	public void SendCode(string code)
	{
		m_Answer = DVDCodeServer.Redeem(code);
		Globals.DEBUG_LOG("DVDLaunch : code server answered " + m_Answer);
		GameObject.Find("menu").GetComponent<MenuController>().ResponceOnUI((int)m_Weapon, m_Answer);
	}
}
