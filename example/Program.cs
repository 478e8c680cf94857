// The host's part: loads a level, builds what its scene holds (blank placeholders for art and sound)
// and plays a short session. The tests build their scene with the same methods.
using static System.Console;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Builds a playable scene in the stub engine and drives it frame by frame, for Main and for the
/// tests alike. Make creates one object with a tag, world position, optional parent, sphere
/// collider and active flag, and Thing puts such an object on a ring around the camera. Scene
/// clears the level, builds the player, camera, pistol, a Scripts object carrying the game managers
/// and the task objects, then runs one frame. Press and Wait advance time in 0.25 second frames,
/// and Main walks through a TV, the task panel, a night in bed and a knock, printing what it sees.
/// </summary>
public static class Example {
	public static GameObject Make(string name, Vector3 at = new Vector3(), string tag = "Untagged", float radius = 0, Transform parent = null, bool active = true) {
		var g = new GameObject(name) { tag = tag, active = active };
		// The parent is set before the position so that at is a world position; the stub then
		// stores it as an offset from the parent.
		g.transform.parent = parent;
		g.transform.position = at;
		// Radius 0 gives no collider, so such objects cannot be hit by raycasts or sphere casts.
		if(radius > 0) {
			g.AddComponent<SphereCollider>().radius = radius;
		}
		return g;
	}

	// A thing 1.5 units from the camera, in one of twelve directions 30 degrees apart.
	public static GameObject Thing(string name, int slot, string tag = "Untagged") {
		// Slot 0 lies along +z, slot 3 along +x and slot 6 along -z; with the camera at (0, 1.6,
		// 0), slot 6 gives (0, 1.6, -1.5). It needs a scene with an active MainCamera.
		return Make(name, Camera().position + new Vector3(MathF.Sin(slot * MathF.PI / 6), 0, MathF.Cos(slot * MathF.PI / 6)) * 1.5f, tag, 0.3f);
	}

	public static Transform Camera() => GameObject.FindGameObjectWithTag("MainCamera").transform;
	public static void Look(GameObject thing) => Camera().LookAt(thing.transform);

	/// <summary>
	/// The key is seen only in the frame run here, because each frame clears the key set at its
	/// end.
	/// </summary>
	public static void Press(KeyCode key) {
		Input.Press(key);
		Engine.Frame(0.25f);
	}

	/// <summary>
	/// The count of frames is seconds / 0.25, rounded up: Wait() runs one frame, Wait(1) four and
	/// Wait(10) forty, while zero or less runs none.
	/// </summary>
	public static void Wait(float seconds = 0.25f) {
		for(float t = 0; t < seconds; t += 0.25f) {
			Engine.Frame(0.25f);
		}
	}

