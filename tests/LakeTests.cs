/*
 * Drives the lake scene frame by frame. Lake() builds every object the lake scripts look up by
 * name or tag. Each test then sets Global values, steps frames and checks the clock, stores,
 * surfaces and results. Kit.Reset comes first in every test, so Global values, scene builders and
 * the random seed start fresh.
 */
using UnityEngine;
using Xunit;

public class LakeTests
{
	static GameObject O(string n, params System.Type[] t) => Kit.Obj(n, null, t);
	static GameObject Off(string n) { var g = O(n); g.SetActive(false); return g; }
	/// <summary>
	/// GameObject.Find returns only active objects, so this is false for anything built with Off
	/// until the game activates it.
	/// </summary>
	static bool On(string n) => GameObject.Find(n) != null;

	// The lake scene's objects that levels, Player, MsgSys, btn_main and UI_shooter look up.
	static Player Lake(Vector3 at)
	{
		// LANGUAGE 2 is the language whose texts read in English in these asserts, such as "You".
		Global.LANGUAGE = 2; Global.Lake = 1; Global.isPlaying = true;
		Resources.Register("Prefabs/Enemy/RABBIT", Off("RABBIT"));
		O("lng", typeof(lng));
		var ui = O("UI", typeof(UI_shooter)).GetComponent<UI_shooter>();
		ui.wndGamePlay = O("wndGamePlay"); ui.wnd0 = O("wnd0"); ui.result_wnd = Off("wndResultMsg");
		foreach (string s in "time_v money_val wood_txt meat_txt ColdText1 ColdText2 ColdText3 wnd0_txt oText1 oText2".Split(' ')) Kit.Text(s);
		for (int i = 1; i < 5; i++) foreach (string s in new[] { "", "1", "2" }) Kit.Text("wnd" + i + "_txt" + s);
		foreach (string s in "Cold_handle1 Cold_handle2 Cold_handle3 fish_handler".Split(' ')) O(s, typeof(RectTransform));
		for (int i = 1; i < 7; i++) Kit.Image("Death" + i).enabled = false;
		var bt = O("btn_main", typeof(btn_main)).GetComponent<btn_main>();
		bt.pan_fishing = Off("pan_fishing"); bt.gun1 = Off("gun1"); bt.gun2 = Off("gun2"); bt.btn_2gun = Off("btn_2gun"); bt.gun_pan = Off("gun_pan");
		O("MsgSys", typeof(MsgSys)); O("levels", typeof(levels)); O("GameSpace", typeof(GameSpace4));
		for (int i = 0; i < 9; i++) O(i == 0 ? "Plane" : "Plane" + i);
		O("Main Camera", typeof(Animation));
		Kit.Sound(O("pik")); Kit.Sound(O("shoot"));
		// The three men are tagged "man" so tag lookups find them all, and their behaviour is
		// disabled so they do not act during the test.
		for (int i = 0; i < 3; i++) { var m = O("man" + i, typeof(UnityStandardAssets.Characters.ThirdPerson.man_fishing)); m.tag = "man"; m.GetComponent<MonoBehaviour>().enabled = false; }
		var p = O("Player", typeof(Player), typeof(FPSInputControllerMobile), typeof(MouseLook));
		// The caller picks the spawn point; the saved-game test spawns at x 150 to see whether the
		// game moves the player.
		p.tag = "Player"; p.transform.position = at;
		var pl = p.GetComponent<Player>();
		pl.btn_build_sub = Off("btn_build_sub"); pl.btn_build = Off("btn_build"); pl.btn_fish = Off("btn_fish"); pl.fish_gui = Off("fish_gui");
		return pl;
	}

	[Fact]
	public void PreloaderMovesBarShowsDueAdAndReachesLake()
	{
		Kit.Reset();
		// Lake 2 makes the preloader open lake1-2, whose builder adds the "lake" object checked at
		// the end.
		Global.Lake = 2;
		Kit.OnScene("lake1-2", () => O("lake"));
		O("admob", typeof(AdmobUIManagerNEW)); O("p2", typeof(RectTransform)); O("preloader", typeof(preloader));
		Engine.Step(3);
		// After three frames the progress bar p2 has grown to anchorMax.x 0.381.
		Assert.Equal(0.381, GameObject.Find("p2").GetComponent<RectTransform>().anchorMax.x, 3);
		// With an ad due, the next frame stores 90 under time0.
		Kit.AdDue();
		Engine.Step();
		Assert.Equal(90, PlayerPrefs.GetInt("time0"));
		Engine.Step(10);
		Assert.Equal("lake1-2", Application.loadedLevelName);
		Assert.True(On("lake"));
	}

