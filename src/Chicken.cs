/*
 * When picked up, it makes weapon weaponNum current through Weapons on the Scripts object, then
 * removes itself.
 */
using UnityEngine;

public class Chicken : MonoBehaviour {
	public int weaponNum;
	private GameObject gameScripts;

	void Start () {
		gameScripts = GameObject.FindGameObjectWithTag ("Scripts");
	}

	public void GetChicken() {
		gameScripts.GetComponent<Weapons>().AddWeapon(weaponNum);
		Destroy (gameObject);
	}
}
