/*
 * Starts the assigned music source playing whatever clip it holds.
 */
using UnityEngine;

public class MWPlay : MonoBehaviour {
	public AudioSource music;

	public void MWPlayState() {
		music.Play();
	}
}
