/*
 * Pools particle effects per eVfxType, with one free and one used list for each type up to
 * VFX_TYPE_COUNT. SecondInit, sent by Startup, fills the free lists with inactive instances
 * parented under this object. GetVfx hands out the first free instance, zeroes its scale,
 * activates it and restarts its particles. ReleaseVfx deactivates an instance and returns it to
 * the free list of the index its CFX_AutoDestructShuriken reports. No instance is created after
 * SecondInit, so GetVfx returns null once a type's free list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class VfxManager : MonoBehaviour {

	public 	List<GameObject>[]	m_vfxFree = new List<GameObject>[(int)eVfxType.VFX_TYPE_COUNT];
	public 	List<GameObject>[] 	m_vfxUsed = new List<GameObject>[(int)eVfxType.VFX_TYPE_COUNT];
	public 	List<GameObject>	m_vfxPrefabs;
	
	
	/// <summary>
	/// Preload counts: prefab 2 gets MAX, prefabs 3 and 4 get MIN, and every other preloaded prefab
	/// gets AVERAGE.
	/// </summary>
	private	int		MAX_VFX_PREFABS		=	15;
	private	int		MIN_VFX_PREFABS		=	5;
	private	int		AVERAGE_VFX_PREFABS	=	10;
	
	void Start()
		{
		}
	
	private void SecondInit()
		{
		GameObject myGameObject = this.gameObject;
		
		// Every type gets both lists even if no prefab is preloaded for it, so a request for such
		// a type returns null instead of failing on a missing list.
		for ( int i = 0; i < (int)eVfxType.VFX_TYPE_COUNT; i++)
			{
			m_vfxFree[i] = new List<GameObject>();
			m_vfxUsed[i] = new List<GameObject>();
			}
	
		// Prefab slot i fills free list i for i from 0 to 10, so m_vfxPrefabs needs at least 11
		// entries; with the counts above, 105 instances are created in all.
		for ( int i = 0; i < AVERAGE_VFX_PREFABS; i++ )
			{
				//Instantiate a new vfx
				
				GameObject vfxObj = (GameObject)GameObject.Instantiate(m_vfxPrefabs[0]);

			vfxObj.SetActiveRecursively ( false );
			vfxObj.transform.parent = myGameObject.transform;
			m_vfxFree[0].Add( vfxObj );
			}
	
		for ( int i = 0; i < AVERAGE_VFX_PREFABS; i++ )
			{
			//Instantiate a new vfx
			GameObject vfxObj = (GameObject)GameObject.Instantiate(m_vfxPrefabs[1]);
			
			vfxObj.SetActiveRecursively ( false );
			vfxObj.transform.parent = myGameObject.transform;
			m_vfxFree[1].Add( vfxObj );
			}
	
		for ( int i = 0; i < MAX_VFX_PREFABS; i++ )
			{
			//Instantiate a new vfx
			GameObject vfxObj = (GameObject)GameObject.Instantiate(m_vfxPrefabs[2]);
			
			vfxObj.SetActiveRecursively ( false );
			vfxObj.transform.parent = myGameObject.transform;
			m_vfxFree[2].Add( vfxObj );
			}
	
		for ( int i = 0; i < MIN_VFX_PREFABS; i++ )
			{
			//Instantiate a new vfx
			GameObject vfxObj = (GameObject)GameObject.Instantiate(m_vfxPrefabs[3]);
			
			vfxObj.SetActiveRecursively ( false );
			vfxObj.transform.parent = myGameObject.transform;
			m_vfxFree[3].Add( vfxObj );
			}
	
		for ( int i = 0; i < MIN_VFX_PREFABS; i++ )
			{
			//Instantiate a new vfx
			GameObject vfxObj = (GameObject)GameObject.Instantiate(m_vfxPrefabs[4]);
			
			vfxObj.SetActiveRecursively ( false );
			vfxObj.transform.parent = myGameObject.transform;
			m_vfxFree[4].Add( vfxObj );
			}
	
		
		for ( int i = 0; i < AVERAGE_VFX_PREFABS; i++ )
			{
			//Instantiate a new vfx
			GameObject vfxObj = (GameObject)GameObject.Instantiate(m_vfxPrefabs[5]);
			
			vfxObj.SetActiveRecursively ( false );
			vfxObj.transform.parent = myGameObject.transform;
			m_vfxFree[5].Add( vfxObj );
			}
	
		for ( int i = 0; i < AVERAGE_VFX_PREFABS; i++ )
			{
			//Instantiate a new vfx
			GameObject vfxObj = (GameObject)GameObject.Instantiate(m_vfxPrefabs[6]);
			
			vfxObj.SetActiveRecursively ( false );
			vfxObj.transform.parent = myGameObject.transform;
			m_vfxFree[6].Add( vfxObj );
			}
	
		for ( int i = 0; i < AVERAGE_VFX_PREFABS; i++ )
			{
			//Instantiate a new vfx
			GameObject vfxObj = (GameObject)GameObject.Instantiate(m_vfxPrefabs[7]);
			
			vfxObj.SetActiveRecursively ( false );
			vfxObj.transform.parent = myGameObject.transform;
			m_vfxFree[7].Add( vfxObj );
			}
	
		
		for ( int i = 0; i < AVERAGE_VFX_PREFABS; i++ )
			{
			//Instantiate a new vfx
			GameObject vfxObj = (GameObject)GameObject.Instantiate(m_vfxPrefabs[8]);
			
			vfxObj.SetActiveRecursively ( false );
			vfxObj.transform.parent = myGameObject.transform;
			m_vfxFree[8].Add( vfxObj );
			}
	
		for ( int i = 0; i < AVERAGE_VFX_PREFABS; i++ )
			{
			//Instantiate a new vfx
			GameObject vfxObj = (GameObject)GameObject.Instantiate(m_vfxPrefabs[9]);
			
			vfxObj.SetActiveRecursively ( false );
			vfxObj.transform.parent = myGameObject.transform;
			m_vfxFree[9].Add( vfxObj );
			}
	
		for ( int i = 0; i < AVERAGE_VFX_PREFABS; i++ )
			{
			//Instantiate a new vfx
			GameObject vfxObj = (GameObject)GameObject.Instantiate(m_vfxPrefabs[10]);
			
			vfxObj.SetActiveRecursively ( false );
			vfxObj.transform.parent = myGameObject.transform;
			m_vfxFree[10].Add( vfxObj );
			}
	}
	
	
	public GameObject GetVfx( eVfxType type )
		{
		Vector3 gourad = new Vector3(0,0,0);
		
		if ( m_vfxFree[(int)type].Count <= 0 )
		  return null;
		// The front of the free list is handed out and released objects are appended at the back,
		// so the pool cycles through its instances in order.
		GameObject obj = m_vfxFree[(int)type][0]; 
		// Each checkout starts at zero local scale, whatever scale its previous use left it at.
		obj.transform.localScale = gourad;
		//Mark vfx as being used
		m_vfxUsed[(int)type].Add( obj );
		m_vfxFree[(int)type].Remove( m_vfxFree[(int)type][0] );
		
		obj.SetActiveRecursively(true);
		obj.GetComponent<ParticleSystem> ().Play();
		obj.GetComponent<CFX_AutoDestructShuriken>().Restart();
		return obj;
	
		}
	
	public void ReleaseVfx( GameObject releaseMe )
		{
		//Turn off the emitter
		releaseMe.SetActiveRecursively(false);
		CFX_AutoDestructShuriken vfx = releaseMe.GetComponent<CFX_AutoDestructShuriken>();
	
		// The list is chosen by the int the component's GetType returns, and it must match the
		// type the instance was taken as for the free and used lists to stay in step.
		int indexOfArray = vfx.GetType ();
		
		m_vfxFree[indexOfArray].Add( releaseMe );m_vfxUsed[indexOfArray].Remove( releaseMe );
		}
}
