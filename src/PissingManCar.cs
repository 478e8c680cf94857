/*
 * When taken, it makes weapon weaponNum current via Weapons on the Scripts object, then destroys
 * this object.
 */
using UnityEngine;

public class PissingManCar : MonoBehaviour {
	public int weaponNum;
	private GameObject gameScripts;

	void Start () {
		gameScripts = GameObject.FindGameObjectWithTag ("Scripts");
	}

	public void PissingManCarState() {
		gameScripts.GetComponent<Weapons>().AddWeapon(weaponNum);
		Destroy (gameObject);
	}
}
