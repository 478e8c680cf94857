/*
 * Eating adds health to PlayerParams' health, which nothing caps at 100, and destroys the food.
 */
using UnityEngine;

public class Food : MonoBehaviour {
	public float health;
	private GameObject gameScripts;

	void Start () {
		gameScripts = GameObject.FindGameObjectWithTag ("Scripts");
	}

	public void Eat() {
		gameScripts.GetComponent<PlayerParams>().playerHealth += health;
		Destroy (gameObject);
	}
}
