using UnityEngine;

// Puts the pins back where they stood at the start, upright and still.
public class Bowling : MonoBehaviour {
	public GameObject[] pins;
	private Vector3[] pinPositions;

	void Start () {
		pinPositions = new Vector3[pins.Length];
		for (int i = 0; i < pins.Length; i++) {
			pinPositions[i] = pins[i].transform.position;
		}
	}

	public void PinsReset() {
		for (int i = 0; i < pins.Length; i++) {
			pins[i].transform.position = pinPositions[i];
			pins[i].transform.eulerAngles = Vector3.zero;
			pins[i].GetComponent<Rigidbody>().velocity = Vector3.zero;
			pins[i].GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
	}
}
