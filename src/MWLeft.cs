using UnityEngine;

// Left and Right play the previous or next of the tracks, wrapping round.
public class MWLeft : MonoBehaviour {
	public AudioSource music;
	public AudioClip[] tracks;

	public void MWLeftState() {
		PlayTrack(-1);
	}

	protected void PlayTrack(int step) {
		int i = System.Array.IndexOf(tracks, music.clip);
		music.clip = tracks[(i + step + tracks.Length) % tracks.Length];
		music.Play();
	}
}
