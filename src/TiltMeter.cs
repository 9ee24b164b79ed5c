/*
 * Turns device tilt or swipes into two view angles in radians, azimuth and inclination, which
 * other code reads through GetAzimuth and GetInclination. Update either derives them from the
 * accelerometer relative to a stored steady direction, or adds swipe motion from touches inside
 * TouchRegion. It then clamps both to limits given in degrees. Weapon recoil kicks the angles at
 * once, and DampRecoil walks most of the kick back over a fixed number of calls. DampRotation
 * decays the angles while no finger is in the region.
 */
using System;
using UnityEngine;

public class TiltMeter : MonoBehaviour
{
    private Vector3 axisStable = Vector3.zero;
    public TMControlScheme ControlScheme;
    private int iSteadyAccFrames = 100;
    public float SensitivityX = 1f;
    public float SensitivityY = 1f;
    public float sensitivityScale = 1f;
    public float zoomSensitivityScale;
    public float Rigidity = 10f;
    public float SwipeSpeedMax = 200f;
    public float TouchSensitivityX = 1f;
    public float TouchSensitivityY = 1f;
    public float TouchPrecision;
    public Rect TouchRegion = new Rect(0.2f, 0.2f, 0.6f, 0.6f);
    public bool bInclination = true;
    public bool bAzimuth = true;
    public float InclinationMin = -0.1f;
    public float InclinationMax = 0.2f;
    public float AzimuthMin;
    public float AzimuthMax;
    public bool bWASDOverRide = false;
    public float WASDSensitivity = 1f;
    Vector3 axis = Vector3.zero;
    Quaternion quat = Quaternion.identity;

    void Start()
    {
        // This is the reference direction until SetSteadyAcceleration stores a measured one, and
        // tilt angles are taken relative to it.
        this.steadyAcc.x = this.steadyAcc.z = -Mathf.Sqrt(2f);
        this.steadyAcc.y = 0f;
        this.Precompute();
    }

    /// <summary>
    /// Call this again after changing SensitivityX or SensitivityY, because tilt angles use these
    /// cached radian factors.
    /// </summary>
    internal void Precompute()
    {
        sensitivityFactorX = SensitivityX * Mathf.Deg2Rad;
        sensitivityFactorY = SensitivityY * Mathf.Deg2Rad;
    }

    void Update()
    {
        if (ControlScheme == TMControlScheme.TILT)
        {
            this.ComputeTiltParameters();
        }
        else
        {
            Vector2 swipeDelta = Vector2.zero;
            this.touchCountInsideSwipeRegion = 0;
            int touchCount = Input.touches.Length;
            for (int i = 0; i < touchCount; i++)
            {
                if (Input.touches[i].phase != TouchPhase.Ended)
                {
                    Vector2 position = Input.touches[i].position;
                    position.x /= Screen.width;
                    position.y /= Screen.height;
                    // Positions are screen fractions, so with the default region only touches
                    // between 0.2 and 0.8 on each axis count. Only the last qualifying touch
                    // supplies swipeDelta.
                    if (position.x >= TouchRegion.x && (position.x - TouchRegion.x) <= TouchRegion.width && position.y >= TouchRegion.y && (position.y - TouchRegion.y) <= TouchRegion.height)
                    {
                        Vector2 deltaPosition = Input.touches[i].deltaPosition;
                        deltaPosition.x /= Screen.width;
                        deltaPosition.y /= Screen.height;
                        float sqrMagnitude = deltaPosition.sqrMagnitude / (Time.deltaTime * Time.deltaTime);
                        // Speed is in screen fractions per second, and a faster swipe is scaled
                        // down to exactly SwipeSpeedMax.
                        if (sqrMagnitude > (SwipeSpeedMax * SwipeSpeedMax))
                        {
                            Utility.Log("SwipeSpeedMax exceeded !\n" + Mathf.Sqrt(sqrMagnitude));
                            deltaPosition *= SwipeSpeedMax / Mathf.Sqrt(sqrMagnitude);
                        }
                        swipeDelta = deltaPosition;
                        this.touchCountInsideSwipeRegion++;
                    }
                }
            }
            // Raising the magnitude to TouchPrecision+1 and restoring the sign keeps the
            // direction. At 0 the response is linear; at 1 a delta of 0.1 gives 0.01.
            float sign = Mathf.Sign(swipeDelta.x);
            this.angAzimuth += (sign * Mathf.Pow(sign * swipeDelta.x, this.TouchPrecision + 1f)) * this.TouchSensitivityX * this.sensitivityScale;
            sign = Mathf.Sign(swipeDelta.y);
            this.angInclination += (sign * Mathf.Pow(sign * swipeDelta.y, this.TouchPrecision + 1f)) * this.TouchSensitivityY * this.sensitivityScale;
        }
        this.LimitTilt();
    }

    public void SetSteadyAcceleration()
    {
        GetAccelerationInSceneCoordinates(ref this.steadyAcc);
        this.steadyAcc.Normalize();
    }

