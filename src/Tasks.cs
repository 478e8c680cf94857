/*
 * Tracks quest progress for several levels and runs the scripted events tied to it, chosen by the
 * loaded level's name. MissionComplete marks each of four missions once, shows its line object and
 * triggers effects for that level, while Tab holds the task panel open. In the motel, Sleep, the
 * Sleeping coroutine and Knocked form a cycle that counts knock rounds and shares the count with
 * MotelDoor. On round three, that cycle releases the police and the completion trigger. Audio and
 * screen fades, day and night lighting, a taxi purchase and a gift hand-over complete it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using System.Collections;
using System.Collections.Generic;
using System;

using Random = UnityEngine.Random;

public class Tasks : MonoBehaviour 
{
	private GameObject player;
	private GameObject mainCamera;
	
	public GameObject tasksPanel;
	
	public GameObject task1line;
	public GameObject task2line;
	public GameObject task3line;
	public GameObject task4line;
	
	/// <summary>
	/// Price in playerMoney units; for example, a balance of 150 pays and leaves 30, while 100 buys
	/// nothing.
	/// </summary>
	private int taxiCost = 120;
	
	public GameObject myCar;
	public GameObject myFunnel;
	public GameObject doorTrigger;
	
	public GameObject motelBed;
	public GameObject motelDoor;
	public GameObject police;
	public GameObject sun;
	
	public GameObject manPrefab;
	public GameObject motelMan;
	
	public GameObject musicAudio;
	public GameObject musicFarAudio;
	
	public GameObject friend;
	
	public GameObject bombTrigger;
	
	public GameObject completeTrigger;
	
	public Transform manSpawn;
	
	public Text task1text;
	
	/// <summary>
	/// Knocked raises it and Sleeping reads it, so 0 means the first night, 1 to 2 mean repeat
	/// nights and 3 means the final round.
	/// </summary>
	private int knockRounds = 0;
	
	public AudioClip coins;
	
	/// <summary>
	/// Each flag guards one mission, so a repeated MissionComplete call for that mission has no
	/// further effect.
	/// </summary>
	private bool isMiss1pass = false;
	private bool isMiss2pass = false;
	private bool isMiss3pass = false;
	private bool isMiss4pass = false;
	
	private bool isGameCmpl = false;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		
		// Starting weapons depend on the level name and are added through the Weapons component on
		// this object.
		if(Application.loadedLevelName == "Town 7")
			GetComponent<Weapons>().AddWeapon(14);
		
		if(Application.loadedLevelName == "Motel")
			GetComponent<Weapons>().AddWeapon(2);
			
		if(Application.loadedLevelName == "SmallTown")
		{
		
		}
		
		// All task UI starts hidden; lines appear only as missions complete, and the panel only
		// while Tab is held.
		tasksPanel.active = false;
		task1line.active = false;
		task2line.active = false;
		task3line.active = false;
		task4line.active = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Application.loadedLevelName != "MainMenu")
		{		
			if(Input.GetKeyDown(KeyCode.Tab))
			{
				tasksPanel.active = true;
			}
			if(Input.GetKeyUp(KeyCode.Tab))
			{
				tasksPanel.active = false;
			}
		}		
		
		// Near the car in Town 7 before mission 2, the funnel shows only while weapon 15 is
		// current; mission 2 destroys the funnel, and the flag stops this code from using it
		// afterwards.
		if(Application.loadedLevelName == "Town 7" && Vector3.Distance(player.transform.position, myCar.transform.position) < 35 && !isMiss2pass)
		{
			if(GetComponent<Weapons>().CurrWeaponNum() == 15)
			{
				if(!myFunnel.active)
					myFunnel.active = true;
			}
			else
			{
				if(myFunnel.active)
					myFunnel.active = false;
			}
		}
		
		
	}
	
	public void MissionComplete(int missionNum)
	{
		if(missionNum == 1 && !isMiss1pass)
		{
			isMiss1pass = true;
			task1line.active = true;
		}		
		
		if(missionNum == 2 && !isMiss2pass)
		{
			isMiss2pass = true;
			task2line.active = true;
			
			if(Application.loadedLevelName == "Home")
			{
			}
			
			if(Application.loadedLevelName == "Town 7")
			{
				Destroy(myFunnel);
				
				doorTrigger.active = true;
				// Turning off kinematic mode hands the car over to physics.
				myCar.GetComponent<Rigidbody>().isKinematic = false;
			}
		}
		
		if(missionNum == 3 && !isMiss3pass)
		{
			isMiss3pass = true;
			task3line.active = true;
			
			if(Application.loadedLevelName == "Town 7")
			{
				GetComponent<PlayerParams>().GameCompleted();
			}
		}
		
		if(missionNum == 4 && !isMiss4pass)
		{
			isMiss4pass = true;
			task4line.active = true;
			
			if(Application.loadedLevelName == "Home")
			{
				GetComponent<PlayerParams>().GameCompleted();
				player.GetComponent<FirstPersonController>().enabled = false;
			}
		}
		
		// Checked on every call, so the Home door opens once missions 1 to 3 are done in any
		// order.
		if(Application.loadedLevelName == "Home" && isMiss1pass && isMiss2pass && isMiss3pass)
		{
			doorTrigger.active = true;
		}
	}


	
	
	public void Sleep()
	{
		// Untagging the bed blocks another sleep until Knocked or ManKilled restores the tag.
		motelBed.tag = "Untagged";
		StartCoroutine(Sleeping());
	}
	
	IEnumerator Sleeping()
	{
		player.GetComponent<FirstPersonController>().enabled = false;
		StartCoroutine(FadeIn());
		
		yield return new WaitForSeconds(10);
		
		// Night is set only on the first sleep, and later rounds keep that lighting.
		if(knockRounds == 0)
		{
			ToNight();
		}
		
		
		GetComponent<Weapons>().AddWeapon(2);
		
		// Re-arms the door for the next knock before the player wakes.
		motelDoor.tag = "MotelDoor";
		motelDoor.GetComponent<MotelDoor>().isKnocked = false;
		
		if(knockRounds < 3)
			musicFarAudio.GetComponent<AudioSource>().Play();
			
		// After the third round, waking brings the police and the completion trigger instead of
		// the distant music.
		if(knockRounds == 3)
		{
			police.active = true;
			completeTrigger.active = true;
		}
		
		yield return new WaitForSeconds(5);
		
		StartCoroutine(FadeOut());
		player.GetComponent<FirstPersonController>().enabled = true;
	}
	
	IEnumerator FadeIn()
	{
		GetComponent<ScreenFade>().FadeIn();
		
		// Twenty steps of 0.05, a quarter second apart, take the listener volume from 1 to about 0
		// over 5 seconds.
		int i = 20;
		
		while(i > 0)
		{
			AudioListener.volume -= 0.05F;
			i--;
			yield return new WaitForSeconds(0.25F);
		}
		
		yield return new WaitForSeconds(3F);
	}
	
	IEnumerator FadeOut()
	{
		GetComponent<ScreenFade>().FadeOut();
		int i = 20;
		
		while(i > 0)
		{
			AudioListener.volume += 0.05F;
			i--;
			yield return new WaitForSeconds(0.25F);
		}
		
		// Snaps to exactly 1, removing float drift left by the twenty additions.
		AudioListener.volume = 1.0F;
		
		yield return new WaitForSeconds(3F);	
	}
	
	public void Knocked()
	{
		knockRounds++;
		motelDoor.GetComponent<MotelDoor>().round = knockRounds;
		
		// Rounds 1 and 2 allow sleeping again; round 3 brings out the motel man instead, and the
		// bed returns only through ManKilled.
		if(knockRounds < 3)
		{
			motelBed.tag = "MotelBed";
		}
		
		if(knockRounds == 3)
		{
			motelMan.active = true;
			motelMan.GetComponent<People>().SetWait();
		}
	}
	
	public void ManKilled()
	{
		motelBed.tag = "MotelBed";
	}
	
	public void ToNight()
	{
		sun.active = false;
		// Night uses one dark grey for all three ambient colors, plus black fog and no
		// reflections.
		RenderSettings.ambientSkyColor = new Color(0.05F, 0.05F, 0.05F, 1.0F);
		RenderSettings.ambientEquatorColor = new Color(0.05F, 0.05F, 0.05F, 1.0F);
		RenderSettings.ambientGroundColor = new Color(0.05F, 0.05F, 0.05F, 1.0F);
		RenderSettings.fogColor = Color.black;
		RenderSettings.reflectionIntensity = 0.0F;
	}
	
	public void ToDay()
	{
		sun.active = true;
		RenderSettings.ambientSkyColor = new Color(0.3895437F, 0.5726368F, 0.9632353F, 1.0F);
		RenderSettings.ambientEquatorColor = new Color(0.1362457F, 0.3247975F, 0.7720588F, 1.0F);
		RenderSettings.ambientGroundColor = new Color(0.2081531F, 0.2501119F, 0.4044118F, 1.0F);
		RenderSettings.reflectionIntensity = 1.0F;
	}
	
	public void GetTaxi()
	{
		if(GetComponent<PlayerParams>().playerMoney >= taxiCost)
		{
			GetComponent<PlayerParams>().playerMoney -= taxiCost;
			GetComponent<AudioSource>().PlayOneShot(coins, 1);
			
			GetComponent<PlayerParams>().GameCompleted();
			
		}
	}
	public void PresentToFriend()
	{
		task1text.text = "Game Completed";
		friend.tag = "Untagged";
		bombTrigger.active = true;
		
		// Takes the currently held weapon out of the inventory.
		GetComponent<Weapons>().RemoveWeapon(GetComponent<Weapons>().CurrWeaponNum());
	}
}
