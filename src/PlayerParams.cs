/*
 * Keeps money and health. Damage at 0 or below turns off the first-person controller, so 100
 * damage from 100 health leaves exactly 0. GameCompleted shows the complete panel.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class PlayerParams : MonoBehaviour {
	public int playerMoney;
	public float playerHealth = 100f;
	public GameObject completePanel;
	private GameObject player;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
	}

	public void GameCompleted() {
		completePanel.active = true;
	}

	public void Damage(float damage, Vector3 direction) {
		playerHealth -= damage;
		if (playerHealth <= 0) {
			player.GetComponent<FirstPersonController>().enabled = false;
		}
	}
}
