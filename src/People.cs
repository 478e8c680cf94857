/*
 * SetWait sets waiting, and BurpReaction clears it and turns the person toward the player. A death
 * reaches Tasks only when this object is the one Tasks holds as motelMan.
 */
using UnityEngine;

public class People : MonoBehaviour {
	public float health = 100f;
	public bool isWait;
	private GameObject gameScripts;

	void Start () {
		gameScripts = GameObject.FindGameObjectWithTag ("Scripts");
	}

	public void SetWait() {
		isWait = true;
	}

	public void BurpReaction(GameObject player) {
		isWait = false;
		transform.LookAt (player.transform);
	}

	// Turns to the attacker and loses health; dies once, at 0.
	public void HitMe(float damage, bool isShot, bool isPunch, GameObject attacker) {
		if (health <= 0) {
			return;
		}
		transform.LookAt (attacker.transform);
		health -= damage;
		if (health <= 0) {
			// Clearing the tag takes the dead person out of searches for the People tag.
			gameObject.tag = "Untagged";
			if (gameObject == gameScripts.GetComponent<Tasks>().motelMan) {
				gameScripts.GetComponent<Tasks>().ManKilled();
			}
		}
	}
}
