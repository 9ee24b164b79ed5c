using UnityEngine;

/// <summary>
/// Holds the current eGameState; Start and Update do nothing.
/// </summary>
public class GameState : MonoBehaviour {

	public eGameState gameState ;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
