/*
 * Each call slides the drawer 0.3 units along its facing, alternately out and back.
 */
using UnityEngine;

public class Drawer : MonoBehaviour {
	private bool isOpen;

	public void DrawerState() {
		isOpen = !isOpen;
		transform.position = transform.position + transform.forward * (isOpen ? 0.3f : -0.3f);
	}
}
