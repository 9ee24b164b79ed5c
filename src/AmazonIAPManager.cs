/*
 * Declares a Unity component with no fields, methods or callbacks of its own.
 */
using UnityEngine;

public class AmazonIAPManager : MonoBehaviour {
}
