/*
 * Same eight members and values as ABUI_State, declared as a separate type.
 */
using UnityEngine;

public enum ABUI_State_GE
{
	none = 0,
	downloading,
	completed,
	error,
	confirm,
	cancel,
	retry,
	startDownload,
}
