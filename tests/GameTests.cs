global using UnityEngine;
global using Xunit;
global using static Example;
using UnityStandardAssets.Characters.FirstPerson;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	static GameObject Player => GameObject.FindGameObjectWithTag("Player");
	static FirstPersonController Controller => Player.GetComponent<FirstPersonController>();
	static Weapons Hands => GameObject.FindGameObjectWithTag("Scripts").GetComponent<Weapons>();
	static PlayerParams Params => Hands.GetComponent<PlayerParams>();

	static void Use(GameObject thing) {
		Look(thing);
		Press(KeyCode.E);
	}

	static void Use(Component thing) => Use(thing.gameObject);

	static T Put<T>(string tag, int slot) where T : Component, new() => Thing(tag, slot, tag).AddComponent<T>();

	[Theory]
	[InlineData("Town 7", 14)]
	[InlineData("Motel", 2)]
	public void LevelStart(string level, int weapon) {
		var tasks = Scene(level);
		Assert.Equal(weapon, Hands.CurrWeaponNum());
		Assert.False(tasks.task1line.active || tasks.task2line.active || tasks.task3line.active || tasks.task4line.active);
	}

	[Fact]
	public void FriendIsPresented() {
		var tasks = Scene("SmallTown");
		Hands.AddWeapon(2);
		Use(tasks.friend);
		Assert.True(tasks.task1text.text == "Game Completed" && tasks.friend.tag == "Untagged" && tasks.bombTrigger.active && Hands.CurrWeaponNum() == 0);
	}
}
