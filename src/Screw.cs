/*
 * A one-shot screw: ScrewState, called from elsewhere, unscrews it only while weapon number 17 is
 * held, then plays a sound and notifies the washbasin's MetalWashbasin.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;

public class Screw : MonoBehaviour {

	private GameObject gameScripts;
	public GameObject washbasin;
	
	public AudioClip screwSnd;
	
	private bool isScrewed = true;

	// Use this for initialization
	void Start () 
	{
		gameScripts = GameObject.FindGameObjectWithTag("Scripts");
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void ScrewState()
	{
		if(isScrewed && gameScripts.GetComponent<Weapons>().CurrWeaponNum() == 17)
		{
			// Cleared before notifying, so repeated calls do nothing.
			isScrewed = false;
			GetComponent<AudioSource>().PlayOneShot(screwSnd, 1);
			washbasin.GetComponent<MetalWashbasin>().RemoveScrew();
		}
	}
}
