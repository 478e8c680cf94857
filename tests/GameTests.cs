/*
 * These are xUnit tests that play the game's scripts in the stub engine. Each test calls Scene for
 * a level and adds objects with Make, Thing or Put. It then acts by aiming the camera and pressing
 * keys through Use, Press and Wait, and asserts on the resulting state. The engine's scene list,
 * Time, Input and GUI.drawn are statics shared by every test, which is why parallel runs are
 * turned off and every test begins with Scene.
 */
global using UnityEngine;
global using Xunit;
global using static Example;
using UnityStandardAssets.Characters.FirstPerson;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	static GameObject Player => GameObject.FindGameObjectWithTag("Player");
	static FirstPersonController Controller => Player.GetComponent<FirstPersonController>();
	static Weapons Hands => GameObject.FindGameObjectWithTag("Scripts").GetComponent<Weapons>();
	/// <summary>
	/// PlayerParams sits on the same Scripts object as Weapons, so it is reached from there.
	/// </summary>
	static PlayerParams Params => Hands.GetComponent<PlayerParams>();

	/// <summary>
	/// Aims the camera at the thing and runs one frame with E pressed.
	/// </summary>
	static void Use(GameObject thing) {
		Look(thing);
		Press(KeyCode.E);
	}

	static void Use(Component thing) => Use(thing.gameObject);

	static T Put<T>(string tag, int slot) where T : Component, new() => Thing(tag, slot, tag).AddComponent<T>();

	[Fact]
	public void CrosshairInReachUnlessPaused() {
		var friend = Scene("Home").friend;
		var crosshair = Camera().GetComponent<Toggler>().toggler;
		// Wait runs a frame so that OnGUI draws after the camera is aimed at the friend, which
		// slot 3 puts 1.5 units away along +x.
		Look(friend);
		Wait();
		Assert.Contains(crosshair, GUI.drawn);
		Press(KeyCode.Escape);
		Assert.DoesNotContain(crosshair, GUI.drawn);
		// This is the same direction as slot 3, so the camera still aims at the friend, but from
		// 2.5 units instead of 1.5; after unpausing, no crosshair may appear.
		friend.transform.position = new Vector3(2.5f, 1.6f, 0);
		Press(KeyCode.Escape);
		Assert.DoesNotContain(crosshair, GUI.drawn);
	}

	[Fact]
	public void TVPlaysAndSwitchesOffFarAway() {
		Scene("Motel");
		var tv = TV(0);
		Use(tv);
		Assert.True(tv.movTexture.isPlaying && tv.GetComponent<AudioSource>().isPlaying);
		// Nine units back puts the TV at slot 0, at (0, 1.6, 1.5), about 10.6 units from the
		// player.
		Player.transform.position = new Vector3(0, 0, -9);
		Wait();
		Assert.False(tv.movTexture.isPlaying || tv.GetComponent<AudioSource>().isPlaying);
		Player.transform.position = Vector3.zero;
		Use(tv);
		Assert.True(tv.movTexture.isPlaying);
	}

	[Fact]
	public void ScrewsComeOutOnceWithWeapon17() {
		Scene("Home");
		var basin = Make("Washbasin").AddComponent<MetalWashbasin>();
		var body = basin.gameObject.AddComponent<Rigidbody>();
		body.isKinematic = true;
		basin.screws = 2;
		var screws = new[] { Put<Screw>("Untagged", 0), Put<Screw>("Untagged", 6) };
		foreach (var screw in screws) {
			screw.washbasin = basin.gameObject;
			screw.screwSnd = new AudioClip();
			screw.gameObject.AddComponent<AudioSource>();
		}
		// Without weapon 17 this use must not count; once weapon 17 is held, using screws[1] twice
		// must remove only one screw, leaving 1.
		Use(screws[0]);
		Hands.AddWeapon(17);
		Use(screws[1]);
		Use(screws[1]);
		Assert.True(basin.screws == 1 && body.isKinematic && screws[1].GetComponent<AudioSource>().lastOneShot);
		Use(screws[0]);
		Assert.False(body.isKinematic);
	}

	[Fact]
	public void SnowFollowsAndStopsUnderRoof() {
		Scene("SmallTown");
		var snow = Make("Snow").AddComponent<Snow>();
		snow.player = Player;
		snow.snowSystem = Make("Flakes", active: false);
		Player.transform.position = new Vector3(3, 0, 0);
		Wait();
		Assert.True(snow.transform.position.y == 10 && snow.snowSystem.active);
		// A radius 1 sphere 6 units above the player's new spot lies straight above the player and
		// below the snow at height 10.
		Make("Roof", new Vector3(3, 6, 0), radius: 1);
		Wait();
		Assert.False(snow.snowSystem.active);
	}

	[Fact]
	public void ToyShotStartlesPeopleNearby() {
		Scene("Motel");
		var near = Make("Near", new Vector3(5, 0, 0), "People").AddComponent<People>();
		var far = Make("Far", new Vector3(0, 0, 11), "People").AddComponent<People>();
		near.SetWait();
		far.SetWait();
		var pistol = Hands.weaponObjects[2];
		Press(KeyCode.Mouse0);
		// A yaw of -90 faces -x, toward the player at the origin: from (5, 0, 0) the offset is
		// (-5, 0, 0), and LookAt gives atan2(-5, 0) = -90 degrees. The far person, 11 units out,
		// must still be waiting.
		Assert.True(!near.isWait && far.isWait && near.transform.eulerAngles.y == -90);
		near.SetWait();
		// This shot comes one frame after the first one; the check below expects neither it nor
		// the shot fired while paused to startle the near person.
		Press(KeyCode.Mouse0);
		Wait(1);
		Press(KeyCode.Escape);
		Press(KeyCode.Mouse0);
		Assert.True(near.isWait);
		Press(KeyCode.Escape);
		Press(KeyCode.Mouse0);
		// In the stub, switching the pistol off and on clears its coroutines and calls its
		// OnEnable, and the shot after that must startle again.
		pistol.active = false;
		pistol.active = true;
		near.SetWait();
		Press(KeyCode.Mouse0);
		Assert.False(near.isWait);
	}

	[Fact]
	public void MeleeZonePushesAndHurts() {
		Scene("Town 7");
		var zone = Make("Fist", Vector3.zero).AddComponent<TriggerBox>();
		zone.gameObject.AddComponent<AudioSource>();
		zone.punches = new[] { new AudioClip() };
		var own = Make("Arm", Vector3.forward, radius: 1, parent: zone.transform).AddComponent<Rigidbody>();
		var man = Make("Man", new Vector3(0, 0, 3), "People").AddComponent<People>();
		// The hit box is a child of the man but placed at world z 1.15, just past the arm at z 1,
		// while the man stands 3 units out.
		var box = Make("HitBox", new Vector3(0, 0, 1.15f), "HitBox", 0.1f, man.transform).AddComponent<Rigidbody>();
		Player.AddComponent<Rigidbody>();
		Wait();
		zone.EnemyDamage(Vector3.forward);
		// The zone's own arm must stay unmoved, while the man loses 6 health and the player 20.
		Assert.True(man.health == 94 && Params.playerHealth == 80 && Controller.enabled && own.velocity.z == 0);
		Assert.True(box.velocity.z == 10 && box.velocity.y == -5 && box.angularVelocity.x == 5);
	}

	[Fact]
	public void PlayerStopsAt0Health() {
		Scene("Town 7");
		// 100 damage from 100 health leaves exactly 0, which already counts as down.
		Params.Damage(100, Vector3.forward);
		Assert.True(Params.playerHealth == 0 && !Controller.enabled);
	}

	[Theory]
	[InlineData("Motel", true)]
	[InlineData("MainMenu", false)]
	public void TabShowsTasksWhileHeld(string level, bool shown) {
		var tasks = Scene(level);
		Press(KeyCode.Tab);
		Assert.Equal(shown, tasks.tasksPanel.active);
		Input.Release(KeyCode.Tab);
		Wait();
		Assert.False(tasks.tasksPanel.active);
	}

	[Theory]
	[InlineData("Town 7", 14)]
	[InlineData("Motel", 2)]
	public void LevelStart(string level, int weapon) {
		var tasks = Scene(level);
		Assert.Equal(weapon, Hands.CurrWeaponNum());
		Assert.False(tasks.task1line.active || tasks.task2line.active || tasks.task3line.active || tasks.task4line.active);
	}

	[Theory]
	[InlineData("Town 7", 0, true)]
	[InlineData("Town 7", 40, false)]
	[InlineData("Home", 0, false)]
	public void FunnelWithWeapon15NearCar(string level, float away, bool shown) {
		var tasks = Scene(level);
		// The car sits at slot 4, about (1.3, 1.6, -0.75); at x 40 the player is about 38.7 units
		// from it.
		Player.transform.position = new Vector3(away, 0, 0);
		Hands.AddWeapon(15);
		Wait();
		Assert.Equal(shown, tasks.myFunnel.active);
		Hands.AddWeapon(3);
		Wait();
		Assert.False(tasks.myFunnel.active);
	}

	[Fact]
	public void MissionsInTown7AndHome() {
		var tasks = Scene("Town 7");
		tasks.MissionComplete(1);
		tasks.task1line.active = false;
		tasks.MissionComplete(1);
		tasks.MissionComplete(2);
		Wait();
		// Once destroyed, tasks.myFunnel tests false through the stub's bool conversion.
		Assert.False(tasks.task1line.active || tasks.myFunnel || tasks.myCar.GetComponent<Rigidbody>().isKinematic);
		Assert.True(tasks.doorTrigger.active && !Params.completePanel.active);
		tasks.MissionComplete(3);
		Assert.True(Params.completePanel.active);
		tasks = Scene("Home");
		// In Home, missions 3 and 1 alone neither open the car door nor complete the game; mission
		// 2 opens the door and mission 4 ends the game.
		tasks.MissionComplete(3);
		tasks.MissionComplete(1);
		Assert.False(tasks.doorTrigger.active || Params.completePanel.active);
		tasks.MissionComplete(2);
		Assert.True(tasks.doorTrigger.active);
		tasks.MissionComplete(4);
		Assert.True(Params.completePanel.active && !Controller.enabled);
	}

	[Fact]
	public void MotelNights() {
		var tasks = Scene("Motel");
		var farMusic = tasks.musicFarAudio.GetComponent<AudioSource>();
		for (int night = 1; night <= 3; night++) {
			Hands.RemoveWeapon(2);
			Use(tasks.motelBed);
			// Forty frames of 0.25 seconds later, the player must be asleep, with the screen
			// faded, sound almost muted and the pistol back in hand.
			Wait(10);
			Assert.True(GUI.drawn.Contains(tasks.GetComponent<ScreenFade>().fadeTexture) && !Controller.enabled && AudioListener.volume < 0.01f && Hands.CurrWeaponNum() == 2 && farMusic.isPlaying);
			Assert.True(tasks.motelDoor.tag == "MotelDoor" && tasks.sun.active == (night > 1));
			Wait(10);
			Assert.True(Controller.enabled && AudioListener.volume == 1);
			tasks.ToDay();
			Use(tasks.motelDoor);
			// The second knock of a night must leave round unchanged, since MotelDoorState acts
			// only while isKnocked is false.
			Use(tasks.motelDoor);
			Assert.Equal(night, tasks.motelDoor.GetComponent<MotelDoor>().round);
		}
		var man = tasks.motelMan.GetComponent<People>();
		Assert.True(tasks.motelBed.tag == "Untagged" && man.isWait);
		man.HitMe(100, false, true, Player);
		farMusic.Stop();
		Use(tasks.motelBed);
		Wait(10);
		Assert.True(tasks.police.active && tasks.completeTrigger.active && !farMusic.isPlaying);
	}

	[Fact]
	public void NightAndDay() {
		var tasks = Scene("Motel");
		tasks.ToNight();
		Assert.True(!tasks.sun.active && RenderSettings.reflectionIntensity == 0);
		tasks.ToDay();
		Assert.True(tasks.sun.active && RenderSettings.reflectionIntensity == 1);
	}

	[Theory]
	[InlineData(120, 0, true)]
	[InlineData(119, 119, false)]
	public void TaxiCosts120(int money, int left, bool completed) {
		Scene("SmallTown");
		// Exactly 120 pays the fare and completes the game; 119 buys nothing and keeps the money.
		Params.playerMoney = money;
		Use(Thing("Taxi", 0, "Taxi"));
		Assert.True(Params.playerMoney == left && Params.completePanel.active == completed);
	}

	[Fact]
	public void FriendIsPresented() {
		var tasks = Scene("SmallTown");
		Hands.AddWeapon(2);
		Use(tasks.friend);
		Assert.True(tasks.task1text.text == "Game Completed" && tasks.friend.tag == "Untagged" && tasks.bombTrigger.active && Hands.CurrWeaponNum() == 0);
	}

	[Fact]
	public void EscapeTogglesPause() {
		var pause = Scene("Home").GetComponent<Pause>();
		Press(KeyCode.Escape);
		Assert.True(pause.isPause && Time.timeScale == 0);
		// Frames still run while timeScale is 0, only with zero deltaTime, so the second Escape is
		// seen.
		Press(KeyCode.Escape);
		Assert.True(!pause.isPause && Time.timeScale == 1);
	}

	[Fact]
	public void DoorsDrawersAndTaps() {
		Scene("Home");
		var door = Put<Door>("Door", 0);
		var drawer = Put<Drawer>("Drawer", 6);
		var tap = Put<WaterTap>("WaterTap", 9);
		tap.waterJet = Make("Jet", active: false);
		for (int open = 1; open >= 0; open--) {
			Use(door);
			Use(drawer);
			Use(tap);
			Assert.True(door.transform.eulerAngles.y == 90 * open && tap.waterJet.active == (open == 1));
			// The drawer at slot 6 starts at z -1.5 and faces +z, so opening moves it to -1.2 and
			// closing moves it back to -1.5.
			Assert.Equal(-1.5f + 0.3f * open, drawer.transform.position.z, 4);
		}
	}

	[Fact]
	public void MoneyBuysTheGun() {
		Scene("Town 7");
		var gun = Put<GunForSell>("Untagged", 0);
		gun.price = 50;
		gun.weaponNum = 5;
		var money = Put<Money>("Money", 6);
		money.amount = 60;
		// Town 7 starts with weapon 14 and no money, so this purchase at 50 fails and leaves both
		// the gun and weapon 14.
		Use(gun);
		Assert.True(gun.gameObject && Hands.CurrWeaponNum() == 14);
		Use(money);
		Assert.True(!money.gameObject && Params.playerMoney == 60);
		Use(gun);
		Assert.True(!gun.gameObject && Params.playerMoney == 10 && Hands.CurrWeaponNum() == 5);
	}

	[Fact]
	public void ThingsToTakeAndFood() {
		Scene("Home");
		var chicken = Put<Chicken>("Untagged", 0);
		var disk = Put<FloppyDisk>("FloppyDisk", 3);
		var item = Put<PissingManCar>("Untagged", 6);
		var food = Put<Food>("Untagged", 9);
		chicken.weaponNum = 3;
		disk.weaponNum = 4;
		item.weaponNum = 5;
		food.health = 10;
		var things = new[] { chicken.gameObject, disk.gameObject, item.gameObject, food.gameObject };
		for (int i = 0; i < 4; i++) {
			Use(things[i]);
			// The pickups give weapons 3, 4 and 5 in turn; the food changes none, so the last
			// check still expects 5.
			Assert.True(!things[i] && Hands.CurrWeaponNum() == 3 + System.Math.Min(i, 2));
		}
		Assert.Equal(110, Params.playerHealth);
	}

	[Fact]
	public void PissingManStops() {
		Scene("Town 7");
		var man = Put<PissingMan>("PissingMan", 0);
		man.stream = Make("Stream");
		Use(man);
		Assert.True(!man.stream.active && man.tag == "Untagged");
	}

	[Fact]
	public void DialogueWithPeople() {
		var dialogues = Scene("Town 7").GetComponent<Dialogues>();
		var person = Put<People>("People", 0);
		Use(person);
		Assert.True(dialogues.dialoguePanel.active && dialogues.personName.text == "People");
		Use(person);
		Assert.False(dialogues.dialoguePanel.active);
	}

	[Fact]
	public void BowlingPinsReset() {
		Scene("Town 7");
		var pin = Make("Pin", new Vector3(5, 0, 5)).AddComponent<Rigidbody>();
		var terminal = Put<Bowling>("Terminal", 0);
		terminal.pins = new[] { pin.gameObject };
		// A frame runs first so that Bowling's Start records the pin's spot before the pin is
		// moved.
		Wait();
		pin.transform.position = new Vector3(6, 0, 7);
		pin.transform.eulerAngles = new Vector3(90, 0, 0);
		Use(terminal);
		Assert.True(pin.transform.position.z == 5 && pin.transform.eulerAngles.x == 0);
	}

	[Fact]
	public void MusicPlayer() {
		Scene("Home");
		var music = Make("Radio").AddComponent<AudioSource>();
		var tracks = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		music.clip = tracks[0];
		var play = Put<MWPlay>("MWPlay", 0);
		var stop = Put<MWStop>("MWStop", 3);
		var left = Put<MWLeft>("MWLeft", 6);
		var right = Put<MWRight>("MWRight", 9);
		play.music = stop.music = left.music = right.music = music;
		left.tracks = right.tracks = tracks;
		Use(play);
		Assert.True(music.isPlaying);
		Use(stop);
		Assert.False(music.isPlaying);
		Use(left);
		// From track 0, left wraps to (0 - 1 + 3) % 3 = 2; two steps right then go to 0 and on to
		// 1.
		Assert.True(music.clip == tracks[2] && music.isPlaying);
		Use(right);
		Use(right);
		Assert.Same(tracks[1], music.clip);
	}

	[Theory]
	[InlineData("MyCar", true)]
	[InlineData("Untagged", false)]
	public void CarDoorSeatsThePlayer(string carTag, bool mission3) {
		var tasks = Scene("Town 7");
		tasks.myCar.tag = carTag;
		tasks.MissionComplete(2);
		// The trigger was inactive at Scene's first frame, so its Start, which finds the player,
		// runs in the Start phase of this frame, before Update.
		Use(tasks.doorTrigger);
		Assert.True(Vector3.Distance(Player.transform.position, tasks.myCar.transform.position) < 0.01f && !Controller.enabled);
		Assert.Equal(mission3, tasks.task3line.active);
	}
}
