using UnityEngine;

public class TestPlayAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
			{
			// Rewinding first makes a click during playback restart the clip.
			animation.Rewind("BerettaFire");
			animation.Play("BerettaFire");
			}
	}
}
