/*
 * When picked up, it adds amount to PlayerParams' money and destroys the money object.
 */
using UnityEngine;

public class Money : MonoBehaviour {
	public int amount;
	private GameObject gameScripts;

	void Start () {
		gameScripts = GameObject.FindGameObjectWithTag ("Scripts");
	}

	public void MoneyState() {
		gameScripts.GetComponent<PlayerParams>().playerMoney += amount;
		Destroy (gameObject);
	}
}