    private void GetAccelerationInSceneCoordinates(ref Vector3 acc)
    {
        acc = Input.acceleration;
        // Adds each buffered event's reading, weighted by its duration, to the current reading,
        // then normalizes so only the direction remains.
        foreach (AccelerationEvent accEvent in Input.accelerationEvents)
        {
            acc += accEvent.acceleration * accEvent.deltaTime;
        }
        acc.Normalize();
    }

    private void ComputeTiltParameters()
    {
        this.GetAccelerationInSceneCoordinates(ref this.axis);
        // This is a low-pass filter: each frame nudges the stable direction toward the new reading
        // by Rigidity times sensitivityScale times frame time, then renormalizes it.
        this.axisStable += ((this.axis * this.Rigidity) * this.sensitivityScale) * Time.deltaTime;
        this.axisStable.Normalize();
        this.axis = this.axisStable;
        this.quat.SetFromToRotation(this.steadyAcc, this.axis);
        Vector3 eulerAngles = this.quat.eulerAngles;
        // Wraps the angles into -180..180 so small tilts stay small. For example, 350 becomes -10,
        // giving an azimuth of 10 degrees times SensitivityX, in radians.
        if (eulerAngles.x > 180f)
        {
            eulerAngles.x -= 360f;
        }
        if (eulerAngles.x < -180f)
        {
            eulerAngles.x += 360f;
        }
        if (eulerAngles.y > 180f)
        {
            eulerAngles.y -= 360f;
        }
        if (eulerAngles.y < -180f)
        {
            eulerAngles.y += 360f;
        }
        this.angAzimuth = -eulerAngles.x * sensitivityFactorX;
        this.angInclination = eulerAngles.y * sensitivityFactorY;
    }

    private void LimitTilt()
    {
        // The limits are in degrees and converted here. With AzimuthMin and AzimuthMax at their
        // default of 0, azimuth is held at 0.
        if (angInclination > (InclinationMax * Mathf.Deg2Rad))
        {
            this.angInclination = InclinationMax * Mathf.Deg2Rad;
        }
        if (angInclination < (InclinationMin * Mathf.Deg2Rad))
        {
            this.angInclination = InclinationMin * Mathf.Deg2Rad;
        }
        if (angAzimuth > (AzimuthMax * Mathf.Deg2Rad))
        {
            this.angAzimuth = AzimuthMax * Mathf.Deg2Rad;
        }
        if (angAzimuth < (AzimuthMin * Mathf.Deg2Rad))
        {
            this.angAzimuth = AzimuthMin * Mathf.Deg2Rad;
        }
    }

    public void DampRotation()
    {
        // Decays only when the last Update counted no touch inside the swipe region, shrinking
        // both angles by 10% per call.
        if (this.touchCountInsideSwipeRegion == 0)
        {
            this.angAzimuth *= 0.9f;
            this.angInclination *= 0.9f;
        }
    }

    Vector2 wpnRecoilAngleFactor;
    int wpnRecoilStepCnt = 0;
    int wpnRecoilInNoOfSteps = 15;
    public void DampRecoil()
    {
        // Each call undoes one step of the stored factor, opposite to the kick, until 15 steps
        // have run.
        if (wpnRecoilStepCnt < wpnRecoilInNoOfSteps)
        {
            angInclination += wpnRecoilAngleFactor.y;
            angAzimuth -= wpnRecoilAngleFactor.x;
            wpnRecoilStepCnt++;
        }
    }

    public float GetInclination()
    {
        return this.bInclination ? this.angInclination : 0f;
    }


    public float GetAzimuth()
    {
        return this.bAzimuth ? this.angAzimuth : 0f;
    }

    /// <summary>
    /// Clears the angles only, so a recoil in progress keeps stepping through DampRecoil.
    /// </summary>
    internal void Reset()
    {
        angInclination = angAzimuth = 0f;
    }

    public void UpdateInclination_AzimuthByGunRecoilFactor(Vector2 wpnRecoilAngle)
    {
        angInclination -= wpnRecoilAngle.y;
        angAzimuth += wpnRecoilAngle.x;
        // The kick is applied in full now, and 70% of it is queued to come back over 15 steps. A
        // vertical kick of 1.5 gives 0.07 per step, 1.05 in total.
        wpnRecoilAngleFactor.x = wpnRecoilAngle.x * 0.7f/wpnRecoilInNoOfSteps;
        wpnRecoilAngleFactor.y = wpnRecoilAngle.y * 0.7f/wpnRecoilInNoOfSteps;  //30%  reduced recoil motion for swiping's shake effect
        wpnRecoilStepCnt = 0;
        Utility.Log("wpnRecoilAngle"+ wpnRecoilAngle +" wpnRecoilAngleFactor"+ wpnRecoilAngleFactor.x +" "+ wpnRecoilAngleFactor.y);
    }

    Vector3 steadyAcc;
    int touchCountInsideSwipeRegion;
    float sensitivityFactorX;
    float sensitivityFactorY;
    float angInclination;
    float angAzimuth;
}
