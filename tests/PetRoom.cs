using System;
using UnityEngine;
using Xunit;

/// The pet room as a scene holds it: the pet, its coin and weight displays, the four bars and the props.
public class Room
{
	public GameObject pet, money, weight, night, smoke, smokeBtn, moneyBtn, play;
	public MenuTxr[] bars = new MenuTxr[4];

	public static readonly string[] Clips = { "Idle", "Sleep", "Jump Up", "Walk", "Rolling", "Success", "Failure", "Talk" };
	public static readonly string[] HomaClips = { "idle", "slip", "play", "play1", "eda", "voda", "listen" };

	public Room(Type logic, string suffix)
	{
		pet = new GameObject("cat");
		pet.AddComponent(logic);
		var anim = pet.AddComponent<Animation>();
		foreach (string clip in suffix == null ? HomaClips : Array.ConvertAll(Clips, c => c + " " + suffix))
			anim.AddClip(new AnimationClip { name = clip, length = 1f }, clip);
		money = Display(MenuInt.GuiTxt.Money);
		weight = Display(MenuInt.GuiTxt.Weight);
		for (int i = 0; i < 4; i++)
		{
			bars[i] = new GameObject("bar" + i).AddComponent<MenuTxr>();
			bars[i].LB = (MenuTxr.LineBar)i;
		}
		night = new GameObject("night");
		smoke = new GameObject("smoke");
		smokeBtn = new GameObject("smokeBtn");
		moneyBtn = new GameObject("moneyBtn");
		play = new GameObject("play");
		play.AddComponent<Animation>().AddClip(new AnimationClip { name = "play", length = 1f }, "play");
		foreach (string field in new[] { "night", "smoke", "smokeBtn", "moneyBtn" })
			logic.GetField(field).SetValue(pet.GetComponent(logic), GetType().GetField(field).GetValue(this));
		foreach (string field in new[] { "playInstans", "mouseInstans", "ballInstans" })
			logic.GetField(field).SetValue(pet.GetComponent(logic), play);
	}

	static GameObject Display(MenuInt.GuiTxt kind)
	{
		var go = new GameObject(kind.ToString());
		go.AddComponent<UILabel>();
		go.AddComponent<MenuInt>().txt = kind;
		return go;
	}
}

public class PetRoomTests : Scene
{
	Room room;

	void Dog() { Build(() => room = new Room(typeof(GameLogics), "Dog")); Frames(1); }

	[Fact]
	public void DogStartsFromSavedValuesAndFeedingSpendsCoins()
	{
		PlayerPrefs.SetInt("2Money", 20);
		PlayerPrefs.SetFloat("2Weight", 2f);
		Dog();
		Assert.Equal("20", Label(room.money));
		Assert.Equal("15.00", Label(room.weight));
		Assert.Equal(10f, PlayerPrefs.GetFloat("2MeatPl"));
		Assert.Equal(3f, room.pet.transform.localScale.x, 3);

		room.pet.SendMessage("Meat");
		Assert.Equal(17, PlayerPrefs.GetInt("2Money"));
		Assert.Equal("17", Label(room.money));
		Assert.Equal(13f, PlayerPrefs.GetFloat("2MeatPl"));
		Assert.Equal(1.5006f, PlayerPrefs.GetFloat("2Weight"), 4); // once for each of the two displays
		Assert.Equal("Success Dog", room.pet.animation.playing);

		PlayerPrefs.SetInt("2Money", 3);
		room.pet.SendMessage("Meat");
		Assert.Equal(3, PlayerPrefs.GetInt("2Money"));
		Assert.Equal(13f, PlayerPrefs.GetFloat("2MeatPl"));
	}
}
