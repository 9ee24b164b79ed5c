/*
 * Places an object m_Distance behind a target along the target's smoothed heading, at the target's
 * height and facing it, and keeps its audio playing at the global volume. Subclasses move along
 * this follow path by changing m_Distance.
 */
using UnityEngine;

public class ActualCarFollower : MonoBehaviour
{

    public GameObject m_TargetToFollow;
    public Vector3 m_targetHeading;
    public float m_Distance = 15.0f;
    public float rotationDamping = 5.0f;

    protected void Awake()
    {
    }

    // Update is called once per frame
    protected void Update()
    {
		audio.volume = 1.0f * Globals.gSoundVol;
		if(!audio.isPlaying)
			audio.Play();
    }

    protected void FixedUpdate()
    {

    }

    protected void LateUpdate()
    {
        float wantedRotationAngle = m_TargetToFollow.transform.eulerAngles.y;
        float wantedHeight = m_TargetToFollow.transform.position.y;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Eases the yaw toward the target's; with damping 5 and a 0.02 s frame, a tenth of the gap
        // closes each frame.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Height snaps to the target's with no easing.
        currentHeight = wantedHeight;

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = m_TargetToFollow.transform.position;
        // Steps back along the eased heading, so a positive distance puts the object behind the
        // target.
        transform.position -= currentRotation * Vector3.forward * m_Distance;

        Vector3 euler = new Vector3(transform.position.x, currentHeight, transform.position.z);

        transform.position = euler;

        transform.LookAt(m_TargetToFollow.transform.position);
    }
}
