/*
 * Exercises the options window and the ad manager. Options tests build a menu with options, shop
 * and settings texts, then check each choice first on the button art and, after submit, in Global.
 * Ad tests use Ads() to load a scene holding only the ad manager and drive it through the stored
 * ad-free end date, the stored next-show minute and second, and the scene loaded when an
 * interstitial closes.
 */
using System;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class OptionsAdsTests
{
	/// <summary>
	/// Registers the builder, loads the scene and steps twice so the builder has run before the
	/// component is looked up.
	/// </summary>
	static T Load<T>(string scene, Action build) where T : Object
	{
		Kit.OnScene(scene, build);
		Application.LoadLevel(scene);
		Engine.Step(2);
		return Object.FindObjectOfType<T>();
	}

	static GameObject Off(GameObject g) { g.SetActive(false); return g; }

	static options Menu() => Load<options>("menu", () =>
	{
		foreach (Type t in new[] { typeof(lng), typeof(Result), typeof(FishWnd), typeof(LakeInfo) }) Kit.Obj(t.Name, null, t);
		Kit.Text("1btn_single_txt"); Kit.Text("money_txt");
		Kit.Sound(Kit.Obj("click5"));
		var ui = Kit.Obj("UI", null, typeof(UI_shooter)).GetComponent<UI_shooter>();
		ui.wndMainMenu = Kit.Obj("wndMainMenu");
		ui.wndMainMenu.tag = "wnd";
		var b = Kit.Obj("btn_main", null, typeof(btn_main)).GetComponent<btn_main>();
		b.menu = ui.wndMainMenu;
		b.newGame = Kit.Obj("wndNewGame");
		var s = Kit.Obj("shop", null, typeof(shop)).GetComponent<shop>();
		s.wnd_shop = Off(Kit.Obj("wndShop"));
		s.wnd_baits = Off(Kit.Obj("wndBaits"));
		var o = Kit.Obj("options", null, typeof(options)).GetComponent<options>();
		var w = o.wndOptions = Off(Kit.Obj("wndOptions"));
		o.graf1 = Kit.Image("graf1", w).gameObject; o.diff1 = Kit.Image("diff1", w).gameObject;
		o.bLng = Kit.Image("bLng", w).gameObject; o.bSound = Kit.Image("bSound", w).gameObject;
		o.bHelp = Kit.Image("bHelp", w).gameObject; o.bAds = Kit.Image("bAds", w).gameObject;
		for (int i = 8; i >= 0; i--) Kit.Text("st" + i, w).tag = "settings_txt";
	});

	/// <summary>
	/// Strips the common sprite prefix so asserts compare only the state word, such as check, cross
	/// or ind2.
	/// </summary>
	static string Art(string name) => GameObject.Find(name).GetComponent<Image>().sprite.name.Replace("wndopt/options_", "");

	static AudioSource Click => GameObject.Find("click5").GetComponent<AudioSource>();

	static void Press(string button, Action handler) { Kit.Click(button); handler(); }

	[Fact]
	public void OptionsShowChooseAndSubmit()
	{
		Kit.Reset();
		Global.LANGUAGE = 2;
		Global.GRAF1 = 2;
		var o = Menu();
		o.onOptionsShow();
		Assert.False(GameObject.Find("UI").GetComponent<UI_shooter>().wndMainMenu.activeSelf);
		Assert.Equal("Settings", Kit.Read("st0"));
		Assert.Equal("Apply", Kit.Read("st8"));
		// The art follows the stored values: GRAF1 2 shows ind2.
		Assert.Equal("eng check cross cross ind2 ind1", string.Join(" ", Art("bLng"), Art("bSound"), Art("bHelp"), Art("bAds"), Art("graf1"), Art("diff1")));

		// onBLng applies the language at once and renames the stored player name too. The
		// graphics, difficulty, sound and help choices change only the art until submit.
		o.onBLng();
		Assert.Equal("Настройки", Kit.Read("st0"));
		Assert.Equal("Ты", PlayerPrefs.GetString("manname"));
		// btn_graf3 leads to GRAF1 4 (ind4), and btn_diff2 leads to diff 2 (ind3).
		Press("btn_graf3", o.onGraf);
		Press("btn_diff2", o.btnDiff);
		o.onSound();
		o.onHelp();
		Assert.Equal("ru cross check cross ind4 ind3", string.Join(" ", Art("bLng"), Art("bSound"), Art("bHelp"), Art("bAds"), Art("graf1"), Art("diff1")));

		// Submit writes the choices into Global, closes options and shows the main menu again.
		o.onOptionsSubmit();
		Assert.Equal((1, 1, 4, 2, 1), (Global.LANGUAGE, Global.SFX, Global.GRAF1, Global.diff, Global.NeedHelp));
		Assert.False(o.wndOptions.activeSelf);
		Assert.True(GameObject.Find("wndMainMenu").activeSelf);

		o.onOptionsShow();
		// onAds swaps the options window for the shop window.
		o.onAds();
		Assert.False(o.wndOptions.activeSelf);
		Assert.True(GameObject.Find("wndShop").activeSelf);
	}

	[Fact]
	public void SoundSwitchedOffSilencesMenuClicks()
	{
		Kit.Reset();
		var o = Menu();
		var b = Object.FindObjectOfType<btn_main>();
		b.btnExitNewGame();
		Assert.True(Click.isPlaying);
		o.onOptionsShow();
		o.onSound();
		o.onOptionsSubmit();
		// The sound is stopped first, so the second check sees only the new click.
		Click.Stop();
		b.btnExitNewGame();
		Assert.False(Click.isPlaying);
	}

	static void EndDate(DateTime d)
	{
		PlayerPrefs.SetFloat("noads_day", d.Day);
		PlayerPrefs.SetFloat("noads_month", d.Month);
		PlayerPrefs.SetFloat("noads_year", d.Year);
	}

	static AdmobUIManagerNEW Ads(string scene = "menu") => Load<AdmobUIManagerNEW>(scene, () => Kit.Obj("admob", null, typeof(AdmobUIManagerNEW)));

	[Fact]
	public void EndDateDecidesAds()
	{
		Kit.Reset();
		var o = Kit.Obj("options", null, typeof(options)).GetComponent<options>();
		// With no end date stored, CheckAds reports ads on and writes a default end date.
		Assert.True(o.CheckAds());
		Assert.Equal((14f, 5f, 2016f), (PlayerPrefs.GetFloat("noads_day"), PlayerPrefs.GetFloat("noads_month"), PlayerPrefs.GetFloat("noads_year")));
		// Any end date before today turns ads on: CheckAds is true, Global.ads is 1 and an
		// interstitial is loaded when the scene starts. Today or later turns them off. The date is
		// written again after Kit.Reset so the new scene's ad manager reads it.
		foreach (var (days, past) in new[] { (-400, true), (-40, true), (-1, true), (0, false), (1, false), (40, false), (400, false) })
		{
			DateTime d = DateTime.Now.AddDays(days);
			EndDate(d);
			Assert.Equal(past, o.CheckAds());
			Kit.Reset();
			EndDate(d);
			Ads();
			Assert.Equal(past ? 1 : 0, Global.ads);
			Assert.Equal(past, Appodeal.isLoaded(Appodeal.INTERSTITIAL));
			o = Kit.Obj("options", null, typeof(options)).GetComponent<options>();
		}
	}

	/// <summary>
	/// Gives the seconds from now until the stored next-show time, wrapped into one hour. For
	/// example, a stored 10:30 at 09:00 gives 90, while a time just passed comes out near 3600.
	/// </summary>
	static int Ahead() => (PlayerPrefs.GetInt("amin") * 60 + PlayerPrefs.GetInt("asec") - DateTime.Now.Minute * 60 - DateTime.Now.Second + 3600) % 3600;

	[Fact]
	public void AdsShownAfterStoredTimeThenFallbackLeads()
	{
		Kit.Reset();
		var a = Ads();
		Assert.Equal((31f, 3f, 2017f), (PlayerPrefs.GetFloat("noads_day"), PlayerPrefs.GetFloat("noads_month"), PlayerPrefs.GetFloat("noads_year")));
		Assert.Equal(1, Global.ads);
		Assert.Equal((float)DateTime.Now.Day, PlayerPrefs.GetFloat("last_day"));
		Assert.True(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
		// Second 99 is past any clock second, so at the current minute the show time is still
		// ahead; one minute back, it has passed.
		Kit.NextShow(0, 99);
		Assert.False(a.isAdsShow());
		Kit.NextShow(1, 0);
		Assert.True(a.isAdsShow());

		// ShowAds moves the next show 14 to 15 seconds ahead, and level names the scene loaded
		// when the ad closes.
		a.ShowAds();
		a.level = "preloader";
		Assert.InRange(Ahead(), 14, 15);
		Assert.True(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
		Engine.Step(490);
		Assert.Equal("menu", Application.loadedLevelName);
		// The ad closes between 490 and 510 frames after ShowAds, loads preloader and moves the
		// next show about 90 seconds ahead.
		Engine.Step(20);
		Assert.Equal("preloader", Application.loadedLevelName);
		Assert.InRange(Ahead(), 89, 91);
	}

	[Fact]
	public void FallbackCloseLoadsSceneByLevel()
	{
		Kit.Reset();
		int quits = 0;
		Action q = () => quits++;
		Application.quitting += q;
		// Each case gives the scene loaded, the level set and the scene expected after close.
		// "quit" quits only from the menu and goes to the menu from a lake, and preloader loads
		// from either scene.
		foreach (var (scene, level, next) in new[] { ("menu", "preloader", "preloader"), ("menu", "quit", "menu"),
			("lake1-1", "menu", "menu"), ("lake1-1", "quit", "menu"), ("lake1-1", "preloader", "preloader") })
		{
			Kit.Reset();
			var a = Ads(scene);
			a.level = level;
			a.onInterstitialClosed();
			Engine.Step();
			Assert.Equal(next, Application.loadedLevelName);
		}
		Application.quitting -= q;
		// Exactly one quit happens across all cases, from the menu with "quit".
		Assert.Equal(1, quits);
	}

	[Fact]
	public void FailedLoadRetriesOnceAndShowInterstitial()
	{
		Kit.Reset();
		var a = Ads();
		Appodeal.Reset();
		// After a failed load, one retry lands between 240 and 300 frames later.
		a.onInterstitialFailedToLoad();
		Engine.Step(240);
		Assert.False(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
		Engine.Step(60);
		Assert.True(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
		// Showing uses up the loaded ad, and nothing reloads within 400 frames. Calling
		// showInterstitial with nothing loaded starts a load instead.
		a.showInterstitial();
		Assert.False(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
		Engine.Step(400);
		Assert.False(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
		a.showInterstitial();
		Assert.True(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
	}
}