	// Loads the level, builds its scene and runs the first frame.
	public static Tasks Scene(string level) {
		Application.LoadLevel(level);
		// Both are statics that an earlier Scene call or test may have left changed, for example
		// timeScale 0 after a pause.
		Time.timeScale = AudioListener.volume = 1;
		var player = Make("Player", Vector3.zero, "Player", 0.5f);
		player.AddComponent<FirstPersonController>();
		var cam = Make("MainCamera", new Vector3(0, 1.6f, 0), "MainCamera", 0, player.transform);
		cam.AddComponent<Toggler>().toggler = new Texture2D(1, 1);
		// The pistol starts hidden; Weapons activates it as slot 2 of weaponObjects, and
		// SetCurrent skips that array's null slots 0 and 1.
		var pistol = Make("ToyPistol", cam.transform.position, "Untagged", 0, cam.transform, false);
		pistol.AddComponent<AudioSource>();
		pistol.AddComponent<ToyPistol>().toyShot = new AudioClip();

		var scripts = Make("Scripts", tag: "Scripts");
		var tasks = scripts.AddComponent<Tasks>();
		scripts.AddComponent<Weapons>().weaponObjects = new[] { null, null, pistol };
		scripts.AddComponent<PlayerParams>().completePanel = Make("CompletePanel", active: false);
		scripts.AddComponent<Pause>();
		scripts.AddComponent<ScreenFade>().fadeTexture = new Texture2D(1, 1);
		var dialogues = scripts.AddComponent<Dialogues>();
		dialogues.dialoguePanel = Make("DialoguePanel", active: false);
		dialogues.personName = dialogues.dialoguePanel.AddComponent<Text>();
		scripts.AddComponent<AudioSource>();

		tasks.tasksPanel = Make("TasksPanel");
		tasks.task1line = Make("Task1");
		tasks.task2line = Make("Task2");
		tasks.task3line = Make("Task3");
		tasks.task4line = Make("Task4");
		tasks.task1text = tasks.task1line.AddComponent<Text>();
		tasks.doorTrigger = Thing("CarDoor", 4, "DoorTrigger");
		tasks.myCar = Make("Car", tasks.doorTrigger.transform.position, "MyCar");
		tasks.myCar.AddComponent<Rigidbody>().isKinematic = true;
		// The parent setter keeps the trigger's world position, and the car becomes its root,
		// which is where DoorTrigger moves the player.
		tasks.doorTrigger.transform.parent = tasks.myCar.transform;
		tasks.doorTrigger.AddComponent<DoorTrigger>();
		// The trigger is deactivated after its component is added, so that component's Start waits
		// for a frame in which the trigger is active.
		tasks.doorTrigger.active = false;
		tasks.myFunnel = Make("Funnel", active: false);
		tasks.motelBed = Thing("Bed", 1, "MotelBed");
		tasks.motelDoor = Thing("MotelDoor", 2);
		tasks.motelDoor.AddComponent<MotelDoor>();
		tasks.friend = Thing("Friend", 3, "Friend");
		tasks.motelMan = Thing("Man", 5, "People");
		tasks.motelMan.AddComponent<People>();
		tasks.motelMan.active = false;
		tasks.police = Make("Police", active: false);
		tasks.sun = Make("Sun");
		tasks.musicFarAudio = Make("FarMusic");
		tasks.musicFarAudio.AddComponent<AudioSource>();
		tasks.bombTrigger = Make("BombTrigger", active: false);
		tasks.completeTrigger = Make("CompleteTrigger", active: false);
		tasks.coins = new AudioClip();
		// This frame runs Start on every active, enabled behaviour, so scripts such as the pickups
		// can cache the Scripts object or the player.
		Engine.Frame(0.25f);
		return tasks;
	}

	public static TVSet TV(int slot) {
		var g = Thing("TV", slot);
		g.AddComponent<AudioSource>();
		var tv = g.AddComponent<TVSet>();
		tv.renderer = g.AddComponent<Renderer>();
		tv.movTexture = new MovieTexture { audioClip = new AudioClip() };
		return tv;
	}

	public static void Main() {
		var tasks = Scene("Motel");
		var controller = GameObject.FindGameObjectWithTag("Player").GetComponent<FirstPersonController>();
		var fade = tasks.GetComponent<ScreenFade>().fadeTexture;
		var tv = TV(0);
		Look(tv.gameObject);
		Press(KeyCode.E);
		WriteLine($"E on the TV: movie playing {tv.movTexture.isPlaying}, sound playing {tv.GetComponent<AudioSource>().isPlaying}");
		Press(KeyCode.Tab);
		WriteLine($"Tab held: task panel shown {tasks.tasksPanel.active}");
		Input.Release(KeyCode.Tab);
		Wait();
		WriteLine($"Tab released: task panel shown {tasks.tasksPanel.active}");
		Look(tasks.motelBed);
		Press(KeyCode.E);
		WriteLine($"E on the bed: controller on {controller.enabled}, bed tag {tasks.motelBed.tag}");
		Wait(10);
		// GUI.drawn holds only what the last frame's OnGUI drew, so it contains the fade texture
		// only while the fade is being drawn.
		WriteLine($"Asleep: screen faded {GUI.drawn.Contains(fade)}, sun on {tasks.sun.active}, door tag {tasks.motelDoor.tag}");
		Wait(10);
		WriteLine($"Awake: controller on {controller.enabled}, screen faded {GUI.drawn.Contains(fade)}");
		Look(tasks.motelDoor);
		Press(KeyCode.E);
		var door = tasks.motelDoor.GetComponent<MotelDoor>();
		WriteLine($"E on the door: knock answered {door.isKnocked}, round {door.round}, bed tag {tasks.motelBed.tag}");
	}
}
