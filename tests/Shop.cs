/*
 * Tests the pet room's shop end to end. A "Lobby" scene is built through the host's builder with
 * coin and weight labels, a shop toggle, toys, a BuyApply shop with six product lists and two wall
 * items. The tests then drive the shop by SendMessage. They check the saved PlayerPrefs keys, all
 * of which begin with "2" as the tests write them, and they check which objects are active. Room
 * must run before any of the shop fields are read.
 */
using System;
using UnityEngine;
using Xunit;

public class ShopTests : Scene
{
	/// <summary>
	/// These are rebound by Room's builder each time "Lobby" loads, so after a reload they point to
	/// the rebuilt objects, not the old ones.
	/// </summary>
	BuyApply shop;
	GameObject shopPanel, gamePanel, camera, notice, money;

	/// Two products: textures for one object (a wall) or two objects of which one shows (a hat).
	static BuyApply.Product[] Products(string kind, bool textures = false)
	{
		var products = new BuyApply.Product[2];
		for (int i = 0; i < 2; i++)
		{
			// With textures set, the second product reuses the first product's object, so both
			// differ only in texture. For example, wall gives two entries on "wall0" with
			// wallTexture0 and wallTexture1. Without textures, the products are two separate
			// objects, "hat0" and "hat1".
			GameObject go = textures && i > 0 ? products[0]._go : Obj(kind + i);
			// On the shared object the second pass already finds a renderer, so none is added
			// twice.
			if (!go.renderer) Add<Renderer>(go);
			products[i] = new BuyApply.Product { _go = go, _bumpMap = new Texture2D(1, 1) { name = kind + "Texture" + i } };
		}
		return products;
	}

	/// The room with its shop: coins shown first, then weight, as the scene's search may find them.
	void Room()
	{
		// The builder runs again on every load of "Lobby", so each reload recreates every object
		// below from scratch.
		Scenes(name =>
		{
			money = Obj("Money");
			Add<UILabel>(money);
			Add<MenuInt>(money).txt = MenuInt.GuiTxt.Money;
			Add<UILabel>(Obj("Weight"));
			Add<MenuInt>(GameObject.Find("Weight")).txt = MenuInt.GuiTxt.Weight;
			camera = Obj("Camera");
			// The shop turns this yaw to 220 when it opens and back to 180 when it closes.
			camera.transform.eulerAngles = new Vector3(0, 180, 0);
			shopPanel = Obj("shopPanel");
			gamePanel = Obj("gamePanel");
			ShopGO toggle = Add<ShopGO>(Obj("ShopGO"));
			toggle.sEnable = shopPanel;
			toggle.gEnable = gamePanel;
			toggle.cam = Add<Camera>(camera);
			GamesPlay games = Add<GamesPlay>(Obj("games"));
			games.goPlay = new[] { Obj("ball"), Obj("mouse") };
			shop = Add<BuyApply>(Obj("_Shop"));
			shop.ShopGO = toggle.gameObject;
			shop.btnBuy = Obj("buy");
			shop.btnApply = Obj("apply");
			shop.lblMoney = Obj("price");
			Add<UILabel>(shop.lblMoney);
			// The notice starts hidden; DontMoney on it is expected to hide it again about three
			// seconds after it shows.
			notice = shop.dontMoney = Obj("notice");
			notice.SetActive(false);
			Add<DontMoney>(notice);
			// The clip's name "error" is what the failed purchase is later checked for on the
			// "NGUI Sound" object.
			shop.audioClip = AudioClip.Create("error", 1, 1, 1, false);
			shop.wall = Products("wall", true);
			shop.floor = Products("floor", true);
			shop.carpet = Products("carpet");
			shop.hat = Products("hat");
			shop.collar = Products("collar");
			shop.catSkin = Products("skin", true);
			// There are two wall items at 30 coins each, named WallItem0 and WallItem1 so that
			// WallItem can find them.
			for (int id = 0; id < 2; id++) Item(shopPanel, "Wall", id, 30);
		}, "Lobby");
		Application.LoadLevel("Lobby");
		Frames(1);
	}

	/// <summary>
	/// Builds a tagged shop button with a "tick" child and a "cost" label child, both under the
	/// item.
	/// </summary>
	static BtnShopClick Item(GameObject panel, string tag, int id, int cost)
	{
		GameObject go = Obj(tag + "Item" + id, panel);
		go.tag = tag;
		BtnShopClick item = Add<BtnShopClick>(go);
		item.id = id;
		item.cost = cost;
		item.galochka = Obj("tick", go);
		item.lblCost = Obj("cost", go);
		Add<UILabel>(item.lblCost);
		return item;
	}

