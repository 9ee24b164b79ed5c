using UnityEngine;

public class ApSalarDemo : MonoBehaviour {
	public ApSalarDemo()
	{
	}

	
	/// <summary>
	/// Each button returns true only in the GUI pass where it was clicked, sending one event.
	/// </summary>
	void OnGUI () {
		
		//Set an event
		if(GUILayout.Button("Send Event"))
		{
			Apsalar.ApsalarEvent("test_event");
		}

		//send an event with an argument
		if(GUILayout.Button("Send Event With Args"))
		{
			Apsalar.ApsalarEventWithArg("test_event", "test_arg","1");
		}
	}
}
