/*
 * Internal list of two resume points and END; MAX_RESUMEPOINT equals three.
 */
using UnityEngine;

internal enum ResumePoint
{
	FIRST = 0,
	SECOND,
	END,
	MAX_RESUMEPOINT
}