	static BtnShopClick WallItem(int id) { return GameObject.Find("WallItem" + id).GetComponent<BtnShopClick>(); }

	[Fact]
	public void ShopMessageSwapsPanelsAndClosingReappliesChoices()
	{
		Room();
		Assert.False(shopPanel.activeSelf);
		// Opening turns the camera 40 degrees and swaps the active panels.
		GameObject.Find("ShopGO").SendMessage("Shop");
		Assert.True(shopPanel.activeSelf);
		Assert.False(gamePanel.activeSelf);
		Assert.Equal(220f, camera.transform.eulerAngles.y);
		// The choice is saved while the shop is open, which shows that closing re-reads saved
		// choices rather than keeping what was shown.
		PlayerPrefs.SetInt("2Wall", 1);
		GameObject.Find("ShopGO").SendMessage("Shop");
		Assert.False(shopPanel.activeSelf);
		Assert.True(gamePanel.activeSelf);
		Assert.Equal(180f, camera.transform.eulerAngles.y);
		Assert.Equal("wallTexture1", shop.wall[0]._go.renderer.material.mainTexture.name);
	}

	[Fact]
	public void BuyingSpendsSavedCoinsAndSurvivesAReload()
	{
		// Exactly enough coins for one 30-coin wall, so the first purchase leaves 0.
		PlayerPrefs.SetInt("2Money", 30);
		Room();
		GameObject.Find("ShopGO").SendMessage("Shop");
		Assert.Equal("30", Label(WallItem(1).lblCost));
		WallItem(0).SendMessage("OnClick");
		// Selecting a second item moves the tick, so only the last clicked item is chosen.
		WallItem(1).SendMessage("OnClick");
		Assert.False(WallItem(0).galochka.activeSelf);
		Assert.True(WallItem(1).galochka.activeSelf);
		Assert.True(shop.btnBuy.activeSelf && !shop.btnApply.activeSelf);
		Assert.Equal("30$", Label(shop.lblMoney));

		shop.SendMessage("BuyBtn");
		Assert.Equal(0, PlayerPrefs.GetInt("2Money"));
		Assert.Equal("0", Label(money));
		Assert.Equal("true", PlayerPrefs.GetString("2payWall1"));
		Assert.Equal(1, PlayerPrefs.GetInt("2Wall"));
		Assert.False(shopPanel.activeSelf);

		// After the reload, the bought texture and the paid state come only from the saved prefs.
		Application.LoadLevel("Lobby");
		Frames(1);
		Assert.Equal("wallTexture1", shop.wall[0]._go.renderer.material.mainTexture.name);
		GameObject.Find("ShopGO").SendMessage("Shop");
		Assert.False(WallItem(1).lblCost.activeSelf);
		Assert.True(WallItem(0).lblCost.activeSelf);
		WallItem(1).SendMessage("OnClick");
		Assert.True(shop.btnApply.activeSelf && !shop.btnBuy.activeSelf);
		// With 0 coins, buying item 0 must fail: the notice shows, the error clip plays, no pay
		// key is saved and the shop stays open.
		WallItem(0).SendMessage("OnClick");
		shop.SendMessage("BuyBtn");
		Assert.True(notice.activeSelf);
		Assert.Equal("error", GameObject.Find("NGUI Sound").audio.lastPlayed.name);
		Assert.False(PlayerPrefs.HasKey("2payWall0"));
		Assert.True(shopPanel.activeSelf);
		Engine.Run(3.1f);
		Assert.False(notice.activeSelf);

		// Apply saves the last clicked id, which is 0 here, and closes the shop.
		shop.SendMessage("ApplyBtn");
		Assert.Equal(0, PlayerPrefs.GetInt("2Wall"));
		Assert.False(shopPanel.activeSelf);
	}

