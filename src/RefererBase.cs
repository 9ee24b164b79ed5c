/*
 * Plain holder: an index, current, last, look-at and cover objects, and a node.
 */
using UnityEngine;

public class RefererBase
{
	
	public int   m_index;
	public GameObject m_current;
	public GameObject m_last;
	public GameObject m_lookAt;
	public GameObject m_cover;
	public RouteNode m_node;
}
