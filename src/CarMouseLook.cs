using UnityEngine;

// Aiming from the car in a car-chase level: a finger's drag or the mouse turns the view around the seat,
// scaled by the sensitivity setting, within its limits. It is off in levels on foot.
public class CarMouseLook : MonoBehaviour
{
	public float sensitivity = 90.0f;
	public float minimumX = -120.0f;
	public float maximumX = 120.0f;
	public float minimumY = -20.0f;
	public float maximumY = 30.0f;
	
	private float m_yaw = 0.0f;
	private float m_pitch = 0.0f;
	
	void Update()
	{
		float dx = Input.GetAxis("Mouse X");
		float dy = Input.GetAxis("Mouse Y");
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase != TouchPhase.Ended)
			{
				dx += touch.deltaPosition.x / Screen.width;
				dy += touch.deltaPosition.y / Screen.height;
			}
		}
		m_yaw = Mathf.Clamp(m_yaw + dx * sensitivity * Globals.gMouseSensitivity, minimumX, maximumX);
		m_pitch = Mathf.Clamp(m_pitch + dy * sensitivity * Globals.gMouseSensitivity, minimumY, maximumY);
		transform.localRotation = Quaternion.Euler(-m_pitch, m_yaw, 0.0f);
	}
}
