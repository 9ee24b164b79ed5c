/*
 * Plain holder of an index plus current and previous objects.
 */
using UnityEngine;
public class Referer
{
	public int m_index;
	public GameObject m_current;
	public GameObject m_last;
}
