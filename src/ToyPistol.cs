/*
 * On a left click, when the game is not paused and no cooldown is running, plays a shot sound and
 * calls BurpReaction on each People-tagged object within 10 units of the player. A coroutine
 * clears the cooldown after 0.8 seconds.
 */
using UnityEngine;
using System.Collections;

public class ToyPistol : MonoBehaviour {
	public AudioClip toyShot;
	private GameObject player;
	private GameObject gameScripts;
	private bool isShotTimer;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		gameScripts = GameObject.FindGameObjectWithTag ("Scripts");
	}

	/// <summary>
	/// Resets the cooldown when the object is re-enabled, because deactivating it stops the
	/// coroutine, which would otherwise never clear the flag.
	/// </summary>
	void OnEnable() {
		isShotTimer = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Mouse0) && !gameScripts.GetComponent<Pause> ().isPause && !isShotTimer) {
			isShotTimer = true;
			GetComponent<AudioSource>().PlayOneShot(toyShot, 1f);
			StartCoroutine(ToyShotTimer());
			// People are found by tag every shot, and each of them must carry a People component.
			GameObject[] peoples = GameObject.FindGameObjectsWithTag("People");
			for(int i = 0; i < peoples.Length; i++) {
				if(Vector3.Distance(peoples[i].transform.position, player.transform.position) < 10f) {
					peoples[i].GetComponent<People>().BurpReaction(player);
				}
			}
		}
	}

	IEnumerator ToyShotTimer() {
		yield return new WaitForSeconds(0.8f);
		isShotTimer = false;
	}
}
