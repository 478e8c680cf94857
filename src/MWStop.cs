using UnityEngine;

/// <summary>
/// Stops the assigned music source; its clip stays set for the next Play.
/// </summary>
public class MWStop : MonoBehaviour {
	public AudioSource music;

	public void MWStopState() {
		music.Stop();
	}
}
