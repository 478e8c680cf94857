/*
 * Each removed screw counts down, and at zero or below the basin becomes physics-driven.
 */
using UnityEngine;

public class MetalWashbasin : MonoBehaviour {
	public int screws;

	public void RemoveScrew() {
		screws--;
		if (screws <= 0) {
			GetComponent<Rigidbody>().isKinematic = false;
		}
	}
}
