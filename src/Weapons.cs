/*
 * AddWeapon only makes the number current and keeps no inventory; RemoveWeapon empties the hands
 * only if that number is the one held.
 */
using UnityEngine;

// Only the current weapon's object is active; 0 is empty hands.
public class Weapons : MonoBehaviour {
	public GameObject[] weaponObjects;
	private int currWeapon;

	public void AddWeapon(int weaponNum) {
		SetCurrent(weaponNum);
	}

	public void RemoveWeapon(int weaponNum) {
		if (currWeapon == weaponNum) {
			SetCurrent(0);
		}
	}

	public int CurrWeaponNum() {
		return currWeapon;
	}

	void SetCurrent(int weaponNum) {
		currWeapon = weaponNum;
		for (int i = 0; i < weaponObjects.Length; i++) {
			// Null slots are skipped, and a number past the array's end leaves every object off.
			if (weaponObjects[i]) {
				weaponObjects[i].active = i == weaponNum;
			}
		}
	}
}
