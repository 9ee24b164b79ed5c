/*
 * Two control schemes; TILT is another name for Accelerometer, value 0.
 */
using UnityEngine;

public enum TMControlScheme
{
    Accelerometer = 0,
    Touch,
    TILT = Accelerometer    
};
