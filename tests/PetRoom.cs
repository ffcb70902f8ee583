/*
 * Builds the pet room as a scene holds it and runs care actions against each pet's logic. Results
 * are checked as coins, bars, weight and animations through PlayerPrefs, labels and the playing
 * clip. Room wires the logic component's public fields by reflection. PetRoomTests repeats the
 * shared scenarios for the five logics in Pets, and the remaining facts cover bars, the day
 * change, buttons, cooldowns, the hourly coin, language, touch, idle animation, camera drag,
 * banners, the back key, the debug menu and the hamster logic.
 */
using System;
using UnityEngine;
using Xunit;

/// The pet room as a scene holds it: the pet, its coin and weight displays, the four bars and the props.
public class Room
{
	/// <summary>
	/// Scene objects the logic uses. night, smoke, smokeBtn and moneyBtn are copied by field name
	/// onto the logic component.
	/// </summary>
	public GameObject pet, money, weight, night, smoke, smokeBtn, moneyBtn, play;
	/// <summary>
	/// One bar per MenuTxr.LineBar value from 0 to 3.
	/// </summary>
	public MenuTxr[] bars = new MenuTxr[4];
	readonly string suffix;

	/// <summary>
	/// Parallel to HomaClips: an action's index here picks the hamster's clip there.
	/// </summary>
	static readonly string[] Clips = { "Talk", "Idle", "Sleep", "Jump Up", "Walk", "Rolling", "Success", "Failure" };
	static readonly string[] HomaClips = { "listen", "idle", "slip", "play", "play1", "play1", "eda", "voda" };

	/// The pet's clip for an action; the hamster's clips have names of their own. Owl and turtle queue
	/// theirs behind the idle clip, so a test looks once idle (0.5 s) has run and before the action's
	/// wait (5 or 6 s) ends.
	public string Anim(string action) { return suffix == null ? HomaClips[Array.IndexOf(Clips, action)] : action + " " + suffix; }

	/// <summary>
	/// Makes a cat object with the given logic and an Animation holding every clip Anim can return.
	/// </summary>
	public Room(Type logic, string suffix)
	{
		this.suffix = suffix;
		pet = new GameObject("cat");
		pet.AddComponent(logic);
		var anim = pet.AddComponent<Animation>();
		// The set drops repeats, because two hamster actions map to the same clip and each clip
		// name is added only once.
		foreach (string clip in new System.Collections.Generic.HashSet<string>(Array.ConvertAll(Clips, Anim)))
			anim.AddClip(new AnimationClip { name = clip, length = clip == Anim("Idle") ? 0.5f : 1f }, clip);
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
		// All three play instance fields get this one object, so any play action can be checked
		// through its play clip.
		play.AddComponent<Animation>().AddClip(new AnimationClip { name = "play", length = 1f }, "play");
		// Each name must exist both on Room and as a public field of the logic type.
		foreach (string field in new[] { "night", "smoke", "smokeBtn", "moneyBtn" })
			logic.GetField(field).SetValue(pet.GetComponent(logic), GetType().GetField(field).GetValue(this));
		foreach (string field in new[] { "playInstans", "mouseInstans", "ballInstans" })
			logic.GetField(field).SetValue(pet.GetComponent(logic), play);
		// A short cry clip, whose name the heal test later finds on the NGUI Sound object.
		logic.GetField("cry").SetValue(pet.GetComponent(logic), AudioClip.Create("cry", 10, 1, 10, false));
	}

	/// <summary>
	/// A label with MenuInt showing the given value, named after its kind.
	/// </summary>
	public static GameObject Display(MenuInt.GuiTxt kind)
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

	/// <summary>
	/// The logic type and clip suffix for each pet. The hamster's null suffix makes Anim use its
	/// own clip names.
	/// </summary>
	public static TheoryData<Type, string> Pets = new TheoryData<Type, string>
	{
		{ typeof(GameLogics), "Dog" },
		{ typeof(GameLogicsCat), "Cat" },
		{ typeof(GameLogicsHoma), null },
		{ typeof(GameLogicsOwl), "Owl" },
		{ typeof(GameLogicsTurtle), "Turtle" },
	};

