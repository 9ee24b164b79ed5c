/*
 * Each frame eases this transform's local rotation back toward identity, at a rate scaled by
 * returnSpeed.
 */
using UnityEngine;

public class StabilizeKickback : MonoBehaviour {

    public float returnSpeed = 2.0f;
    
    void Update() 
    {

        transform.localRotation = Quaternion.Slerp( transform.localRotation, Quaternion.identity, Time.deltaTime * returnSpeed );

    }
}
