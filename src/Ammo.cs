using UnityEngine;

/// <summary>
/// Base projectile; subclasses override these empty virtual hooks.
/// </summary>
public class Ammo : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	public virtual void OnCollisionEnter(Collision collision){
	}
}