	/// <summary>
	/// Builds the room and any extra objects together, then runs one frame so start-up code reads
	/// the saved values.
	/// </summary>
	void Pet(Type logic, string suffix, Action more = null)
	{
		Build(() => { room = new Room(logic, suffix); more?.Invoke(); });
		Frames(1);
	}

	/// <summary>
	/// A tappable button at z 5, with a renderer for its colour and a collider for touches.
	/// </summary>
	static CatBtn Button(string name, CatBtn.Btn kind, float x)
	{
		GameObject go = Obj(name);
		go.transform.position = new Vector3(x, 0, 5);
		Add<Renderer>(go);
		Add<Collider>(go);
		CatBtn button = Add<CatBtn>(go);
		button.btn = kind;
		return button;
	}

	[Theory, MemberData(nameof(Pets))]
	public void StartLoadsSavedValuesAndFeedingSpendsCoins(Type logic, string suffix)
	{
		// With 20 coins and a weight of 2 saved, start-up is expected to show 20 coins and a
		// weight label of 15.00. It should also save a meat bar of 10 and scale the pet to 3.
		PlayerPrefs.SetInt("2Money", 20);
		PlayerPrefs.SetFloat("2Weight", 2f);
		Pet(logic, suffix);
		Assert.Equal("20", Label(room.money));
		Assert.Equal("15.00", Label(room.weight));
		Assert.Equal(10f, PlayerPrefs.GetFloat("2MeatPl"));
		Assert.Equal(3f, room.pet.transform.localScale.x, 3);

		// Meat costs 3 coins and adds 3 to the meat bar, and the Success clip plays once the idle
		// clip has run.
		room.pet.SendMessage("Meat");
		Assert.Equal(17, PlayerPrefs.GetInt("2Money"));
		Assert.Equal("17", Label(room.money));
		Assert.Equal(13f, PlayerPrefs.GetFloat("2MeatPl"));
		Assert.Equal(1.5003f, PlayerPrefs.GetFloat("2Weight"), 4); // once a meal, whatever the displays
		Engine.Run(0.6f);
		Assert.Equal(room.Anim("Success"), room.pet.animation.playing);

		// With 2 coins the meal is refused. With a full meat bar, Fish is refused even with 50
		// coins.
		PlayerPrefs.SetInt("2Money", 2);
		room.pet.SendMessage("Meat");
		Assert.Equal(2, PlayerPrefs.GetInt("2Money"));
		PlayerPrefs.SetInt("2Money", 50);
		room.bars[0].AddBar("MeatPl", 100, 0);
		room.pet.SendMessage("Fish");
		Assert.Equal(50, PlayerPrefs.GetInt("2Money"));
	}

