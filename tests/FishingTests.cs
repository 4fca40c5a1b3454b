/*
 * Tests for ice fishing through MouseLook: drilling a hole or stepping to an old one, putting bait
 * on, reeling the line down, waiting for a bite, striking and reeling up. The depth reading and
 * the hint messages are covered too. Lake builds the ice, the player camera and an object for
 * every public field MouseLook exposes, then runs 110 steps. AtHole, Down, Up, Jig and Bite are
 * the moves the tests combine. A bite is detected as the Udochka rod animation playing.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FishingTests
{
	static MouseLook ml; static Text msg; static GameObject bur, fishG; static Animation rod;
	/// <summary>
	/// The bait button field names, in this order. Lake names their objects btn_hook_1 to
	/// btn_hook_5, so btn_hkukur becomes btn_hook_5.
	/// </summary>
	static readonly string[] baits = { "btn_hmor", "btn_hmot", "btn_hfish", "btn_hoparish", "btn_hkukur" };

	static GameObject Box(Vector3 at, Vector3 size, int layer)
	{
		var g = Kit.Obj("box", null, typeof(BoxCollider));
		g.layer = layer; g.transform.position = at; g.GetComponent<BoxCollider>().size = size;
		return g;
	}
	static Animation Anim(GameObject g, float len, params string[] clips)
	{
		var a = g.AddComponent<Animation>();
		foreach (string c in clips) a.AddClip(c, len);
		return a;
	}
	/// <summary>
	/// Reads a public GameObject field of MouseLook by name through reflection.
	/// </summary>
	static GameObject G(string n) => (GameObject)typeof(MouseLook).GetField(n).GetValue(ml);
	/// <summary>
	/// Height of the deepball object, which reeling moves.
	/// </summary>
	static float Ball => GameObject.Find("deepball").transform.position.y;

	// Ice 100x100 (top y 0.5) on layer 17, shores on layer 16 around it.
	static void Ice()
	{
		Box(Vector3.zero, new Vector3(100, 1, 100), 17);
		foreach (int s in new[] { 1, -1 })
		{
			// Shores are 50-wide strips centred 75 out on each side, so open ice reaches 50 from
			// the centre.
			Box(new Vector3(75 * s, 0, 0), new Vector3(50, 4, 200), 16).name = "shore";
			Box(new Vector3(0, 0, 75 * s), new Vector3(200, 4, 50), 16).name = "shore";
		}
		var d = Kit.Obj("depth", null, typeof(depth)).GetComponent<depth>();
		d.max_depth = 10; d.max_radius = 70;
		Kit.Text("depth_txt");
	}

	static void Lake(int language, int fishCnt = 0)
	{
		Kit.Reset();
		Global.isPlaying = true; Global.LANGUAGE = language; Global.Lake = 1; Global.FishCnt = fishCnt;
		Global.COLD = Global.HEALTH = 100; Global.MotilCnt = 3;
		Ice();
		var fps = Kit.Obj("FPSmain");
		fps.tag = "Player"; fps.transform.position = new Vector3(0, 2.4f, 0);
		var cam = Kit.Obj("Main Camera", fps, typeof(Player), typeof(MouseLook), typeof(FPSInputControllerMobile));
		cam.GetComponent<Player>().enabled = false;
		cam.GetComponent<Player>().btn_fish = Kit.Obj("btn_fish");
		Anim(cam, 4, "New Animation");
		ml = cam.GetComponent<MouseLook>();
		var snd = Kit.Sound(cam);
		// Every public MouseLook field is filled. AudioSource fields get the camera's sound.
		// GameObject fields get a new object named after the field, with bait fields renamed
		// btn_hook_n. That object gets a Button for btn names, a RectTransform for deepball2 and a
		// Transform otherwise.
		foreach (var f in typeof(MouseLook).GetFields())
		{
			if (f.FieldType == typeof(AudioSource)) f.SetValue(ml, snd);
			if (f.FieldType != typeof(GameObject)) continue;
			int b = Array.IndexOf(baits, f.Name);
			var g = Kit.Obj(b < 0 ? f.Name : "btn_hook_" + (b + 1), null, f.Name.StartsWith("btn") ? typeof(Button) : f.Name == "deepball2" ? typeof(RectTransform) : typeof(Transform));
			// Names containing hook start inactive unless they begin with btn, so hook visuals
			// start off and buttons start on.
			g.SetActive(!f.Name.Contains("hook") || f.Name.StartsWith("btn"));
			f.SetValue(ml, g);
		}
		Kit.Obj("deepball", null, typeof(GUITexture));
		// Every rod clip is 0.5 long; BiteWithin watches this Animation.
		rod = Anim(Kit.Obj("Udochka"), 0.5f, "showrod", "hiderod", "NEWbobber_up", "NEWbobber_down", "NEWbobber_2ticks", "NEWbobber_3ticks", "NEWbobber_slow", "NEWbobber_slow2", "NEWbobber_slow3");
		rod.transform.position = new Vector3(0, -3.5f, 0);
		Anim(Kit.Obj("Katushka"), 0.3f, "katushka", "katushka_pochas");
		Kit.Obj("lunka").tag = "lunka";
		bur = Kit.Obj("bur", cam, typeof(particle_stay_bur));
		bur.SetActive(false);
		var fishes = Kit.Obj("FISH");
		fishes.transform.position = new Vector3(0, 1, 2);
		var fo = Kit.Obj("pike", fishes, typeof(fish), typeof(Rigidbody), typeof(enable_mass));
		fo.tag = "fish";
		Anim(fo, 1, "swim");
		var fi = fo.GetComponent<fish>();
		// The pike is allowed in lake 1 with hooks {2} and maxDepth 30, weighing 0.5 to 2.
		fi.lake = new[] { 1 }; fi.hooks = new[] { 2 }; fi.maxDepth = 30; fi.FishType = 1;
		fi.minScale = 0.5f; fi.maxScale = 1; fi.minWeight = 0.5f; fi.maxWeight = 2;
		fi.rus_name = "Щука"; fi.eng_name = "Pike";
		fi.g = fishG = Kit.Obj("g", fo); fishG.SetActive(false);
		fi.leska = Kit.Obj("leska", fo);
		// Five count texts and lock icons: fishcnt and ico_lock, then fishcnt (1) to fishcnt (4)
		// and ico_lock (1) to ico_lock (4).
		for (int i = 0; i < 5; i++) { Kit.Text(i == 0 ? "fishcnt" : $"fishcnt ({i})"); Kit.Image(i == 0 ? "ico_lock" : $"ico_lock ({i})"); }
		Kit.Obj("lng", null, typeof(lng));
		var ui = Kit.Obj("UI", null, typeof(UI_shooter)).GetComponent<UI_shooter>();
		ui.wnd0 = Kit.Obj("wnd0");
		msg = Kit.Text("wnd0_txt", ui.wnd0);
		Kit.Obj("MsgSys", null, typeof(MsgSys));
		Kit.Obj("FAnalytics", null, typeof(FAnalytics));
		var bm = Kit.Obj("btn_main", null, typeof(btn_main)).GetComponent<btn_main>();
		bm.enabled = false; bm.pan_fishing = Kit.Obj("pan_fishing");
		Engine.Step(110);
	}

	// An old hole just ahead: btnMapBur steps there at once.
	static void AtHole()
	{
		var h = Kit.Obj("hole");
		// The hole is at (1, 0.55, 3), about 3.16 from the camera's start in x and z. btnMapBur is
		// expected to move the camera to 2.8 from it without playing the drill animation.
		h.tag = "lunka"; h.transform.position = new Vector3(1, 0.55f, 3);
		ml.btnMapBur();
		Engine.Step();
	}
	static void Down(int n) { for (int i = 0; i < n; i++) ml.btnReelDown(); }
	static void Up() { ml.btnReelUp(); ml.btnReelUp(); ml.btnReelUp(); }
	static void Jig()
	{
		// Twenty steps alternating Mouse Y +15 and -15 to work the rod, then the axis is zeroed.
		for (int i = 0; i < 20; i++) { Input.SetAxis("Mouse Y", i % 2 == 0 ? 15 : -15); Engine.Step(); }
		Input.SetAxis("Mouse Y", 0);
	}

	static bool BiteWithin(int frames)
	{
		// Returns true on the first step the rod animation plays, and false after frames steps
		// without it.
		for (int i = 0; i < frames; i++) { Engine.Step(); if (rod.isPlaying) return true; }
		return false;
	}
	// Mouse Y by default; touch drags on the right, tilt gives in-frame readings.
	static void Bite(Action strike = null)
	{
		// Waits 30 steps and requires a bite within 150 more. It then applies the strike input for
		// one step and zeroes Mouse Y, touches and tilt, so no strike input carries over.
		Engine.Step(30);
		Assert.True(BiteWithin(150));
		(strike ?? (() => Input.SetAxis("Mouse Y", 5)))();
		Engine.Step();
		Input.SetAxis("Mouse Y", 0); Input.SetTouches(); Input.SetAcceleration(Vector3.zero);
	}

	[Fact]
	public void DrillBaitReelDownBiteStrikeReelUpLandsAFish()
	{
		Lake(2);
		var cam = GameObject.Find("Main Camera");
		ml.btnMapBur();
		Assert.True(cam.GetComponent<Animation>().isPlaying);
		// At the centre of the ice the depth reads 17 ft.
		Assert.Equal("17 ft.", Kit.Read("depth_txt"));
		bur.SetActive(true); // the drill clip switches its particles on
		Engine.Step(200);
		bur.SetActive(false);
		Engine.Step();
		// The drilled hole is the lunka(Clone), at about (0.1, 0.55, 2.82), just above the 0.5 ice
		// top, and the camera is back at height 2.4.
		var hole = GameObject.FindGameObjectsWithTag("lunka").Single(h => h.name == "lunka(Clone)").transform.position;
		Assert.True((hole - new Vector3(0.1f, 0.55f, 2.82f)).magnitude < 0.01f);
		Assert.Equal(2.4f, cam.transform.position.y, 3);
		Assert.True(G("btn_hook").activeSelf && G("empty_hook").activeSelf);

		// With MotilCnt 3 the panel shows 3 in fishcnt (2); putting that bait on uses one and
		// leaves 2.
		ml.btnHook();
		Assert.Equal("3", Kit.Read("fishcnt (2)"));
		ml.btnHookMot();
		Assert.Equal(2, Global.MotilCnt);
		Assert.True(G("hookmotil").activeSelf && !G("hooks").activeSelf);

		ml.btnReelDown();
		Assert.True(rod.isPlaying && !G("hookmotil").activeSelf);
		// One reel step puts deepball at 0.35; four steps down and one up bring it to 0.258.
		Assert.Equal(0.35f, Ball, 3);
		ml.btnReelDown(); ml.btnReelDown(); ml.btnReelUp(); ml.btnReelDown();
		Assert.Equal(0.258f, Ball, 3);

		Bite();
		Assert.Equal("You got it hooked! Hurry up, wind in the reel! ", msg.text);
		// Console output is captured during Up to check for the fish_cnt 1 line, then restored.
		var log = new StringWriter(); var stdout = Console.Out; Console.SetOut(log);
		Up();
		Console.SetOut(stdout);
		Assert.Equal(1, Global.FISH);
		Assert.Equal(1, Global.FishCnt);
		Assert.InRange(Global.MEAT, 0.5f, 2f);
		// With LANGUAGE 2 the weight shows as MEAT × 2.2 in lb. It is formatted with "#.##" and
		// parsed back so the number prints as the message does.
		Assert.Equal("You caught a " + float.Parse((Global.MEAT * 2.2f).ToString("#.##")) + " lb. Pike", msg.text);
		Assert.Contains("fish_cnt 1", log.ToString());
		Assert.True(fishG.activeSelf);
		// The landed fish is copied: the copy shows g without leska, and the original keeps its
		// leska shown. ClearFish then hides g and removes the copy.
		var copy = GameObject.FindGameObjectsWithTag("fishCopy").Single().transform;
		Assert.True(copy.Find("g").gameObject.activeSelf && !copy.Find("leska").gameObject.activeSelf);
		Assert.True(fishG.transform.parent.Find("leska").gameObject.activeSelf);

		ml.ClearFish();
		Engine.Step();
		Assert.False(fishG.activeSelf);
		Assert.Empty(GameObject.FindGameObjectsWithTag("fishCopy"));
	}

	[Fact]
	public void DepthTextGrowsAwayFromTheShoreInMetresOrFeet()
	{
		Kit.Reset();
		Global.LANGUAGE = 1;
		Ice();
		var p = Kit.Obj("p");
		p.tag = "Player";
		var d = UnityEngine.Object.FindObjectOfType<depth>();
		// Places p at x, sets the language, reruns DetectDepth and returns the text.
		string At(float x, int lang) { p.transform.position = new Vector3(x, 2, 0); Global.LANGUAGE = lang; d.DetectDepth(); return Kit.Read("depth_txt"); }
		// With max_radius 70, the centre reads 6 m and x 30, 20 from the shore edge, reads 1 m.
		// Feet are rounded from metres, so 1 m shows 3 ft and 10 m shows 33 ft.
		Assert.Equal("6 m.", At(0, 1));
		Assert.Equal("1 m.", At(30, 1));
		Assert.Equal("3 ft.", At(30, 2));
		// Shrinking max_radius to 30 makes the centre read the full max_depth of 10.
		d.max_radius = 30;
		Assert.Equal("10 m.", At(0, 1));
		Assert.Equal("33 ft.", At(0, 2));
		// GameObject.Find returns only active objects, so hiding each one found moves the loop on
		// to the next until none remain.
		for (GameObject s; (s = GameObject.Find("shore")) != null;) s.SetActive(false);
		Assert.Equal("10 m.", At(0, 1)); // no shore within any radius: the deepest
	}

	[Fact]
	public void NearAHoleStepsThere_BaitsLockedAndPutOn()
	{
		Lake(1);
		Global.MalekCnt = Global.MormishCnt = Global.OparishCnt = Global.KukuruzaCnt = 5;
		Global.MotilCnt = 0; Global.Wobbler6 = 1;
		AtHole();
		var cam = GameObject.Find("Main Camera");
		Assert.False(cam.GetComponent<Animation>().isPlaying);
		Assert.Equal(2.8f, new Vector2(cam.transform.position.x - 1, cam.transform.position.z - 3).magnitude, 3);
		Assert.Equal(2.4f, cam.transform.position.y, 3);
		Assert.True(G("btn_hook").activeSelf);

		// The five bait fields followed by the wobler fields btn_hook_6wobler to btn_hook_0wobler.
		string[] btns = baits.Concat("67890".Select(c => $"btn_hook_{c}wobler")).ToArray();
		// Opens the bait panel and returns one digit per button in btns order, 1 when the button
		// is interactable.
		string Locks() { ml.btnHook(); return string.Concat(btns.Select(n => G(n).GetComponent<Button>().interactable ? 1 : 0)); }
		// With Wobbler6 1 only btn_hook_6wobler is usable. fishcnt shows 5 and fishcnt (2) shows
		// MotilCnt 0; the first lock icon is hidden and the second shown.
		Assert.Equal("0000010000", Locks());
		Assert.Equal("5", Kit.Read("fishcnt"));
		Assert.Equal("0", Kit.Read("fishcnt (2)"));
		Assert.False(GameObject.Find("ico_lock").GetComponent<Image>().enabled);
		Assert.True(GameObject.Find("ico_lock (1)").GetComponent<Image>().enabled);
		// btnHook is called once more before each later Locks, which calls it again. FishCnt 4
		// then unlocks btn_hmor and btn_hoparish, and Lake 2 adds btn_hfish and btn_hkukur.
		ml.btnHook();
		Global.FishCnt = 4;
		Assert.Equal("1001010000", Locks());
		ml.btnHook();
		Global.Lake = 2;
		Assert.Equal("1011110000", Locks());

		// Clicking a bait button selects it and btnHookF puts it on; btn_hook_5 is the btn_hkukur
		// object, giving hookkukur.
		Kit.Click("btn_hook_5");
		ml.btnHookF();
		Assert.True(G("hookkukur").activeSelf && !G("hooks").activeSelf);
		ml.btnHookMor();
		Assert.True(G("hookmormish").activeSelf && !G("hookkukur").activeSelf);
		ml.btnHookKukur();
		// btnHookKukur is expected to show hookoparish.
		Assert.True(G("hookoparish").activeSelf);
		Kit.Click("btn_hook_0wobler");
		ml.btnHookF();
		Assert.True(G("hookw10").activeSelf);
		Down(1);
		Kit.Click("btn_hook_5");
		ml.btnHookF(); // the line is down: corn stays off the hook
		Engine.Step(60);
		ml.btnReelUp();
		Assert.True(G("hookw10").activeSelf && !G("hookkukur").activeSelf);
		// Mormish, oparish and corn are each used once, going from 5 to 4; MalekCnt is untouched.
		Assert.Equal(new[] { 5, 4, 4, 4 }, new[] { Global.MalekCnt, Global.MormishCnt, Global.OparishCnt, Global.KukuruzaCnt });
	}

	[Fact]
	public void HintsForAnEmptyHookAndAWrongDepth()
	{
		Lake(2);
		UnityEngine.Object.FindObjectOfType<fish>().minDepth = 2; // the pike keeps 2 m or more under the ice
		AtHole();
		Down(1);
		// With no bait on, the empty-hook hint shows after 505 steps.
		Engine.Step(505);
		Assert.Equal("Looks like the fish ate the bait? Wind in the reel. ", msg.text);
		ml.btnReelUp();
		ml.btnHookMot();
		Down(1);
		// With bait one reel step down, above the pike's 2 m, the depth hint appears only between
		// step 990 and step 1010.
		Engine.Step(990);
		Assert.NotEqual("Try to change the depth of gear.", msg.text);
		Engine.Step(20);
		Assert.Equal("Try to change the depth of gear.", msg.text);
		Down(7); // about 4.3 m down
		Assert.True(BiteWithin(150));
	}

	[Fact]
	public void ReelingBegunLateLosesTheFish_NextLandsInKg()
	{
		Lake(1);
		AtHole();
		ml.btnHookMot(); Down(3);
		// A touch at x 640 dragging up by 70 acts as the strike.
		Bite(() => Input.SetTouches(new Touch { position = new Vector2(640, 100), deltaPosition = new Vector2(0, 70), phase = TouchPhase.Moved }));
		Assert.Equal("Ты её зацепил!!! Быстрее, сматывай катушку!", msg.text);
		// Waiting 300 steps before reeling up loses the fish, so FISH stays 0.
		Engine.Step(300);
		Up();
		Assert.Equal("Сорвалась... Надо было быстрее сматывать катушку..", msg.text);
		Assert.Equal(0, Global.FISH);
		ml.btnHookMot(); Down(3);
		// An upward tilt reading of 0.1 also strikes. Reeling at once lands the fish, and with
		// LANGUAGE 1 the weight shows as MEAT without the lb conversion.
		Bite(() => Input.SetAcceleration(new Vector3(0, 0.1f, 0), Vector3.zero));
		Up();
		Assert.Equal(1, Global.FISH);
		Assert.Equal("Ты поймал Щука весом " + float.Parse(Global.MEAT.ToString("#.##")) + " кг.", msg.text);
	}

	[Fact]
	public void SeasonedAnglerMustWorkTheRod_FishBelowTheHoleNeverBites()
	{
		// With FishCnt 6, a bite needs jigging.
		Lake(2, 6);
		var pike = UnityEngine.Object.FindObjectOfType<fish>();
		pike.minDepth = 8; // below the 6 m (17 ft.) hole
		AtHole();
		ml.btnHookMot(); Down(3);
		Engine.Step(30);
		// Even with jigging, there is no bite within 1500 steps while the pike stays deeper than
		// the hole.
		Jig();
		Assert.False(BiteWithin(1500));
		pike.minDepth = 0;
		Up(); Down(3);
		Engine.Step(30);
		// Without jigging there is no bite either. After Jig a bite comes within 1500 steps, Mouse
		// Y 20 strikes, and landing the fish raises FishCnt to 7.
		Assert.False(BiteWithin(1500));
		Jig();
		Assert.True(BiteWithin(1500));
		Input.SetAxis("Mouse Y", 20);
		Engine.Step();
		Assert.Equal("You got it hooked! Hurry up, wind in the reel! ", msg.text);
		Up();
		Assert.Equal(7, Global.FishCnt);
	}
}
