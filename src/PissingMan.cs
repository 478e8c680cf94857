/*
 * Stops the stream by deactivating it and clears the man's tag.
 */
using UnityEngine;

public class PissingMan : MonoBehaviour {
	public GameObject stream;

	public void PissingManState() {
		stream.active = false;
		gameObject.tag = "Untagged";
	}
}