	[Fact]
	public void NewGameClockRunsOutIntoResults()
	{
		Kit.Reset();
		// The first frame of a new game overwrites these presets, as the asserts below show;
		// MotilCnt is the exception, since its preset already equals the new-game value of 70.
		Global.GTIME_HOUR = 2; Global.FISH = 9; Global.MEAT = 4; Global.diff = 1; Global.MotilCnt = 70; Global.OparishCnt = 3;
		var pl = Lake(Vector3.zero);
		O("admob", typeof(AdmobUIManagerNEW)).GetComponent<AdmobUIManagerNEW>().enabled = false; // no ad is due
		Engine.Step();
		// The first frame drops the player to y -1.7, and Plane lies 72 to the left of the
		// player's x, as the saved-game test also checks.
		Assert.Equal(new Vector3(0, -1.7f, 0), pl.transform.position);
		Assert.Equal(new Vector3(-72, -3.7f, -66), GameObject.Find("Plane").transform.position);
		Assert.Equal((8f, 5f, 1, 100f, 100f, 0, 0f, 40f), (Global.GTIME_SEC, Global.GTIME_HOUR, Global.GTIME_DAY, Global.HUNGRY, Global.COLD, Global.FISH, Global.MEAT, Global.TREE));
		Assert.Equal((10, 20, 20, 70, 10, 30, 2), (Global.BULLET, Global.CLIP, Global.OparishCnt, Global.MotilCnt, Global.MalekCnt, Global.MormishCnt, Global.KukuruzaCnt));
		// The clock shows the hour and GTIME_SEC as two-digit fields, so hour 5 and 8 give
		// "05:08".
		Assert.Equal("05:08", Kit.Read("time_v"));
		Assert.Equal("0", Kit.Read("wood_txt"));
		Assert.Equal(0.29f, GameObject.Find("Cold_handle1").GetComponent<RectTransform>().anchorMax.y); // no catch: an empty column

		// The clock is set one step before the end: outdoors, 60 frames take it from 00:01 to
		// 00:00.
		Global.GTIME_HOUR = 0; Global.GTIME_SEC = 1; Global.FISH = 2; Global.MEAT = 1.5f;
		pl.transform.position = new Vector3(3, -1.7f, 4);
		var bt = Object.FindObjectOfType<btn_main>(); bt.gun1.SetActive(true); bt.gun_pan.SetActive(true);
		Engine.Step(60);
		Assert.Equal("00:00", Kit.Read("time_v"));
		// While playing, the player's position is copied into POSX and POSZ, here 3 and 4.
		Assert.Equal(3f, Global.POSX); Assert.Equal(4f, Global.POSZ);
		Assert.False(On("wndResultMsg"));
		// The result window appears within 50 more frames after the clock reads 00:00.
		Engine.Step(50);
		Assert.True(On("wndResultMsg"));
		Assert.Equal("You", Kit.Read("wnd1_txt"));
		Assert.Equal(5, Global.MONEY);
		// By now the clock has wrapped to hour 0 and 59, and the controller, gun and gun panel are
		// switched off.
		Assert.Equal((0f, 59f), (Global.GTIME_HOUR, Global.GTIME_SEC));
		Assert.False(pl.GetComponent<FPSInputControllerMobile>().enabled || On("gun1") || On("gun_pan"));
		Engine.Step();
		// The labels catch up on the next frame: clock 00:59, money 5, wood 2.
		Assert.Equal(("00:59", "5", "2"), (Kit.Read("time_v"), Kit.Read("money_val"), Kit.Read("wood_txt")));
		Engine.Step(70);
		Assert.Equal(("00:59", 5), (Kit.Read("time_v"), Global.MONEY)); // play has ended: the prize is paid once

		PlayerPrefs.SetInt("Snd", 1);
		// With Snd stored as 1, continuing closes the results and gives back control, and 60
		// frames later the clock reads 05:06.
		bt.btnGameOverContinue();
		Engine.Step(60);
		Assert.False(On("wndResultMsg"));
		Assert.True(pl.GetComponent<FPSInputControllerMobile>().enabled);
		Assert.Equal("05:06", Kit.Read("time_v")); // the clock runs again
	}

	[Fact]
	public void CameraAnimationHoldsTheLastSeconds()
	{
		Kit.Reset();
		Lake(Vector3.zero);
		Engine.Step();
		var cam = GameObject.Find("Main Camera").GetComponent<Animation>();
		cam.AddClip("New Animation", 5); cam.Play("New Animation");
		// With a five-second clip playing on the camera, the clock running out at 00:00 does not
		// end play. Sixty frames later GTIME_SEC reads 3 and no result window has opened.
		Global.GTIME_HOUR = 0; Global.GTIME_SEC = 0;
		Engine.Step(60);
		Assert.Equal((0f, 3f), (Global.GTIME_HOUR, Global.GTIME_SEC));
		Assert.False(On("wndResultMsg"));
	}

	[Theory]
	[InlineData(1, 120f)]
	[InlineData(0, 0f)]
	public void SavedGameRestoresPositionOnlyWhenContinued(int saved, float x)
	{
		Kit.Reset();
		Global.loadSavedGame = saved; Global.POSX = 120; Global.POSY = 1; Global.POSZ = 130;
		Global.COLD = 80; Global.FISH = 7; Global.GTIME_HOUR = 3;
		var pl = Lake(new Vector3(150, 0, 0));
		Engine.Step();
		Assert.Equal(x, pl.transform.position.x);
		Assert.Equal(x - 72, GameObject.Find("Plane").transform.position.x);
		Assert.Equal(saved == 1 ? 7 : 0, Global.FISH);
		Assert.Equal(saved == 1 ? 3f : 5f, Global.GTIME_HOUR);
	}

