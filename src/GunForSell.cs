/*
 * Sells a weapon: if the player's money is at least price, the price is paid, weapon weaponNum
 * becomes current and the gun is removed; otherwise nothing changes. For example, 60 buys a gun
 * priced 50 and leaves 10.
 */
using UnityEngine;

public class GunForSell : MonoBehaviour {
	public int price;
	public int weaponNum;
	private GameObject gameScripts;

	void Start () {
		gameScripts = GameObject.FindGameObjectWithTag ("Scripts");
	}

	public void SellGun() {
		if (gameScripts.GetComponent<PlayerParams>().playerMoney >= price) {
			gameScripts.GetComponent<PlayerParams>().playerMoney -= price;
			gameScripts.GetComponent<Weapons>().AddWeapon(weaponNum);
			Destroy (gameObject);
		}
	}
}
