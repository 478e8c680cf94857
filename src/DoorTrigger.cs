/*
 * Moves the player to the position of this trigger's topmost parent and turns off the first-person
 * controller; Start must have run first.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class DoorTrigger : MonoBehaviour {
	private GameObject player;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
	}

	public void PlayerToCar() {
		player.transform.position = transform.root.position;
		player.GetComponent<FirstPersonController>().enabled = false;
	}
}
