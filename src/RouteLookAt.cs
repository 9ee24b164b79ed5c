/*
 * Holds editor-set look-at options, including an X range of -60 to 60, and removes its marker mesh
 * at start.
 */
using UnityEngine;

public class RouteLookAt : MonoBehaviour
{	
	public bool m_show;
	
	public bool m_forceYAxis;
	
	public float m_lookAtMinX = -60.0f;
	public float m_lookAtMaxX =  60.0f;
	
	public float m_lerpOverride;
	
	public bool m_dontChangeLookAt;
	
	private void Start()
	{
		Destroy(GetComponent<MeshFilter>());
		Destroy(GetComponent<MeshRenderer>());
	}
}