	[Fact]
	public void RoomShowsTheSavedChoices()
	{
		// Choice 1 is saved for every kind, including the toys.
		foreach (string kind in new[] { "Wall", "Floor", "Carpet", "Hat", "Collar", "Skin", "Play" }) PlayerPrefs.SetInt("2" + kind, 1);
		Room();
		Assert.Equal("floorTexture1", shop.floor[1]._go.renderer.material.mainTexture.name);
		Assert.Equal("skinTexture1", shop.catSkin[1]._go.renderer.material.mainTexture.name);
		foreach (BuyApply.Product[] only in new[] { shop.carpet, shop.hat, shop.collar })
			Assert.True(only[1]._go.activeSelf && !only[0]._go.activeSelf);
		Assert.True(GameObject.Find("mouse").activeSelf);
		// GameObject.Find skips inactive objects, so a null result means "ball" was hidden.
		Assert.Null(GameObject.Find("ball"));
	}

	[Theory]
	[InlineData(typeof(ProductWall), "Wall", "idWall")]
	[InlineData(typeof(ProductFloor), "Floor", "_id")]
	[InlineData(typeof(ProductCarpet), "Carpet", "_id")]
	[InlineData(typeof(ProductHat), "Hat", "_id")]
	[InlineData(typeof(ProductCollar), "Collar", "_id")]
	[InlineData(typeof(ProductSkin), "Skin", "_id")]
	[InlineData(typeof(ProductPlay), "Play", "_id")]
	public void ItemShowsPriceUnlessPaidAndTicksTheChosenOne(Type script, string tag, string idField)
	{
		PlayerPrefs.SetString("2pay" + tag + "1", "true");
		PlayerPrefs.SetInt("2" + tag, 1);
		Component[] items = new Component[2];
		Build(() =>
		{
			for (int id = 0; id < 2; id++)
			{
				GameObject go = Obj("item" + id);
				items[id] = go.AddComponent(script);
				// The fields are set by reflection, so the field names passed in must match each
				// script's public fields.
				script.GetField(idField).SetValue(items[id], id);
				script.GetField("costGO").SetValue(items[id], Obj("cost", go));
				script.GetField("galochlaGO").SetValue(items[id], Obj("tick", go));
			}
		});
		GameObject Part(int id, string name) { return (GameObject)script.GetField(name).GetValue(items[id]); }
		// Item 1 is both paid and chosen, so it hides its price and shows its tick; item 0 does
		// the opposite.
		Assert.True(Part(0, "costGO").activeSelf && !Part(0, "galochlaGO").activeSelf);
		Assert.True(!Part(1, "costGO").activeSelf && Part(1, "galochlaGO").activeSelf);
	}

	[Fact]
	public void PanelsTabsGridAndToggles()
	{
		GameObject tab = null, other = null, grid = null, target = null, item = null;
		GameObject[] pages = null;
		Build(() =>
		{
			tab = Obj("tab");
			other = Obj("other");
			ShopBtnPanel button = Add<ShopBtnPanel>(Obj("button"));
			button.pEnable = tab;
			button.pDisable = new[] { tab, other };
			pages = new[] { Obj("page0"), Obj("page1") };
			Add<SelectBay>(Obj("select")).shopPay = pages;
			// With CNT at 1, only page 1 should show.
			GameObject.Find("select").GetComponent<SelectBay>().CNT = 1;
			GameObject panel = Obj("panel");
			panel.transform.position = new Vector3(5, 0, 0);
			Add<UIDraggablePanel>(panel);
			grid = Obj("grid", panel);
			Add<UIGrid>(grid);
			item = Obj("prefab");
			ItmAdd add = Add<ItmAdd>(Obj("itemAdd"));
			add.rootGrid = grid;
			add.item = new[] { item, item };
			target = Obj("target");
			Add<EnableObj>(Obj("toggle")).target = target;
		});
		// The panel is moved before the first frame, and the test expects it back at x 5
		// afterwards.
		GameObject.Find("panel").transform.position = new Vector3(9, 0, 0);
		Frames(1);
		Assert.False(target.activeSelf);
		Assert.True(pages[1].activeSelf && !pages[0].activeSelf);
		Assert.Equal(5f, GameObject.Find("panel").transform.position.x);
		Transform[] cells = grid.GetComponentsInChildren<Transform>();
		// GetComponentsInChildren includes the grid itself, so the count is the grid plus the two
		// added cells, and the cells are 200 apart on x.
		Assert.Equal(3, cells.Length);
		Assert.Equal(200f, cells[2].position.x - cells[1].position.x);
		GameObject.Find("button").SendMessage("OnClick");
		// The tab is in both lists yet ends up active, so the disable step must come before the
		// enable step.
		Assert.True(tab.activeSelf && !other.activeSelf);
		GameObject.Find("toggle").SendMessage("EnObj");
		Assert.True(target.activeSelf);
	}
}
