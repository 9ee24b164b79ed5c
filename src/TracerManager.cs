/*
 * Pools bullet tracers in a free and a used list per type, indexed by the eTracerType value.
 * SecondInit, sent by Startup, registers this manager in EnemyGlobal and preloads inactive copies
 * parented under it. GetTracer moves the first free one to the used list and resets it;
 * ReleaseTracer deactivates it and moves it back. The pools never grow: GetTracer returns null
 * when a type runs out.
 */
using UnityEngine;
using System.Collections.Generic;

public class TracerManager : MonoBehaviour {

	public 	List<GameObject>[]	m_tracerFree = new List<GameObject>[2];
	public 	List<GameObject>[] 	m_tracerUsed = new List<GameObject>[2];
	public 	List<GameObject>	m_tracersPrefabs;
	
	private	int					MAX_PRELOADED_TRACERS	= 10;
	
	
	private void SecondInit()
		{
	    EnemyGlobal.gTracerManager = GetComponent<TracerManager>();
		
		GameObject myGameObject = this.gameObject;
		
		// The lists exist only after this runs, so GetTracer and ReleaseTracer cannot be used
		// before SecondInit.
		for ( int i = 0; i < 2; i++ )
			{
			m_tracerFree[i] = new List<GameObject>();
			m_tracerUsed[i] = new List<GameObject>();
		}
	
	EnemyGlobal refEnemyGlobal = GameObject.Find (EnemyGlobal.gMyName).GetComponent<EnemyGlobal>();
	// Type 1 gets 15 preloaded tracers from prefab 1, and type 0 gets 10 from prefab 0.
	for ( int i = 0; i < MAX_PRELOADED_TRACERS+5; i++ )
		{
		//Instantiate a new tracer
			GameObject tracerObj = (GameObject)GameObject.Instantiate(m_tracersPrefabs[1]);
		
			tracerObj.SetActiveRecursively ( false );
			tracerObj.transform.parent = myGameObject.transform;
			m_tracerFree[1].Add( tracerObj );
		}
		for ( int i = 0; i < MAX_PRELOADED_TRACERS; i++ )
			{
			//Instantiate a new tracer
				GameObject tracerObj = (GameObject)GameObject.Instantiate(m_tracersPrefabs[0]);
			
				tracerObj.SetActiveRecursively ( false );
				tracerObj.transform.parent = myGameObject.transform;
				m_tracerFree[0].Add( tracerObj );
			}
		}
	
	
	
	
public GameObject GetTracer( eTracerType type , ref BulletTracer tracer)
	{
	if(m_tracerFree[(int)type].Count<=0 )
	  return null;
	
	GameObject tracerObj = m_tracerFree[(int)type][0]; 
	//Mark tracer as being used
	m_tracerUsed[(int)type].Add( tracerObj );
	m_tracerFree[(int)type].Remove( m_tracerFree[(int)type][0] );
	
	tracer = tracerObj.GetComponent<BulletTracer>();
	tracer.Reset((int)type);
	return tracerObj;
	}
	
	
	
	//Release a tracer
	public void ReleaseTracer( GameObject releaseMe )
	{
		//Turn off the emitter
		releaseMe.SetActiveRecursively(false);
		BulletTracer tracer = releaseMe.GetComponent<BulletTracer>();
	
		int indexOfArray = tracer.GetType ();
		
		m_tracerFree[indexOfArray].Add( releaseMe );m_tracerUsed[indexOfArray].Remove( releaseMe );
	}
}
