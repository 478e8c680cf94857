/*
 * When taken, it makes weapon weaponNum current through Weapons on the Scripts object found at
 * Start, then destroys itself.
 */
using UnityEngine;

public class FloppyDisk : MonoBehaviour {
	public int weaponNum;
	private GameObject gameScripts;

	void Start () {
		gameScripts = GameObject.FindGameObjectWithTag ("Scripts");
	}

	public void FloppyDiskState() {
		gameScripts.GetComponent<Weapons>().AddWeapon(weaponNum);
		Destroy (gameObject);
	}
}
