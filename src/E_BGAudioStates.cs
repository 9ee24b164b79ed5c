/*
 * Background audio phases from fade-in to stopped; EBGS_COUNT equals four.
 */
using UnityEngine;

public enum E_BGAudioStates
{
	EBGS_FADEIN = 0,
	EBGS_PLAYING,
	EBGS_FADEOUT,
	EBGS_STOPPED,
	EBGS_COUNT
}
