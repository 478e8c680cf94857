/*
 * Plays the next track, wrapping from the last to the first.
 */
using UnityEngine;

public class MWRight : MWLeft {
	public void MWRightState() {
		PlayTrack(1);
	}
}