	[Theory, MemberData(nameof(Pets))]
	public void PlayNeedsFoodAndEarnsCoins(Type logic, string suffix)
	{
		PlayerPrefs.SetInt("2Money", 5);
		Pet(logic, suffix);
		// Play1 earns 1 coin and leaves meat at 4, energy at 94 and health at 95.
		room.pet.SendMessage("Play1");
		Assert.Equal(6, PlayerPrefs.GetInt("2Money"));
		Assert.Equal(4f, PlayerPrefs.GetFloat("2MeatPl"));
		Assert.Equal(94f, PlayerPrefs.GetFloat("2EnergyPl"));
		Assert.Equal(95f, PlayerPrefs.GetFloat("2HealPl"));
		Assert.Equal("play", room.play.animation.playing);
		Engine.Run(0.6f);
		Assert.Equal(room.Anim("Jump Up"), room.pet.animation.playing);
		Engine.Run(5.5f);
		Assert.Equal(room.Anim("Idle"), room.pet.animation.playing);

		// With 4 meat, Play1 is refused. Play3 still goes ahead, earns a coin and leaves the meat
		// bar at 0.
		room.pet.SendMessage("Play1");
		Assert.Equal(6, PlayerPrefs.GetInt("2Money"));
		room.pet.SendMessage("Play3");
		Assert.Equal(7, PlayerPrefs.GetInt("2Money"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("2MeatPl"));
	}

	[Theory, MemberData(nameof(Pets))]
	public void HealCostsTenCoinsAndCries(Type logic, string suffix)
	{
		// Heal takes 10 of the 11 coins, fills health to 100 and plays the cry. A second heal with
		// 1 coin is refused.
		PlayerPrefs.SetInt("2Money", 11);
		PlayerPrefs.SetFloat("2HealPl", 40);
		Pet(logic, suffix);
		room.pet.SendMessage("Heal");
		Assert.Equal(1, PlayerPrefs.GetInt("2Money"));
		Assert.Equal(100f, PlayerPrefs.GetFloat("2HealPl"));
		Assert.Equal("cry", GameObject.Find("NGUI Sound").audio.lastPlayed.name);
		room.pet.SendMessage("Heal");
		Assert.Equal(1, PlayerPrefs.GetInt("2Money"));
	}

	[Theory, MemberData(nameof(Pets))]
	public void LampSleepAddsEnergyUntilWoken(Type logic, string suffix)
	{
		PlayerPrefs.SetFloat("2EnergyPl", 50);
		// Each pet has a lamp script named by swapping LampSleep for GameLogics, so GameLogicsCat
		// pairs with LampSleepCat.
		Type lamp = logic.Assembly.GetType(logic.Name.Replace("GameLogics", "LampSleep"));
		CatBtn toilet = null;
		Pet(logic, suffix, () =>
		{
			Obj("Lamp").AddComponent(lamp);
			lamp.GetField("cat").SetValue(GameObject.Find("Lamp").GetComponent(lamp), GameObject.Find("cat"));
			toilet = Button("Toilet", CatBtn.Btn.Toilet, 0);
		});
		// Lamp puts the pet to sleep: night shows, the Sleep clip plays and the toilet button is
		// locked.
		GameObject.Find("Lamp").SendMessage("Lamp");
		Assert.True(room.night.activeSelf);
		Assert.Equal(room.Anim("Sleep"), room.pet.animation.playing);
		Assert.True(toilet.downBtn);
		// Sleeping raises energy from 50 to 65 over three seconds.
		Engine.Run(3.01f);
		Assert.Equal(65f, PlayerPrefs.GetFloat("2EnergyPl"));

		// A second Lamp wakes the pet, unlocks and whitens the toilet button and stops the energy
		// gain.
		GameObject.Find("Lamp").SendMessage("Lamp");
		Assert.False(room.night.activeSelf);
		Assert.False(toilet.downBtn);
		Assert.Equal(Color.white, toilet.renderer.material.color);
		Engine.Run(2);
		Assert.Equal(65f, PlayerPrefs.GetFloat("2EnergyPl"));
	}

	[Theory, MemberData(nameof(Pets))]
	public void ToiletMoneyMoreAndTalk(Type logic, string suffix)
	{
		PlayerPrefs.SetInt("2Money", 0);
		Pet(logic, suffix, () => Room.Display(MenuInt.GuiTxt.Money)); // coins added once, whatever the displays
		// Toilet adds 10 coins and hides the smoke, Money adds 5 and hides its button, More logs
		// an OpenURL call, and PlayerMicro starts the Talk clip.
		room.pet.SendMessage("Toilet");
		Assert.Equal(10, PlayerPrefs.GetInt("2Money"));
		Assert.False(room.smoke.activeSelf || room.smokeBtn.activeSelf);
		room.pet.SendMessage("Money");
		Assert.Equal(15, PlayerPrefs.GetInt("2Money"));
		Assert.False(room.moneyBtn.activeSelf);
		room.pet.SendMessage("More");
		Assert.Contains("[OpenURL] https://play.google.com/store/apps/developer?id=", log.ToString());
		room.pet.SendMessage("PlayerMicro");
		Engine.Run(0.6f);
		Assert.Equal(room.Anim("Talk"), room.pet.animation.playing);
	}

	[Fact]
	public void BarsClampAndApplyTheDayChange()
	{
		// These values are saved a day back. On start-up the meat bar should drop from 80 to 50,
		// the mouse bar from 80 to 40, coins rise by 50 and weight fall to 0.995.
		PlayerPrefs.SetInt("2Money", 10);
		PlayerPrefs.SetFloat("2Weight", 1f);
		PlayerPrefs.SetFloat("2MeatPl", 80);
		PlayerPrefs.SetString("2MeatPlTime", DateTime.Now.AddDays(-1).ToString());
		PlayerPrefs.SetFloat("2MousePl", 80);
		PlayerPrefs.SetString("2MousePlTime", DateTime.Now.AddDays(-1).ToString());
		MenuTxr bar = null;
		GameObject weight = null;
		Build(() =>
		{
			// A MenuTxr left at its default bar acts as the meat bar, as its scale and the AddBar
			// calls show.
			bar = Add<MenuTxr>(Obj("bar"));
			Add<MenuTxr>(Obj("mouse")).LB = MenuTxr.LineBar.MousePl;
			Add<MenuTxr>(Obj("energy")).LB = MenuTxr.LineBar.EnergyPl;
			weight = Obj("Weight");
			Add<UILabel>(weight);
			Add<MenuInt>(weight).txt = MenuInt.GuiTxt.Weight;
		});
		Frames(1);
		Assert.Equal(50f, PlayerPrefs.GetFloat("2MeatPl"));
		Assert.Equal(40f, PlayerPrefs.GetFloat("2MousePl"));
		Assert.Equal(100f, PlayerPrefs.GetFloat("2EnergyPl")); // a full bar with no saved value is saved
		Assert.Equal(60, PlayerPrefs.GetInt("2Money")); // the day's gift and weight loss once, whatever the bars
		Assert.Equal(0.995f, PlayerPrefs.GetFloat("2Weight"), 4);
		// A meat value of 50 gives an x scale of 150.
		Assert.Equal(150f, bar.transform.localScale.x, 3);
		// AddBar clamps the saved value to the range 0 to 100.
		bar.AddBar("MeatPl", -200, 0);
		Assert.Equal(0f, PlayerPrefs.GetFloat("2MeatPl"));
		bar.AddBar("MeatPl", 500, 0);
		Assert.Equal(100f, PlayerPrefs.GetFloat("2MeatPl"));
	}

	[Fact]
	public void CareButtonsRunByTapAndComeBackWhenAffordable()
	{
		PlayerPrefs.SetInt("2Money", 20);
		CatBtn play = null, meat = null, sleep = null;
		Pet(typeof(GameLogics), "Dog", () =>
		{
			Camera(new Vector3(0, 0, 0));
			room.pet.AddComponent<BtnLogics>();
			play = Button("Play", CatBtn.Btn.Play, -3);
			meat = Button("Meat", CatBtn.Btn.Meat, 0);
			sleep = Button("Sleep", CatBtn.Btn.Sleep, 3);
		});
		// Right after start, the meat button is expected to be locked and the play button free.
		Assert.True(meat.downBtn);
		Assert.False(play.downBtn);

		// A tap on Play earns a coin and locks the button, tinted yellow, for about 2 seconds.
		Touch(play.gameObject);
		Assert.Equal(21, PlayerPrefs.GetInt("2Money"));
		Assert.True(play.downBtn);
		Assert.Equal(Color.yellow, play.renderer.material.color);
		Engine.Run(2.1f);
		Assert.False(play.downBtn);

		Touch(sleep.gameObject, fingers: 2); // one toggle for the finger lifted, the other resting
		Assert.True(room.night.activeSelf);
		// A single tap toggles sleep off again.
		Touch(sleep.gameObject);
		Assert.False(room.night.activeSelf);
	}

	[Fact]
	public void TimedButtonLocksWithCountdownOrShowsNoMoney()
	{
		// 10 coins against the cost label of 5 mean the click succeeds. It locks the button, hides
		// the cost and background, and counts down timeBtn, 2 s, after which everything returns
		// and the countdown hides.
		PlayerPrefs.SetInt("2Money", 10);
		BtnTime button = null;
		LblTime time = null;
		GameObject background = null, cost = null, notice = null;
		Build(() =>
		{
			background = Obj("background");
			cost = Obj("cost");
			Add<UILabel>(cost).text = "5";
			time = Add<LblTime>(Obj("time"));
			Add<UILabel>(time.gameObject);
			time.playButton = Obj("button");
			time.backGrPic = background;
			notice = Obj("notice");
			Add<DontMoney>(notice);
			Add<Collider>(time.playButton);
			button = Add<BtnTime>(time.playButton);
			button.background = background;
			button.costGO = cost;
			button.timeGO = time.gameObject;
			button.dontMoney = notice;
			button.timeBtn = 2;
		});
		// Ten frames let start-up finish, and the countdown and no-money notice start hidden.
		Frames(10);
		Assert.False(time.gameObject.activeSelf || notice.activeSelf);

		button.SendMessage("OnClick");
		Frames(1);
		Assert.False(button.collider.enabled || cost.activeSelf || background.activeSelf);
		Assert.Equal("2", Label(time.gameObject));
		Engine.Run(2.1f);
		Assert.True(button.collider.enabled && cost.activeSelf && background.activeSelf);
		Assert.False(time.gameObject.activeSelf);

		// With 4 coins, the click shows the notice for about 3 s and leaves the button usable.
		PlayerPrefs.SetInt("2Money", 4);
		button.SendMessage("OnClick");
		Assert.True(notice.activeSelf && button.collider.enabled);
		Engine.Run(3.1f);
		Assert.False(notice.activeSelf);
	}

	[Fact]
	public void BonusCooldownShowsCountdownUntilItEnds()
	{
		LogicBtn logic = null;
		Build(() =>
		{
			logic = Add<LogicBtn>(Obj("bonus"));
			logic.bonus = new[] { new LogicBtn.BonusAddDay { backBtn = Obj("btn"), backLbl = Obj("lbl") } };
			Add<UILabel>(logic.bonus[0].backLbl);
		});
		Frames(1);
		// Claiming bonus 0 hides its button and shows a countdown label ending in 9 or 10.
		logic.SendMessage("BonusBtn", "0");
		Frames(1);
		Assert.False(logic.bonus[0].backBtn.activeSelf);
		Assert.Matches("^0 : 0 : (9|10)$", Label(logic.bonus[0].backLbl));
		// Moving the departure time 2 s into the past ends the cooldown: the button returns and
		// the label hides.
		logic.bonus[0]._departureTime = DateTime.Now.AddSeconds(-2);
		Frames(2);
		Assert.True(logic.bonus[0].backBtn.activeSelf);
		Assert.False(logic.bonus[0].backLbl.activeSelf);
	}

	[Fact]
	public void HourlyCoinButtonShowsOnceTheStoredHourPassed()
	{
		GameObject coin = null;
		// The first start only stores TimeGame. A stored midnight today shows the coin only once
		// the hour is past 0, and a time a day back always shows it.
		Build(() => { coin = Obj("coin"); coin.SetActive(false); Add<Money>(Obj("money")).money = coin; });
		Frames(1);
		Assert.False(coin.activeSelf);
		Assert.True(PlayerPrefs.HasKey("TimeGame"));
		PlayerPrefs.SetString("TimeGame", DateTime.Today.ToString());
		Build(() => { coin = Obj("coin2"); coin.SetActive(false); Add<Money>(Obj("money2")).money = coin; });
		Frames(1);
		Assert.Equal(DateTime.Now.Hour > 0, coin.activeSelf);
		PlayerPrefs.SetString("TimeGame", DateTime.Now.AddDays(-1).ToString());
		Build(() => { coin = Obj("coin3"); coin.SetActive(false); Add<Money>(Obj("money3")).money = coin; });
		Frames(1);
		Assert.True(coin.activeSelf);
	}

	[Fact]
	public void LabelsSwitchLanguageAndKeepTheChoice()
	{
		MenuTxt text = null;
		Build(() => { text = Add<MenuTxt>(Obj("meat")); Add<GUIText>(text.gameObject); text.txt = MenuTxt.GuiTxt.Meat; });
		// English is the default at font size 20. After LangChange to Ru, a label built later
		// starts in Russian, so the choice is kept.
		Frames(1);
		Assert.Equal("Meat", text.guiText.text);
		Assert.Equal(20, text.guiText.fontSize);
		text.SendMessage("LangChange", "Ru");
		Assert.Equal("Сьесть мясо", text.guiText.text);
		Build(() => { text = Add<MenuTxt>(Obj("fish")); Add<GUIText>(text.gameObject); text.txt = MenuTxt.GuiTxt.Fish; });
		Frames(1);
		Assert.Equal("Сьесть рыбку", text.guiText.text);
	}

	[Fact]
	public void PetTouchStrokesOnDragAndHitsOnTap()
	{
		GameObject cat = null, body = null;
		Build(() =>
		{
			Camera(Vector3.zero);
			cat = Obj("model");
			Clips(cat, "idle1", "strok", "hit");
			Add<AudioSource>(cat);
			body = Obj("body");
			body.transform.position = new Vector3(0, 0, 5);
			Add<Collider>(body);
			CatAnimation touch = Add<CatAnimation>(body);
			touch.Cat = cat;
			touch.strok = AudioClip.Create("purr", 1, 1, 1, false);
			touch.hit = AudioClip.Create("meow", 1, 1, 1, false);
		});
		Frames(1);
		// A drag of 30 across the body strokes with the purr sound for about 2 s before idle1
		// returns. A tap hits with the meow sound.
		Touch(body, 30, 0);
		Assert.Equal("strok", cat.animation.playing);
		Assert.Equal("purr", cat.audio.clip.name);
		Engine.Run(2.1f);
		Assert.Equal("idle1", cat.animation.playing);
		Touch(body);
		Assert.Equal("hit", cat.animation.playing);
		Assert.Equal("meow", cat.audio.clip.name);
	}

	[Fact]
	public void IdleLifeCrossFadesHalvesSpeedsAndHoldsScale()
	{
		GameObject pet = null;
		Build(() =>
		{
			pet = Obj("pet");
			Clips(pet, "a", "b");
			Add<AnimationRange>(pet).nameAnim = new[] { "b" };
			Add<AnimSpeed>(pet);
			Add<ScalePlay>(pet);
		});
		// AnimationRange starts clip b, AnimSpeed sets every state to half speed and ScalePlay
		// sets the y scale to 10. After another clip plays, b comes back within 1.1 s.
		Frames(1);
		Assert.Equal("b", pet.animation.playing);
		foreach (AnimationState state in pet.animation) Assert.Equal(0.5f, state.speed);
		Assert.Equal(10f, pet.transform.localScale.y);
		pet.animation.Play("a");
		Engine.Run(1.1f);
		Assert.Equal("b", pet.animation.playing);
	}

	[Theory]
	[InlineData(typeof(RotateCamera))]
	[InlineData(typeof(RotatesCamera))]
	public void CameraDragPansAndTurnsWithinLimits(Type script)
	{
		GameObject cam = null;
		Build(() =>
		{
			cam = Obj("cam");
			cam.transform.position = new Vector3(0, 0, 1);
			cam.transform.eulerAngles = new Vector3(0, 180, 0);
			cam.AddComponent(script);
		});
		Frames(1);
		// Both camera scripts should give the same result. A drag of (50, -10) moves z to 1.1 and
		// yaw to 185, and a large drag back stops at z 0.9 and yaw 165.
		Engine.Touch(TouchPhase.Moved, new Vector2(), new Vector2(50, -10));
		Frames(1);
		Assert.Equal(1.1f, cam.transform.position.z, 3);
		Assert.Equal(185f, cam.transform.eulerAngles.y, 3);
		Engine.Touch(TouchPhase.Moved, new Vector2(), new Vector2(-1000, 100));
		Frames(1);
		Assert.Equal(0.9f, cam.transform.position.z, 3);
		Assert.Equal(165f, cam.transform.eulerAngles.y, 3);
	}

	[Theory]
	[InlineData(typeof(AdvertisementManager), "LobbyDogs")]
	[InlineData(typeof(AdvertisementManagerCat), "LobbyCat")]
	[InlineData(typeof(AdvertisementManagerHoma), "LobbyHoma")]
	[InlineData(typeof(AdvertisementManagerOwl), "LobbyOwl")]
	[InlineData(typeof(AdvertisementManagerTur), "LobbyTurtle")]
	public void BannerShowsOnlyInThePetsLobby(Type manager, string lobby)
	{
		// Each manager shows the banner in its pet's lobby. Reclama with 'true' hides it and with
		// 'True' shows it again, and the Shop scene hides it.
		Scenes(name => Obj("ads").AddComponent(manager), lobby, "Shop");
		Application.LoadLevel(lobby);
		Frames(1);
		Assert.True(AdvertisementHandler.BannerShown);
		GameObject.Find("ads").SendMessage("Reclama", "true");
		Assert.False(AdvertisementHandler.BannerShown);
		GameObject.Find("ads").SendMessage("Reclama", "True");
		Assert.True(AdvertisementHandler.BannerShown);
		Application.LoadLevel("Shop");
		Frames(1);
		Assert.False(AdvertisementHandler.BannerShown);
	}

	[Fact]
	public void BackKeyShowsAnInterstitial()
	{
		Build(() => Add<main>(Obj("main")));
		Frames(1);
		// main initialises the ad library at start, and Escape shows one interstitial within two
		// frames.
		Assert.True(AppLift.AppBrain.Initialised);
		int shown = AppLift.AppBrain.GetAds().InterstitialsShown;
		Engine.KeyUp(KeyCode.Escape);
		Frames(2);
		Assert.Equal(shown + 1, AppLift.AppBrain.GetAds().InterstitialsShown);
	}

	[Fact]
	public void DebugMenuSpendsFoodAndClearsSaves()
	{
		PlayerPrefs.SetFloat("2MeatPl", 5);
		PlayerPrefs.SetInt("2Money", 20);
		Build(() => { Add<Menu>(Obj("menu")); Add<MenuTxr>(Obj("bar")); Room.Display(MenuInt.GuiTxt.Money); });
		Frames(1);
		// The debug button at (160, 110) spends 1 meat and gives 1 coin, and the one at (20, 20)
		// clears the saves.
		Engine.GuiClick(160, 110);
		Frames(1);
		Assert.Equal(4f, PlayerPrefs.GetFloat("2MeatPl"));
		Assert.Equal(21, PlayerPrefs.GetInt("2Money"));
		Engine.GuiClick(20, 20);
		Frames(1);
		Assert.False(PlayerPrefs.HasKey("2MeatPl"));
	}

	[Fact]
	public void HamsterLogicLogsEachCareMessage()
	{
		Build(() => Add<HomaLogic>(Obj("homa")));
		foreach (string message in new[] { "Play1", "Play2", "Play3", "Meat", "Fish", "Milk", "Heal" })
		{
			// Each care message must be the last line logged.
			GameObject.Find("homa").SendMessage(message);
			Assert.EndsWith(message + Environment.NewLine, log.ToString());
		}
	}
}
