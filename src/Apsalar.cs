using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Events are forwarded only when running as the iOS player; on other platforms the calls do
/// nothing.
/// </summary>
public static class Apsalar
{
	/// These Native wrappers are for iOS where Unity supports native iOS
	/// based code using the __Internal keyword.
	[DllImport("__Internal")]
	private static extern void _apsalarEvent(string eventName);
	/// <summary>
	/// "__Internal" binds to native code linked into the iOS player itself. These externs must only
	/// be reached behind the platform check.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void _apsalarEventWithArg(string eventName, 
			string argName, string argValue);
		 
	/// Wrapper function for _apsalarEvent
	public static void ApsalarEvent(string eventName)
	{
		// To avoid issues on non iOS platforms, we explicitly check
		//if we are running on an iOS platform
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			_apsalarEvent(eventName);
	}
		 
	/// Wrapper function for _apsalarEventWithArg
	public static void ApsalarEventWithArg(string eventName, 
		string argName, string argValue)
	{
		// To avoid issues on non iOS platforms, we explicitly check
		// if we are running on an iOS platform
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			_apsalarEventWithArg(eventName, argName, argValue);
	}
	
}
