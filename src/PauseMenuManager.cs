using UnityEngine;

// The pause menu of the level: shown by the in-game menu it belongs to.
public class PauseMenuManager : MonoBehaviour
{
	public void ShowPauseMenu()
	{
		GameObject.FindGameObjectWithTag("InGameMenu").SendMessage("ShowPauseMenu");
	}
}