	/// <summary>
	/// Builds a flat 40 by 40 slab on the given layer, one unit thick, so its top lies half a unit
	/// above y.
	/// </summary>
	static void Ground(string n, int layer, float y)
	{
		var g = O(n, typeof(BoxCollider)); g.layer = layer;
		g.transform.position = new Vector3(0, y, 0); g.transform.localScale = new Vector3(40, 1, 40);
	}

	[Fact]
	public void SurfaceUnderPlayerSwitchesButtons()
	{
		Kit.Reset();
		var pl = Lake(Vector3.zero);
		var ml = pl.GetComponent<MouseLook>();
		ml.deepball2 = O("deepball2", typeof(RectTransform));
		ml.fish_pan = O("fish_pan"); ml.btn_hook = O("btn_hook"); ml.btn_reel_up = O("btn_reel_up"); ml.btn_reel_down = O("btn_reel_down");
		ml.snow_steps = Kit.Sound(O("steps"));
		O("Udochka", typeof(Animation)); O("lunka"); O("deepball", typeof(GUITexture)); O("depth", typeof(depth));
		Engine.Step();
		// Each slab laid later is higher than the last, with tops at -3.5, -3 and -2.5, so it
		// becomes the one right under the player at y -1.7.
		Ground("ice", 17, -4);
		Engine.Step();
		Assert.Equal("ice", pl.surface);
		Assert.True(On("btn_fish") && On("fish_gui"));
		// On ice the lunka object is parked at x -1000.
		Assert.Equal(-1000f, GameObject.Find("lunka").transform.position.x);

		// With NeedHelp 0, layer 16 brings the hidden wndGamePlay back. It hides the fishing
		// button, the fishing panel and even the build button shown by hand.
		Global.NeedHelp = 0;
		GameObject.Find("wndGamePlay").SetActive(false);
		pl.btn_build.SetActive(true);
		Ground("shore", 16, -3.5f);
		Engine.Step();
		Assert.Equal("terrain", pl.surface);
		Assert.True(On("wndGamePlay"));
		Assert.False(On("btn_fish") || On("btn_build") || On("pan_fishing"));

		// Layer 8 shows the build button and keeps fishing hidden.
		Ground("build", 8, -3);
		Engine.Step();
		Assert.True(On("btn_build"));
		Assert.False(On("btn_fish"));
	}

	[Fact]
	public void BaitsTopUpAsHourAndDayPass()
	{
		Kit.Reset();
		Lake(Vector3.zero);
		Engine.Step();
		Global.OparishCnt = 3; Global.MotilCnt = 40; Global.MormishCnt = 20; Global.MalekCnt = 0;
		Global.GTIME_HOUR = 7; Global.GTIME_DAY = 2;
		// Reaching hour 7 of day 2 tops the baits up once: Oparish 3 to 4, Motil 40 to 41, Mormish
		// 20 to 25 and Malek 0 to 2. A second frame at the same hour adds nothing.
		Engine.Step();
		Assert.Equal((4, 41, 25, 2), (Global.OparishCnt, Global.MotilCnt, Global.MormishCnt, Global.MalekCnt));
		Engine.Step();
		Assert.Equal(4, Global.OparishCnt);

		// With ENDLESS_BAIT 1 the next top-up sets every bait to a fixed count instead of adding
		// to it.
		Global.ENDLESS_BAIT = 1; Global.GTIME_HOUR = 9;
		Engine.Step();
		Assert.Equal((20, 50, 10, 30, 50), (Global.OparishCnt, Global.MotilCnt, Global.MalekCnt, Global.MormishCnt, Global.KukuruzaCnt));
	}

	[Fact]
	public void HomeWarmsAndRunsClockUp()
	{
		Kit.Reset();
		var pl = Lake(Vector3.zero);
		// A floor below the player and a roof above it, both on layer 9, make isHome true.
		Ground("floor", 9, -3); Ground("roof", 9, 5);
		Engine.Step();
		// Indoors the clock runs up and faster: 60 frames take 05:58 to 06:01, three steps. COLD
		// and HEALTH rise by one and HUNGRY falls by 0.2.
		Global.COLD = 50; Global.HUNGRY = 50; Global.GTIME_SEC = 58;
		Engine.Step(60);
		Assert.True(pl.isHome);
		Assert.Equal(("06:01", 51f, 51f), (Kit.Read("time_v"), Global.COLD, Global.HEALTH)); // the hours are kept
		Assert.Equal(49.8f, Global.HUNGRY, 3);

		pl.transform.position = new Vector3(0, -5, 0); // fallen through
		Engine.Step(60);
		// Below the floor at y -5, HEALTH falls to -10 within 60 frames.
		Assert.Equal(-10f, Global.HEALTH);
		Engine.Step(100);
		Assert.Equal("06:00", Kit.Read("time_v")); // play has stopped
	}
}
