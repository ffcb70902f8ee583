/*
 * Drives the game scripts through small Unity scenes on a simulated engine and checks what the
 * player would see. The areas covered are scene switching from the splash and lobby, the tilting
 * board, goal medals and the level-end screen, pickups and swipes, and the runner's platforms,
 * walker, health and windows. Character, weapon and skin selection are covered too. Scenes takes a
 * builder that is called with each scene's name, plus the ordered scene list, so a scene's index
 * is its place in that list. Build creates objects directly. Engine.Run advances time and Frames
 * steps whole frames, and results are read from PlayerPrefs, the loaded list, the log or
 * Engine.Drawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GamesTests : Scene
{
	/// <summary>
	/// Makes a named object with a Collider at the given point. Goals and pickups use trigger
	/// boxes, while the ball and the ground use solid ones.
	/// </summary>
	static Collider Box(string name, Vector3 at, bool trigger = false)
	{
		Collider box = Add<Collider>(Obj(name));
		box.transform.position = at;
		box.isTrigger = trigger;
		return box;
	}

	[Fact]
	public void ScenesLoadFromSplashButtonsAndMessages()
	{
		// The builder runs once per scene name. Lobby is second in the list, so it is level 1 as
		// checked below, and X gets no content.
		Scenes(name =>
		{
			// The splash loader waits 1 s before loading on, so the run to 0.9 s still shows only
			// Splash.
			if (name == "Splash") Add<LoadScene>(Obj("splash")).waitTime = 1;
			if (name == "Lobby") { Add<StartLevelBall>(Obj("ball")); Add<GameBtn>(Obj("game")); Add<LLoad>(Obj("load")); Add<LogicStart>(Obj("logic")).dellKey = true; }
			if (name == "Me") Add<LogicStart>(Obj("logic"));
		}, "Splash", "Lobby", "Me", "X");
		// The music object carries DontDestroy and must outlive every later load, as the last
		// checks confirm.
		Build(() => Add<DontDestroy>(Obj("music")));
		Application.LoadLevel(0);
		Engine.Run(0.9f);
		Assert.Equal(new[] { "Splash" }, loaded);
		// This key is set between the splash and lobby loads, and the lobby's LogicStart with
		// dellKey set is expected to delete it.
		PlayerPrefs.SetInt("2Money", 5);
		Engine.Run(0.2f);
		Assert.Equal("Lobby", Application.loadedLevelName);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(PlayerPrefs.HasKey("2Money"));
		// Each lobby receiver is tried in turn. The expected load list holds two more Lobby loads
		// from these three messages, and LevelRun is also checked through the log.
		GameObject.Find("game").SendMessage("OnClick");
		GameObject.Find("ball").SendMessage("LevelStart");
		GameObject.Find("load").SendMessage("LevelRun");
		Assert.Contains("LevelRun", log.ToString());
		GameObject.Find("load").SendMessage("Me");
		// The Me scene has its own LogicStart, which loads the level named in the message
		// argument.
		GameObject.Find("logic").SendMessage("LLevelName", "X");
		Assert.Equal(new[] { "Splash", "Lobby", "Lobby", "Lobby", "Me", "X" }, loaded);
		Assert.NotNull(GameObject.Find("music"));
		// Scene objects such as the game button are gone after X loads, while the music remains.
		Assert.Null(GameObject.Find("game"));
	}

	[Fact]
	public void StartButtonStartsTheTiltWhichStopsAtItsLimits()
	{
		GameObject board = null, button = null;
		// The builder assigns board and button each time Level1 is built, so after the replay
		// reload they point at the new objects.
		Scenes(name =>
		{
			board = Obj("board");
			Add<_Gyroscope>(board);
			button = Obj("start");
			Add<StartGame>(button).game = board;
		}, "Level1");
		Application.LoadLevel("Level1");
		// Tilting before the start button is pressed must leave the board level.
		Engine.Tilt(0, 1);
		Engine.Run(1);
		Assert.Equal(0f, board.transform.eulerAngles.x);
		// The click hides the start button and lets the board follow the tilt.
		button.SendMessage("OnClick");
		Assert.False(button.activeSelf);
		Engine.Run(3);
		// After 3 s of full tilt the x angle stops near 5 degrees. The opposite tilt stops near
		// 355, which is -5 wrapped into the 0 to 360 range.
		Assert.InRange(board.transform.eulerAngles.x, 5f, 5.3f);
		Engine.Tilt(0, -1);
		Engine.Run(6);
		Assert.InRange(board.transform.eulerAngles.x, 354.7f, 355.01f);
		// A sideways tilt turns the board about z instead, with the same limit.
		Engine.Tilt(-1, 0);
		Engine.Run(3);
		Assert.InRange(board.transform.eulerAngles.z, 5f, 5.3f);

		// The replay flag makes the same button reload Level1. The x check then reads the freshly
		// built board, which starts level.
		GameObject replay = button;
		button.SetActive(true);
		replay.GetComponent<StartGame>().replay = true;
		replay.SendMessage("OnClick");
		Assert.Equal(new[] { "Level1", "Level1" }, loaded);
		Assert.Equal(0f, board.transform.eulerAngles.x);
	}

	/// <summary>
	/// Finishing in 29, 35, 45 or 60 s is expected to earn 3, 2, 1 or 0 medals.
	/// </summary>
	[Theory]
	[InlineData(29, 3)]
	[InlineData(35, 2)]
	[InlineData(45, 1)]
	[InlineData(60, 0)]
	public void GoalGradesTheTimeIntoMedals(int seconds, int medal)
	{
		GameObject win = null;
		Collider ball = null;
		Scenes(name =>
		{
			// Only Level2 gets content; Menu exists so that Escape has a scene to go to.
			if (name != "Level2") return;
			win = Obj("win");
			win.SetActive(false);
			Add<EndGameTrigger>(Box("goal", new Vector3(10, 0, 0), true).gameObject).YouWin = win;
			ball = Box("ball", Vector3.zero);
		}, "Menu", "Level2");
		Application.LoadLevel("Level2");
		Engine.Run(seconds);
		// Moving the ball into the goal's trigger box ends the level on the next frame.
		ball.transform.position = new Vector3(10, 0, 0);
		Frames(1);
		// The level's key holds the time and the medal joined by '|', with the time within 0.1 s
		// of the time run.
		string[] saved = PlayerPrefs.GetString("Level2").Split('|');
		Assert.InRange(float.Parse(saved[0]), seconds - 0.1f, seconds + 0.1f);
		Assert.Equal(medal.ToString(), saved[1]);
		Assert.True(win.activeSelf);
		// Once the goal is reached, the ball is removed and the hidden win panel is shown.
		Assert.Null(GameObject.Find("ball"));
		Engine.KeyUp(KeyCode.Escape);
		Frames(1);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelEndShowsTheSavedTimeAndStars()
	{
		GameObject[] stars = null;
		GameObject time = null;
		Scenes(name =>
		{
			stars = new[] { Obj("s1"), Obj("s2"), Obj("s3") };
			foreach (GameObject star in stars) star.SetActive(false);
			time = Obj("time");
			Add<UILabel>(time).text = "none";
			LevelEndScore score = Add<LevelEndScore>(Obj("score"));
			score.star1_GO = stars[0];
			score.star2_GO = stars[1];
			score.star3_GO = stars[2];
			score.time_GO = time;
		}, "Menu", "Level1", "Level2");
		// A time that fails to parse must leave the label at its placeholder.
		PlayerPrefs.SetString("Level1", "oops|3");
		Application.LoadLevel("Level1");
		Assert.Equal("none", Label(time));
		// Level3 is not in the scene list, and neither this load nor the bad save may set
		// MaxLevel.
		Application.LoadLevel("Level3");
		Assert.Equal("none", Label(time));
		Assert.False(PlayerPrefs.HasKey("MaxLevel"));
		// With a save of 12.34 s and 2 medals, the label shows one decimal, two of the three stars
		// turn on and MaxLevel becomes 2.
		PlayerPrefs.SetString("Level2", "12.34|2");
		Application.LoadLevel("Level2");
		Assert.Equal("Time: 12.3", Label(time));
		Assert.True(stars[0].activeSelf && stars[1].activeSelf && !stars[2].activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("MaxLevel"));
	}

	[Fact]
	public void PickupsTexturesAndSwipes()
	{
		// The money key starts at 7 and SelectBall at 1. So the ball should get the second
		// texture, blue, and the star should add 10 coins to reach 17.
		PlayerPrefs.SetInt("5Money", 7);
		PlayerPrefs.SetInt("SelectBall", 1);
		Collider ball = null;
		AnimationPlay swipes = null;
		Build(() =>
		{
			Add<StarReplase>(Box("star", new Vector3(3, 0, 0), true).gameObject);
			ball = Box("ball", Vector3.zero);
			Add<Renderer>(ball.gameObject);
			Add<StartBall>(ball.gameObject)._bumpMap = new Texture[] { new Texture2D(1, 1) { name = "red" }, new Texture2D(1, 1) { name = "blue" } };
			Add<Renderer>(Obj("floor"));
			Add<LoadTxtr>(GameObject.Find("floor")).txr = new[] { new Texture2D(1, 1) { name = "grass" } };
			swipes = Add<AnimationPlay>(Obj("swipes"));
			// Two flags for the swipe checker. The code built from the swipes is checked and is
			// also drawn on screen.
			swipes.cbool = new bool[2];
		});
		Frames(1);
		Assert.Equal("blue", ball.renderer.material.mainTexture.name);
		Assert.Equal("grass", GameObject.Find("floor").renderer.material.mainTexture.name);
		// Moving the ball onto the trigger star collects and destroys it on the next frame.
		ball.transform.position = new Vector3(3, 0, 0);
		Frames(1);
		Assert.Equal(17, PlayerPrefs.GetInt("5Money"));
		Assert.Null(GameObject.Find("star"));

		// Five horizontal swipes of one frame each, one of them only 0.1 long, are expected to
		// give the code x-xx together.
		foreach (float dx in new[] { 5f, 5f, -5f, 0.1f, 5f })
		{
			Engine.Touch(TouchPhase.Moved, new Vector2(), new Vector2(dx, 0));
			Frames(1);
		}
		Assert.Equal("x-xx", swipes.code);
		Assert.Contains(Engine.Drawn, item => item.EndsWith(" x-xx"));
	}

	[Fact]
	public void RunnerLevelPlacesPlatformsToTheRight()
	{
		Build(() =>
		{
			GenerateLevel level = Add<GenerateLevel>(Obj("generator"));
			level.startGr = Obj("start").transform;
			level.levelGr = Obj("platform").transform;
			// A width of 3 is expected to place three platform clones at x 1, 4 and 7, each with y
			// from 0 to 4, plus the start piece at x 0.
			level.widthLevel = 3;
		});
		Frames(1);
		var xs = new List<float>();
		// Clones are found by the engine's (Clone) naming and are compared in the order the engine
		// lists them.
		foreach (GameObject go in Engine.AllObjects)
			if (go.name == "platform(Clone)") { xs.Add(go.transform.position.x); Assert.InRange(go.transform.position.y, 0, 4); }
		Assert.Equal(new[] { 1f, 4f, 7f }, xs);
		Assert.Contains(Engine.AllObjects, go => go.name == "start(Clone)" && go.transform.position.x == 0);
	}

	[Fact]
	public void WalkerFallsAndJumpsOnlyWhenGrounded()
	{
		GameObject hero = null;
		Build(() =>
		{
			// The ground is scaled 20 wide and 1 thick and is centred half a unit below y 0.
			Box("ground", new Vector3(0, -0.5f, 0)).transform.localScale = new Vector3(20, 1, 20);
			hero = Obj("hero");
			hero.transform.position = new Vector3(0, 3, 0);
			Add<FPSWalker>(hero);
		});
		Frames(1);
		// Jump sent while the hero is still in the air has no effect, so it keeps falling below
		// its start height.
		hero.SendMessage("Jump");
		Frames(1);
		Assert.True(hero.transform.position.y < 3);
		Engine.Run(1);
		Assert.True(hero.transform.position.y > 0.6f);
		// After landing, the hero is expected to rest at y 0.5.
		Engine.Run(2);
		Assert.Equal(0.5f, hero.transform.position.y, 3);
		hero.transform.position = new Vector3(30, 0.5f, 0); // off the edge: the fall starts slowly
		Frames(1);
		Assert.True(hero.transform.position.y > 0.4f);
		hero.transform.position = new Vector3(0, 0.5f, 0); // back on the ground
		Frames(1);
		// A held Jump button on the ground lifts the hero within two frames.
		Engine.HoldButton("Jump");
		Frames(2);
		Assert.True(hero.transform.position.y > 0.6f);
	}

	[Fact]
	public void RunnerHealthDeathAndWinWindows()
	{
		ProgressController progress = null;
		Scenes(name =>
		{
			Obj("hero").tag = "Player";
			progress = Add<ProgressController>(Obj("progress"));
		}, "Run");
		Application.LoadLevel("Run");
		Frames(1);
		// The sequence is one disk, then damage, damage, heal, damage. The hero survives this, and
		// one more hit kills it.
		progress.AddDisk();
		progress.TakeDamage();
		progress.TakeDamage();
		progress.Heal();
		progress.TakeDamage();
		// The hero's x of 12.5 is the distance reported, shown as 12 metres in the death window.
		GameObject.Find("hero").transform.position = new Vector3(12.5f, 0, 0);
		Frames(1);
		Assert.NotNull(GameObject.Find("hero"));
		progress.TakeDamage();
		Frames(1);
		Assert.Null(GameObject.Find("hero"));
		Assert.Contains(Engine.Drawn, item => item.StartsWith("Window 1"));
		Assert.Contains(Engine.Drawn, item => item.Contains("пробежал 12 метров"));
		// This click lands on a button of the death window and is expected to save the disk count
		// of 1.
		Engine.GuiClick(400, 270);
		Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("currentDisk"));

		// The reload rebuilds the scene, so progress now refers to the new controller.
		Application.LoadLevel("Run");
		Frames(1);
		progress.SendMessage("LevelWin");
		Frames(1);
		Assert.Null(GameObject.Find("hero"));
		Assert.Contains(Engine.Drawn, item => item.Contains("Ты сделал это!"));
		// The win window must be drawn without any logged error.
		Assert.Equal("", errors.ToString());
		Engine.GuiClick(400, 350); // the quit button, below the hangar button
		Frames(1);
		Assert.True(Engine.QuitRequested);
	}

	/// <summary>
	/// Builds a character selector with one hero per cost, named hero0, hero1 and so on. hero1
	/// carries Axe02 and every other hero Axe01. The three label fields are set by name through
	/// reflection, each to a new UILabel.
	/// </summary>
	wpplayer Characters(params int[] costs)
	{
		wpplayer select = Add<wpplayer>(Obj("select"));
		select.monsterGO = new wpplayer.PlayersClass[costs.Length];
		for (int i = 0; i < costs.Length; i++)
			select.monsterGO[i] = new wpplayer.PlayersClass { playerGO = Obj("hero" + i), playerName = "hero" + i, costPlayer = costs[i], wpIndex = i == 1 ? "Axe02" : "Axe01" };
		foreach (string label in new[] { "l_money", "l_name", "l_select" })
			typeof(wpplayer).GetField(label).SetValue(select, Add<UILabel>(Obj(label)));
		select.btnPlay = Obj("play");
		select.btnUnlock = Obj("unlock");
		return select;
	}

	[Fact]
	public void CharacterSelectBrowsesBuysAndLoadsOnlyBought()
	{
		PlayerPrefs.SetInt("moneyRun", 100);
		wpplayer select = null;
		// The costs are 0, 50 and 500 against 100 coins, so the first hero is free, the second
		// affordable and the third not.
		Scenes(name => { if (name == "Select") select = Characters(0, 50, 500); }, "Select", "X");
		Application.LoadLevel("Select");
		Assert.True(select.monsterGO[0].playerGO.activeSelf && select.btnPlay.activeSelf);
		select.SendMessage("RightPlayer");
		Assert.True(select.monsterGO[1].playerGO.activeSelf && !select.monsterGO[0].playerGO.activeSelf);
		Assert.Equal("Unlock    50 $", select.l_select.text);
		// Loading is refused while the shown hero is not bought.
		select.SendMessage("LoadFirstLevel", "X");
		Assert.Equal("Select", Application.loadedLevelName);
		select.SendMessage("BuyPlayer");
		Assert.Equal("50 $", select.l_money.text);
		Assert.True(select.btnPlay.activeSelf && !select.btnUnlock.activeSelf);
		select.SendMessage("RightPlayer");
		// Buying the 500 hero with the remaining 50 coins must fail.
		select.SendMessage("BuyPlayer");
		Assert.False(select.monsterGO[2].buyPlayer);
		select.SendMessage("LeftPlayer");

		// A reload builds a new selector, which must read back the 50 coins and the bought second
		// hero from saved data.
		Application.LoadLevel("Select");
		Assert.Equal(50, select.money);
		Assert.True(select.monsterGO[1].buyPlayer);
		// With a bought hero chosen, the load goes ahead and saves the hero's index.
		select.monIndex = 1;
		select.SendMessage("LoadFirstLevel", "X");
		Assert.Equal("X", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("monIndex"));
	}

	[Fact]
	public void WeaponInHandFollowsTheChosenCharacter()
	{
		wpcontrol control = null;
		Build(() =>
		{
			// Two free heroes: hero0 wants Axe01 and hero1 Axe02, matching the weapon objects by
			// name.
			wpplayer select = Characters(0, 0);
			wpgroup group = Add<wpgroup>(Obj("weapons"));
			group.weapons = new[] { Obj("Axe01").transform, Obj("Axe02").transform };
			control = Add<wpcontrol>(Obj("control"));
			control.buttonInterface = select;
			control.weaponGroup = group;
			control.weaponHand = Obj("hand").transform;
			control.weaponHand.position = new Vector3(1, 2, 3);
		});
		// At start, a clone of the first hero's weapon hangs under the hand.
		Assert.Equal("Axe01(Clone)", control.currentweapon.name);
		Assert.Equal(control.weaponHand, control.currentweapon.parent);
		control.buttonInterface.monIndex = 1;
		// Changing to hero1 swaps in an Axe02 clone at the hand's height. The hand keeps a single
		// child, so the old weapon is gone.
		control.SendMessage("ChangeWeaponPL");
		Assert.Equal("Axe02(Clone)", control.currentweapon.name);
		Assert.Equal(2f, control.currentweapon.position.y);
		Assert.Single(control.weaponHand.Cast());
	}

	[Fact]
	public void PickedCharacterShowsAndButtonsSendMessages()
	{
		SelectPlayer selector = null;
		GameObject[] skins = null;
		Build(() =>
		{
			selector = Add<SelectPlayer>(Obj("selector"));
			selector.pers = new[] { Obj("p0"), Obj("p1"), Obj("p2") };
			UIButtonMessagePers pick = Add<UIButtonMessagePers>(Obj("pick"));
			pick.target = selector.gameObject;
			// The pick button targets the selector with index 2, so a click should show only the
			// third character.
			pick.idPers = 2;
			skins = new[] { Obj("body"), null };
			// The arm is made a child of the body so that includeChildren can be tested.
			skins[1] = Obj("arm", skins[0]);
			foreach (GameObject part in skins) { Add<Renderer>(part); Add<pcolor>(part).textureColor = new Texture[] { new Texture2D(1, 1) { name = "gold" } }; }
			BtnMessage send = Add<BtnMessage>(Obj("skin"));
			send.target = skins[0];
			send.functionName = "ChangeSkinPL";
		});
		Frames(1);
		Assert.True(selector.pers[0].activeSelf && !selector.pers[1].activeSelf);
		GameObject.Find("pick").SendMessage("OnClick");
		Assert.True(selector.pers[2].activeSelf && !selector.pers[0].activeSelf);

		// Without includeChildren only the target body gets the gold texture; with it, the child
		// arm does too.
		GameObject.Find("skin").SendMessage("OnClick");
		Assert.Equal("gold", skins[0].renderer.material.mainTexture.name);
		Assert.Null(skins[1].renderer.material.mainTexture);
		GameObject.Find("skin").GetComponent<BtnMessage>().includeChildren = true;
		GameObject.Find("skin").SendMessage("OnClick");
		Assert.Equal("gold", skins[1].renderer.material.mainTexture.name);
	}
}

static class TransformList
{
	/// <summary>
	/// Lists a transform's direct children so that Assert.Single can count them.
	/// </summary>
	public static IEnumerable<Transform> Cast(this Transform t) { foreach (Transform child in t) yield return child; }
}
