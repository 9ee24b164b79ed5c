/*
 * Eight states, none through startDownload, numbered 0 to 7 in declaration order.
 */
using UnityEngine;

public enum ABUI_State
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
