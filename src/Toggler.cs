/*
 * Each frame, casts a 2-unit ray forward from this transform and sets isToggler when the hit
 * object can be interacted with, matched by tag or by component. OnGUI draws the toggler texture
 * at screen centre from that flag while the game is not paused. Pressing E casts the same ray
 * again and calls the handler for whatever was hit. Some handlers sit on the hit object; others
 * sit on the Scripts-tagged object found in Start, which must run before Update and OnGUI use it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Toggler : MonoBehaviour {
	private Ray camRay;
	public Texture2D toggler;
	public bool isToggler;
	private GameObject gameScripts;


	// Use this for initialization
	void Start () {
		gameScripts = GameObject.FindGameObjectWithTag ("Scripts");
	}
	
	// Update is called once per frame
	void Update () {
		// Ray from this transform straight ahead.
		camRay = new Ray (transform.position, transform.TransformDirection (Vector3.forward));

		RaycastHit hit;

		// The same 2-unit reach is used for highlighting and for the E action, so the crosshair
		// lights only on objects the player can reach.
		if (Physics.Raycast (camRay, out hit, 2f)) {
			// This list must stay in step with the handlers below: "ForTruck" lights the crosshair
			// here but has no handler on E.
			if (hit.collider.tag == "Door" || hit.collider.tag == "ForTruck" || hit.collider.tag == "DoorTrigger" || hit.collider.tag == "Money" || hit.collider.gameObject.GetComponent<TVSet>() || hit.collider.gameObject.GetComponent<GunForSell>() || hit.collider.tag == "Terminal" || hit.collider.tag == "People" || hit.collider.tag == "WaterTap" || hit.collider.tag == "FloppyDisk" || hit.collider.gameObject.GetComponent<Chicken>() || hit.collider.tag == "MWLeft" || hit.collider.tag == "MWRight" || hit.collider.tag == "MWPlay" || hit.collider.tag == "MWStop" || hit.collider.tag == "Drawer" || hit.collider.gameObject.GetComponent<Screw>() || hit.collider.tag == "MotelBed" || hit.collider.tag == "MotelDoor" || hit.collider.tag == "Taxi" || hit.collider.tag == "PissingMan" || hit.collider.gameObject.GetComponent<PissingManCar>() || hit.collider.gameObject.GetComponent<Food>() || hit.collider.tag == "Friend") {
				isToggler = true;
			} else {
				isToggler = false;
			}
		} else {
			isToggler = false;
		}

		// These are separate ifs rather than else-ifs, so an object that matches several tags or
		// components receives every matching call, in this order.
		if (Input.GetKeyDown (KeyCode.E)) {
			if (Physics.Raycast (camRay, out hit, 2f)) {
				// A tagged object must carry the matching script, because the GetComponent result
				// is called without a check.
				if (hit.collider.tag == "Door") {
					hit.collider.gameObject.GetComponent<Door>().DoorState();
				}
				if (hit.collider.tag == "DoorTrigger") {
					hit.collider.gameObject.GetComponent<DoorTrigger>().PlayerToCar();
					// A door trigger whose root object is tagged MyCar also reports mission 3 as
					// complete through Tasks.
					if(hit.collider.gameObject.transform.root.tag == "MyCar") {
						gameScripts.GetComponent<Tasks>().MissionComplete(3);
					}
				}
				if(hit.collider.tag == "Money") {
					hit.collider.gameObject.GetComponent<Money>().MoneyState();
				}
				// Component checks use Unity's implicit bool conversion: a missing component reads
				// as false, so these fire for any collider that has the script, whatever its tag.
				if(hit.collider.gameObject.GetComponent<TVSet>()) {
					hit.collider.gameObject.GetComponent<TVSet>().TVState();
				}
				if(hit.collider.gameObject.GetComponent<GunForSell>()) {
					hit.collider.gameObject.GetComponent<GunForSell>().SellGun();
				}
				if(hit.collider.tag == "Terminal") {
					hit.collider.gameObject.GetComponent<Bowling>().PinsReset();
				}
				if(hit.collider.tag == "People") {
					// Dialogues is on the Scripts object, so the person who was hit is passed in
					// as the target.
					gameScripts.GetComponent<Dialogues>().OpenDialogue(hit.collider.gameObject);
				}
				if(hit.collider.tag == "WaterTap") {
					hit.collider.gameObject.GetComponent<WaterTap>().WaterJetState();
				}
				if(hit.collider.tag == "FloppyDisk") {
					hit.collider.gameObject.GetComponent<FloppyDisk>().FloppyDiskState();
				}
				if(hit.collider.tag == "MWLeft") {
					hit.collider.gameObject.GetComponent<MWLeft>().MWLeftState();
				}
				if(hit.collider.tag == "MWRight") {
					hit.collider.gameObject.GetComponent<MWRight>().MWRightState();
				}
				if(hit.collider.tag == "MWPlay") {
					hit.collider.gameObject.GetComponent<MWPlay>().MWPlayState();
				}
				if(hit.collider.tag == "MWStop") {
					hit.collider.gameObject.GetComponent<MWStop>().MWStopState();
				}
				if(hit.collider.gameObject.GetComponent<Chicken>()) {
					hit.collider.gameObject.GetComponent<Chicken>().GetChicken();
				}
				if(hit.collider.tag == "Drawer") {
					hit.collider.gameObject.GetComponent<Drawer>().DrawerState();
				}
				if(hit.collider.gameObject.GetComponent<Screw>()) {
					hit.collider.gameObject.GetComponent<Screw>().ScrewState();
				}
				if(hit.collider.tag == "MotelBed") {
					// Bed, taxi and friend actions go to Tasks on the Scripts object, not to a
					// script on the hit object.
					gameScripts.GetComponent<Tasks>().Sleep();
				}
				if(hit.collider.tag == "MotelDoor") {
					hit.collider.gameObject.GetComponent<MotelDoor>().MotelDoorState();
				}
				if(hit.collider.tag == "Taxi") {
					gameScripts.GetComponent<Tasks>().GetTaxi();
				}
				if(hit.collider.tag == "PissingMan") {
					hit.collider.gameObject.GetComponent<PissingMan>().PissingManState();
				}
				if(hit.collider.gameObject.GetComponent<PissingManCar>()) {
					hit.collider.gameObject.GetComponent<PissingManCar>().PissingManCarState();
				}
				if(hit.collider.gameObject.GetComponent<Food>()) {
					hit.collider.gameObject.GetComponent<Food>().Eat();
				}
				if(hit.collider.tag == "Friend") {
					gameScripts.GetComponent<Tasks>().PresentToFriend();
				}
			}
		}
	}

	void OnGUI() {
		// Pause is also read from the Scripts object, which hides the crosshair during pause.
		if (!gameScripts.GetComponent<Pause>().isPause && isToggler) {
			// The rect is centred on screen; for example, a 1920x1080 screen and a 32x32 texture
			// give an origin of (944, 524).
			GUI.DrawTexture (new Rect(Screen.width/2 - toggler.width/2, Screen.height/2 - toggler.height/2, toggler.width, toggler.height), toggler);
		}
	}
}
