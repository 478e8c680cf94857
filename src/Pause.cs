/*
 * Escape flips the pause flag, setting timeScale to 0 while paused and back to 1 after.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public bool isPause;

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			isPause = !isPause;
			Time.timeScale = isPause ? 0f : 1f;
		}
	}
}
