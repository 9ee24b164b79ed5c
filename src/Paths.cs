/*
 * Holds an ordered list of path objects and returns the one after a given object, or null.
 */
using UnityEngine;
using System.Collections.Generic;

public class Paths : MonoBehaviour 
{
	public List<GameObject> m_paths;

	void Start()
	{
	}
	public GameObject FindNextTo(GameObject go)
	{
		for(int i=0;i<m_paths.Count;i++)
		{
			if(m_paths[i] == go)
			{
				if(((i+1) >= m_paths.Count))
				{
					return null;
				}
				return m_paths[i+1];
			}
		}
		return null;
	}
}
