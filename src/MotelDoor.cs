/*
 * Only the first knock counts: it sets isKnocked, clears the door's tag and calls Tasks.Knocked,
 * and later calls do nothing while isKnocked stays true.
 */
using UnityEngine;

public class MotelDoor : MonoBehaviour {
	public bool isKnocked;
	public int round;
	private GameObject gameScripts;

	void Start () {
		gameScripts = GameObject.FindGameObjectWithTag ("Scripts");
	}

	public void MotelDoorState() {
		if (!isKnocked) {
			isKnocked = true;
			gameObject.tag = "Untagged";
			gameScripts.GetComponent<Tasks>().Knocked();
		}
	}
}
