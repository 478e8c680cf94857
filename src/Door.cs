/*
 * Each call swings the door 90 degrees about Y, alternately open and back.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	private bool isOpen;

	public void DoorState() {
		isOpen = !isOpen;
		transform.Rotate (0, isOpen ? 90f : -90f, 0);
	}
}
