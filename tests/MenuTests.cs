/*
 * Plays the main menu through its buttons. Menu() is registered as the builder for the "menu"
 * scene, so each Load("menu") rebuilds the new-game, rating and lake info windows. Tests then call
 * btn_main, Result and LakeInfo handlers directly, after Kit.Click has chosen which button counts
 * as pressed. Money, unlocked lakes, ad timing, saved totals and language are set through Global
 * and PlayerPrefs before the scene loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests
{
	/// <summary>
	/// This is looked up on each use because every menu load builds a new btn_main.
	/// </summary>
	static btn_main B => Object.FindObjectOfType<btn_main>();
	static GameObject G(string name) => GameObject.Find(name);
	static float Alpha(string name) => G(name).GetComponent<Image>().color.a;
	/// <summary>
	/// Each group gets its own tag (shop, img_car, menu1, lunka) and is placed under the window it
	/// belongs to.
	/// </summary>
	static GameObject Tagged(string name, string tag, GameObject parent, Type t) { var g = Kit.Obj(name, parent, typeof(RectTransform), t); g.tag = tag; return g; }
	static GameObject Hidden(GameObject g) { g.SetActive(false); return g; }

	// What lng, btn_main, UI_shooter, Result and LakeInfo look up in the menu.
	static void Menu()
	{
		Kit.Obj("ads", null, typeof(AdmobUIManagerNEW));
		Kit.Obj("lng", null, typeof(lng));
		Kit.Obj("UI", null, typeof(UI_shooter));
		var b = Kit.Obj("btn_main", null, typeof(btn_main)).GetComponent<btn_main>();
		Kit.Sound(Kit.Obj("click5"));
		Kit.Sound(Kit.Obj("money"));
		Kit.Text("1btn_single_txt");
		Kit.Text("money_txt");
		b.menu = Kit.Obj("menu");
		b.newGame = Kit.Obj("newGame");
		for (int i = 1; i <= 6; i++) Tagged("btnLake_" + i, "shop", b.newGame, typeof(Button));
		for (int i = 2; i <= 6; i++) Tagged("lock_" + i, "img_car", b.newGame, typeof(Image)).GetComponent<Image>().enabled = false;
		for (int i = 0; i <= 8; i++) Tagged("t" + i, "menu1", b.newGame, typeof(Text));
		for (int i = 1; i <= 4; i++) Tagged("lunka" + i, "lunka", b.newGame, typeof(Image));
		// The windows start hidden, and the handlers under test show them.
		Hidden(b.newGame);
		Kit.Obj("fishwnd", null, typeof(FishWnd));
		var r = Kit.Obj("rating", null, typeof(Result)).GetComponent<Result>();
		r.wnd = Kit.Obj("ratingWnd");
		foreach (string n in new[] { "wnd0_txt", "btnResultText" }) Kit.Text(n, r.wnd);
		for (int i = 1; i <= 3; i++) foreach (string p in new[] { "", "1", "2" }) Kit.Text(p + "wnd" + i + "_txt", r.wnd);
		Hidden(r.wnd);
		var li = Kit.Obj("lakeinfo", null, typeof(LakeInfo)).GetComponent<LakeInfo>();
		li.wnd = Kit.Obj("lakeWnd");
		li.ttl = Kit.Text("ttl", li.wnd).gameObject;
		li.weight = Kit.Text("weight", li.wnd).gameObject;
		li.desc = Kit.Text("desc", li.wnd).gameObject;
		li.desc2 = Kit.Text("desc2", li.wnd).gameObject;
		li.img = Kit.Image("img", li.wnd).gameObject;
		Kit.Text("btnResultText", li.wnd);
		Kit.Text("btnResultText1", li.wnd);
		Hidden(li.wnd);
	}

	/// <summary>
	/// A load takes effect on the next frame, as the preloader check after one Step shows. The
	/// second frame runs the freshly built scene once before the test goes on.
	/// </summary>
	static void Load(string scene) { Application.LoadLevel(scene); Engine.Step(2); }
	// The ad network has no interstitial ready, so no ad is due.
	static void NoFill() => AppodealAds.Unity.Api.Appodeal.Reset();
	/// <summary>
	/// Escape is held for exactly one frame, so it counts as a single press.
	/// </summary>
	static void Escape() { Input.SetKey(KeyCode.Escape, true); Engine.Step(); Input.SetKey(KeyCode.Escape, false); }

	[Fact]
	public void NewGameOnPricedLakeLocksDearLakesPaysAndLoadsPreloader()
	{
		Kit.Reset();
		Global.LANGUAGE = 2; Global.MONEY = 10; Global.AllowLevel = 1; Global.GTIME_HOUR = 5;
		Kit.OnScene("menu", Menu);
		Load("menu");
		NoFill();
		Assert.Equal("10", Kit.Read("money_txt"));

		// With AllowLevel 1, lake 2 can be chosen while lakes 3 to 6 stay locked, their lock
		// images at alpha 0.6. The selected time option's lunka shows at alpha 1 and the other at
		// 0.5.
		B.btnNewGame();
		Assert.False(B.menu.activeSelf);
		Assert.True(B.newGame.activeSelf);
		Assert.True(G("btnLake_2").GetComponent<Button>().interactable);
		Assert.False(G("lock_2").GetComponent<Image>().enabled);
		for (int i = 3; i <= 6; i++)
		{
			Assert.False(G("btnLake_" + i).GetComponent<Button>().interactable);
			Assert.True(G("lock_" + i).GetComponent<Image>().enabled);
			Assert.Equal(0.6f, Alpha("lock_" + i));
		}
		Assert.Equal("Choose location for fishing", Kit.Read("t0"));
		Assert.Equal("Back", Kit.Read("t8"));
		Assert.Equal(1f, Alpha("lunka1"));
		Assert.Equal(0.5f, Alpha("lunka2"));

		// The clicked name picks the option: btnTime_2 makes GTIME_HOUR 10 and swaps which lunka
		// image is highlighted.
		Kit.Click("btnTime_2");
		B.btnGameType2();
		Assert.Equal(10f, Global.GTIME_HOUR);
		Assert.Equal(0.5f, Alpha("lunka1"));
		Assert.Equal(1f, Alpha("lunka2"));

		// Lake 2 lies one past AllowLevel 1, so choosing it costs 5 of the 10 coins, raises
		// AllowLevel to 2 and plays the money sound. The preloader loads on the next frame.
		Kit.Click("btnLake_2");
		B.btnGameType1();
		Assert.Equal(2, Global.Lake);
		Assert.Equal(5, Global.MONEY);
		Assert.Equal(2, Global.AllowLevel);
		Assert.True(G("money").GetComponent<AudioSource>().isPlaying);
		Assert.False(B.newGame.activeSelf);
		Engine.Step();
		Assert.Equal("preloader", Application.loadedLevelName);
	}

	[Fact]
	public void OpenLakeWithAdDueIsFreeAndShowsAdBeforePreloader()
	{
		Kit.Reset();
		// AllowLevel 3 already covers lake 2, so choosing it costs nothing and only the click
		// sounds. With an ad due, the menu stays loaded until the ad closes within 505 frames.
		Global.MONEY = 10; Global.AllowLevel = 3;
		Kit.OnScene("menu", Menu);
		Load("menu");
		Kit.AdDue();
		B.btnNewGame();
		Kit.Click("btnLake_2");
		B.btnGameType1();
		Assert.Equal(10, Global.MONEY);
		Assert.Equal(3, Global.AllowLevel);
		Assert.True(G("click5").GetComponent<AudioSource>().isPlaying);
		Engine.Step();
		Assert.Equal("menu", Application.loadedLevelName);
		Engine.Step(505);
		Assert.Equal("preloader", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeWithAdDueShowsAdThenLeavesLakeForMenuAndMenuQuits()
	{
		Kit.Reset();
		int quits = 0;
		Action q = () => quits++;
		// The lake only needs the ad manager and UI for Escape to reach the menu.
		Kit.OnScene("lake1-1", () => { Kit.Obj("ads", null, typeof(AdmobUIManagerNEW)); Kit.Obj("UI", null, typeof(UI_shooter)); });
		Kit.OnScene("menu", Menu);
		Load("lake1-1");
		Kit.AdDue();
		// With an ad due, Escape in the lake waits for the ad before loading the menu.
		Escape();
		Assert.Equal("lake1-1", Application.loadedLevelName);
		Engine.Step(505);
		Assert.Equal("menu", Application.loadedLevelName);

		Engine.Step();
		Kit.AdDue();
		// The handler counts quits and is removed in finally, so it cannot count quits in later
		// tests.
		Application.quitting += q;
		try
		{
			// In the menu, Escape with an ad due quits once, and only after the ad.
			Escape();
			Assert.Equal(0, quits);
			Engine.Step(505);
			Assert.Equal(1, quits);
		}
		finally { Application.quitting -= q; }
	}

	[Fact]
	public void RatingRanksSavedTotalsAndIsEmptyAfterReset()
	{
		Kit.Reset();
		Global.LANGUAGE = 2;
		// Saved rivals sit at slots 3 and 7, while the player's own totals use the keys without a
		// number. Ranking goes by mass: 250, then 125, then 50.
		PlayerPrefs.SetString("manname3", "Aaron Smith"); PlayerPrefs.SetInt("total_fishcnt3", 4); PlayerPrefs.SetInt("fishmass3", 250);
		PlayerPrefs.SetString("manname7", "Kenneth Brown"); PlayerPrefs.SetInt("total_fishcnt7", 1); PlayerPrefs.SetInt("fishmass7", 50);
		PlayerPrefs.SetInt("total_fishcnt", 2); PlayerPrefs.SetInt("fishmass", 125);
		Kit.OnScene("menu", Menu);
		Load("menu");
		NoFill();

		B.btnRating();
		// Mass 250 reads as 5.5 lb and 125 as 2.75 lb, a factor of 0.022. The player's row is
		// yellow and the others are white.
		Assert.Equal("1. Aaron Smith", Kit.Read("wnd1_txt"));
		Assert.Equal("4 PC.", Kit.Read("1wnd1_txt"));
		Assert.Equal("5.5 lb.", Kit.Read("2wnd1_txt"));
		Assert.Equal("2. You", Kit.Read("wnd2_txt"));
		Assert.Equal("2.75 lb.", Kit.Read("2wnd2_txt"));
		Assert.Equal("3. Kenneth Brown", Kit.Read("wnd3_txt"));
		Assert.Equal(Color.yellow, G("1wnd2_txt").GetComponent<Text>().color);
		Assert.Equal(Color.white, G("wnd1_txt").GetComponent<Text>().color);
		Assert.Equal("You took  2st place.", Kit.Read("wnd0_txt"));
		Assert.Equal("Reset", Kit.Read("btnResultText"));

		// ResetResult closes the window and clears the saved names and totals, so the next load
		// finds nothing to rank.
		Object.FindObjectOfType<Result>().ResetResult();
		Assert.Null(G("wnd0_txt"));
		Assert.Equal("", PlayerPrefs.GetString("manname3"));
		Assert.Equal(0, PlayerPrefs.GetInt("fishmass"));

		Load("menu");
		NoFill();
		B.btnRating();
		Assert.Equal("The rating is empty", Kit.Read("wnd0_txt"));
		Assert.Equal("", Kit.Read("wnd1_txt"));
	}

	[Fact]
	public void LakeInfoShowsClickedLakeAndWrapsInRussian()
	{
		Kit.Reset();
		// LANGUAGE 1 gives the Russian texts.
		Global.LANGUAGE = 1;
		Kit.OnScene("menu", Menu);
		Load("menu");
		NoFill();
		var li = Object.FindObjectOfType<LakeInfo>();

		// btnLakeInf3 opens the fourth lake, with image 4, and btnNext moves on to the next lake.
		Kit.Click("btnLakeInf3");
		B.btnLakeInfoShow();
		Assert.Equal("Следующее", Kit.Read("btnResultText"));
		Assert.Equal("Предыдущее", Kit.Read("btnResultText1"));
		Assert.Equal("Великие озера", Kit.Read("ttl"));
		Assert.Equal("Максимальная глубина: 400 м.", Kit.Read("weight"));
		Assert.StartsWith("Самая большая группа", Kit.Read("desc"));
		Assert.Equal("Здесь вы можете поймать солнечников и красноперок.", Kit.Read("desc2"));
		Assert.Equal("img_lakes/clean/4", G("img").GetComponent<Image>().sprite.name);
		li.btnNext();
		Assert.Equal("Река Амур", Kit.Read("ttl"));

		// From the first lake, btnPrev wraps to the last one, image 6, and two btnNext calls from
		// there land on the second lake. The six lakes wrap both ways.
		Kit.Click("btnLakeInf0");
		B.btnLakeInfoShow();
		Assert.Equal("Малое озеро", Kit.Read("ttl"));
		li.btnPrev();
		Assert.Equal("Охотское море", Kit.Read("ttl"));
		Assert.Equal("img_lakes/clean/6", G("img").GetComponent<Image>().sprite.name);
		li.btnNext();
		li.btnNext();
		Assert.Equal("Карпов пруд", Kit.Read("ttl"));
		li.ClsWnd();
		Assert.Null(G("ttl"));
	}
}
