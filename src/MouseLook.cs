using UnityEngine;

// Aiming the view: on "WeaponCameraRoot" it turns left and right (MouseX), on "FallAnim" up and down
// (MouseY). A finger's drag, the mouse, or the tilt of the device (a TiltMeter beside it, when its scheme
// is tilt) turn it, scaled by the sensitivity setting, within the limits the current route node gives.
public class MouseLook : MonoBehaviour
{
	public enum RotationAxes { MouseX = 1, MouseY = 2 }
	
	public RotationAxes axes = RotationAxes.MouseX;
	public float sensitivity = 90.0f;
	public float minimumY = -30.0f;
	public float maximumY = 30.0f;
	
	private float m_baseYaw = 0.0f;
	private float m_offset = 0.0f;
	
	// faces from the node towards the point it looks at
	public void OrientAccordingToNode(Vector3 nodePosition, Vector3 lookAtPosition)
	{
		Vector3 delta = lookAtPosition - nodePosition;
		m_baseYaw = Mathf.Atan2(delta.x, delta.z) * Mathf.Rad2Deg;
		m_offset = 0.0f;
		Apply();
	}
	
	// the next node: the view turns to what it looks at
	public void OrientX()
	{
		if(axes != RotationAxes.MouseX || EnemyGlobal.gPlayerFollower == null)
		{
			return;
		}
		float minX, maxX, slerp;
		bool forceY, dontChange;
		Vector3 lookAt = EnemyGlobal.gPlayerFollower.GetLookAt(out minX, out maxX, out forceY, out slerp, out dontChange);
		OrientAccordingToNode(EnemyGlobal.gPlayerFollower.transform.position, lookAt);
	}
	
	public void ResetLook()
	{
		m_offset = 0.0f;
		Apply();
	}
	
	void Update()
	{
		float delta = axes == RotationAxes.MouseX ? Input.GetAxis("Mouse X") : Input.GetAxis("Mouse Y");
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase != TouchPhase.Ended)
			{
				delta += axes == RotationAxes.MouseX ? touch.deltaPosition.x / Screen.width : touch.deltaPosition.y / Screen.height;
			}
		}
		m_offset += delta * sensitivity * Globals.gMouseSensitivity;
		TiltMeter tilt = GetComponent<TiltMeter>();
		if(tilt == null && transform.parent != null)
		{
			tilt = transform.parent.GetComponent<TiltMeter>();
		}
		float tiltAngle = 0.0f;
		if(tilt != null && tilt.ControlScheme == TMControlScheme.TILT)
		{
			tiltAngle = (axes == RotationAxes.MouseX ? tilt.GetAzimuth() : tilt.GetInclination()) * Mathf.Rad2Deg;
		}
		Apply(tiltAngle);
	}
	
	private void Apply(float tiltAngle = 0.0f)
	{
		float minX = -60.0f, maxX = 60.0f, slerp;
		bool forceY, dontChange;
		if(axes == RotationAxes.MouseX)
		{
			if(EnemyGlobal.gPlayerFollower != null)
			{
				EnemyGlobal.gPlayerFollower.GetLookAt(out minX, out maxX, out forceY, out slerp, out dontChange);
			}
			m_offset = Mathf.Clamp(m_offset, minX, maxX);
			transform.localRotation = Quaternion.Euler(0.0f, m_baseYaw + Mathf.Clamp(m_offset + tiltAngle, minX, maxX), 0.0f);
		}
		else
		{
			m_offset = Mathf.Clamp(m_offset, minimumY, maximumY);
			transform.localRotation = Quaternion.Euler(-Mathf.Clamp(m_offset + tiltAngle, minimumY, maximumY), 0.0f, 0.0f);
		}
	}
}
