/*
 * Tests for the fishing contest: rivals fishing on their own, the live standings columns, the
 * results window with its prize and saved records, and the warning and congratulation messages. Ui
 * builds the results text slots with LANGUAGE 2 and Lake 2. Rival builds a man_fishing with three
 * fish, of which only the first suits Lake 2 at a reachable depth. Standings adds the player, the
 * standings texts and two help sounds. Expected strings are built through W from the lng table
 * rather than written out.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class ContestTests
{
	/// <summary>
	/// L.w is indexed with 2 first, matching the LANGUAGE 2 that every setup here sets.
	/// </summary>
	static string W(int s, int e) => Object.FindObjectOfType<lng>().L.w[2, s, e];
	/// <summary>
	/// Standings show names as their first four letters in lower case. This needs at least four
	/// characters, which holds once a step has renamed the rival from the W(12, 3..11) list.
	/// </summary>
	static string Short(man_fishing m) => m.manname.Substring(0, 4).ToLower();

	static UI_shooter Ui()
	{
		Global.LANGUAGE = 2;
		Global.Lake = 2;
		Kit.Obj("lng", null, typeof(lng));
		var ui = Kit.Obj("UI", null, typeof(UI_shooter)).GetComponent<UI_shooter>();
		ui.result_wnd = Kit.Obj("result");
		foreach (var n in new[] { "wnd0_txt", "oText1", "oText2" }) Kit.Text(n);
		for (int i = 1; i < 5; i++) foreach (var n in new[] { "_txt", "_txt1", "_txt2" }) Kit.Text("wnd" + i + n);
		return ui;
	}

	static GameObject Off(string n, GameObject p, params System.Type[] t)
	{
		var g = Kit.Obj(n, p, t);
		g.SetActive(false);
		return g;
	}

	static void Fish(GameObject p, int type, int lake, float minDepth)
	{
		var g = Kit.Obj("fish" + type, p, typeof(fish), typeof(enable_mass), typeof(Rigidbody), typeof(Animation));
		g.tag = "fish";
		var f = g.GetComponent<fish>();
		f.FishType = type; f.lake = new[] { lake }; f.minDepth = minDepth;
		f.minWeight = 1; f.maxWeight = 3; f.minScale = f.maxScale = 1;
		f.g = Off("g", g); f.leska = Off("leska", g);
	}

	static man_fishing Rival(string name, int mass = 0)
	{
		var g = Kit.Obj(name, null, typeof(Animator), typeof(ThirdPersonCharacter), typeof(man_fishing));
		g.tag = "man";
		g.transform.position = new Vector3(0, 0.5f, 0);
		var m = g.GetComponent<man_fishing>();
		m.manname = name; m.fishmass = mass; m.fish_tag = "c" + name;
		m.box = Off("box", g); m.rod = Off("rod", g); m.lunka = Off("lunka", g);
		m.bur = Off("bur", g, typeof(Animator));
		m.FISH = Kit.Obj("FISH" + name, g);
		// Type 1 lives in lake 2 from depth 0, type 2 in lake 2 but only below 1e4, and type 3 in
		// lake 5. Under Global.Lake 2, only type 1 is expected to be caught.
		Fish(m.FISH, 1, 2, 0); Fish(m.FISH, 2, 2, 1e4f); Fish(m.FISH, 3, 5, 0);
		return m;
	}

	// The player, the standings columns and the forest sounds Player.FixedUpdate plays.
	static void Standings()
	{
		Global.isPlaying = false;
		PlayerPrefs.SetInt("Snd", 1);
		// The player is placed far from the rivals, at (500, 0, 500).
		Kit.Obj("Player", null, typeof(Player)).transform.position = new Vector3(500, 0, 500);
		foreach (var n in new[] { "Cold_handle1", "Cold_handle2", "Cold_handle3", "fish_handler" }) Kit.Image(n);
		foreach (var n in new[] { "ColdText1", "ColdText2", "ColdText3", "meat_txt" }) Kit.Text(n);
		for (int i = 0; i < 2; i++) Kit.Sound(Kit.Obj("help")).gameObject.tag = "help";
	}

	static GameObject Box(int layer, float x, float z, float sx, float sz)
	{
		var b = Kit.Obj("box" + layer, null, typeof(BoxCollider));
		b.layer = layer;
		b.transform.position = new Vector3(x, 0, z);
		// Layer 17 boxes (the ice) are 0.2 high; the others are 2 high.
		b.GetComponent<BoxCollider>().size = new Vector3(sx, layer == 17 ? 0.2f : 2, sz);
		return b;
	}

	static float Top(string n) => GameObject.Find(n).GetComponent<RectTransform>().anchorMax.y;

	[Fact]
	public void RivalLandsLakeFishAndResultsPayPlayersPrize()
	{
		Kit.Reset();
		var ui = Ui();
		Kit.Obj("depth", null, typeof(depth)).GetComponent<depth>().max_depth = 10;
		Box(17, 0, 0, 100, 100);
		// Four shore strips on layer 16 around the 100 by 100 ice. Each is 50 wide and centred 75
		// from the middle, so their inner edges lie at 50.
		Box(16, 75, 0, 50, 300); Box(16, -75, 0, 50, 300); Box(16, 0, 75, 300, 50); Box(16, 0, -75, 300, 50);
		Box(16, 0, 0, 300, 300).transform.position = new Vector3(0, -0.95f, 0); // the lake bed, just under the ice
		var r = new[] { Rival("a"), Rival("b"), Rival("c") };
		Standings();
		Engine.Step();
		Assert.Equal(3, r.Select(m => m.manname).Distinct().Count());
		// Enumerable.Range(3, 9) yields 3 to 11, the W(12, e) entries that rivals are named from;
		// the three names must also differ.
		Assert.All(r, m => Assert.Contains(m.manname, Enumerable.Range(3, 9).Select(e => W(12, e))));

		while (r.All(m => m.total_fishcnt == 0) && Time.time < 300) Engine.Step();
		var w = r.First(m => m.total_fishcnt > 0);
		// The first catch comes only after 30.6 seconds. It weighs 100 to 300, the fish weights of
		// 1 to 3 on the same ×100 scale that stores MEAT 5 as 500. It is made at a new hole more
		// than 15 from the start, with the rival sitting, rod and box out and bur hidden.
		Assert.True(Time.time > 30.6f);
		Assert.InRange(w.fishmass, 100, 300);
		Assert.True(Vector3.Distance(w.transform.position, new Vector3(0, 0.5f, 0)) > 15);
		Assert.Equal(w.transform.position, w.last_lunka.transform.position);
		Assert.True(w.last_lunka.activeSelf && w.rod.activeSelf && w.box.activeSelf && !w.bur.activeSelf);
		Assert.True(w.GetComponent<Animator>().GetBool("isSit"));
		Assert.Equal(new[] { true, false, false }, w.FISH.GetComponentsInChildren<fish>().Select(f => f.g.activeSelf));
		Assert.Equal(Short(w), Kit.Read("ColdText1"));
		Assert.Equal("you", Kit.Read("meat_txt"));

		// MEAT 5 is saved as fishmass 500 and shown as 11 lb (5 × 2.2). Beating every rival gives
		// rank 1 and a prize of 15, so MONEY becomes 15.
		Global.MEAT = 5; Global.FISH = 2;
		ui.ShowResultMsg();
		Assert.Equal(W(12, 21) + "15" + W(12, 20), Kit.Read("wnd0_txt"));
		Assert.Equal(15, Global.MONEY);
		Assert.Equal("You", Kit.Read("wnd1_txt"));
		Assert.Equal("2 PC.", Kit.Read("wnd1_txt1"));
		Assert.Equal("11 lb.", Kit.Read("wnd1_txt2"));
		Assert.Equal(w.manname, Kit.Read("wnd2_txt"));
		Assert.Equal(500, PlayerPrefs.GetInt("fishmass"));
		// The winner's record is saved under the index k whose W(12, k) equals its name.
		int k = Enumerable.Range(3, 9).First(e => W(12, e) == w.manname);
		Assert.Equal(w.fishmass, PlayerPrefs.GetInt("fishmass" + k));
	}

	/// <summary>
	/// Rival masses are 100, 300 and 500, against the player's MEAT × 100. MEAT 4 gives 400,
	/// between 500 and 300, so rank 2 and prize 8. MEAT 2 gives 200, so rank 3 and prize 3. MEAT 0
	/// ranks last with no prize, and the W(12, 1) and W(12, 2) message replaces the prize line.
	/// </summary>
	[Theory]
	[InlineData(4f, 2, 8)]
	[InlineData(2f, 3, 3)]
	[InlineData(0f, 4, 0)]
	public void ResultsRankPlayerAndSaveEachRivalUnderItsName(float meat, int rank, int prize)
	{
		Kit.Reset();
		var ui = Ui();
		Engine.Step();
		var r = new[] { Rival(W(12, 9), 100), Rival(W(12, 4), 300), Rival(W(12, 6), 500) };
		// Only the rival named W(12, 4) has a fish count, which is checked later as
		// total_fishcnt4.
		r[1].total_fishcnt = 2;
		Global.MEAT = meat; Global.FISH = 1; Global.MONEY = 10;
		ui.ShowResultMsg();
		Assert.Equal(rank < 4 ? W(12, 22) + " " + rank + W(12, 23) + prize + W(12, 20) : W(12, 1) + " 4" + W(12, 2), Kit.Read("wnd0_txt"));
		Assert.Equal(10 + prize, Global.MONEY);
		Assert.Equal("You", Kit.Read("wnd" + rank + "_txt"));
		Assert.Equal(W(12, 6), Kit.Read("wnd1_txt"));
		Assert.Equal("11 lb.", Kit.Read("wnd1_txt2"));
		// Each rival is saved by its name's index: W(12, 4) goes to manname4, fishmass4 and
		// total_fishcnt4.
		Assert.Equal(W(12, 4), PlayerPrefs.GetString("manname4"));
		Assert.Equal(300, PlayerPrefs.GetInt("fishmass4"));
		Assert.Equal(2, PlayerPrefs.GetInt("total_fishcnt4"));
		Assert.Equal(W(12, 9), PlayerPrefs.GetString("manname9"));
	}

	[Fact]
	public void StandingsMeasureRivalsAgainstLeadingPlayer()
	{
		Kit.Reset();
		Ui();
		var r = new[] { Rival("a", 100), Rival("b", 300), Rival("c", 200) };
		Standings();
		// MEAT 4 counts as 400, ahead of the rivals' 300, 200 and 100. The columns list rivals by
		// mass, and each handle top is Lerp(0.29, 0.9, mass / 400): 300 gives 0.75 and 100 gives
		// 0.25. The player's fish_handler sits at 0.9.
		Global.MEAT = 4;
		Engine.Step();
		Assert.Equal(new[] { Short(r[1]), Short(r[2]), Short(r[0]) }, new[] { 1, 2, 3 }.Select(i => Kit.Read("ColdText" + i)));
		Assert.Equal(Mathf.Lerp(0.29f, 0.9f, 0.75f), Top("Cold_handle1"), 3);
		Assert.Equal(Mathf.Lerp(0.29f, 0.9f, 0.25f), Top("Cold_handle3"), 3);
		Assert.Equal(0.9f, Top("fish_handler"), 3);
	}

	[Fact]
	public void RivalFollowsTheTileItStandsOn()
	{
		Kit.Reset();
		var m = Rival("a");
		var t = Box(16, 10, 10, 100, 100);
		t.tag = "Terrain";
		Engine.Step();
		// The tile moves 300 along x, and the rival standing on it is expected to move the same,
		// from (0, 0.5, 0) to (300, 0.5, 0).
		t.transform.position = new Vector3(310, 0, 10);
		Engine.Step();
		Assert.Equal(new Vector3(300, 0.5f, 0), m.transform.position);
	}

	static GameObject Win(string n)
	{
		var g = Off(n, null);
		g.tag = "wnd";
		Kit.Text(n + "_txt", g);
		return g;
	}

	static MsgSys Messages(int hints, out UI_shooter ui)
	{
		// NeedHelp 1 turns hints on and 0 leaves them off; COLD and HEALTH start at 100.
		Global.isPlaying = true; Global.NeedHelp = hints; Global.LANGUAGE = 2;
		Global.COLD = 100; Global.HEALTH = 100;
		Kit.Obj("lng", null, typeof(lng));
		ui = Kit.Obj("UI", null, typeof(UI_shooter)).GetComponent<UI_shooter>();
		ui.wnd0 = Win("wnd0"); ui.wnd1 = Win("wnd1"); ui.wndCongMsg = Win("cong");
		return Kit.Obj("msg", null, typeof(MsgSys)).GetComponent<MsgSys>();
	}

	[Fact]
	public void ColdWarningClosesInTimeThenHelicopterCongratulates()
	{
		Kit.Reset();
		var ms = Messages(1, out UI_shooter ui);
		var p = Kit.Obj("Player");
		p.tag = "Player";
		p.transform.position = new Vector3(12.7f, 0, 0);
		Global.GTIME_DAY = 1; Global.GTIME_HOUR = 7;
		// With hints on, the first step shows W(10, 6). Dropping COLD to 40 replaces it with W(10,
		// 1), and the window closes by itself within 260 steps.
		Engine.Step();
		Assert.Equal(W(10, 6), Kit.Read("wnd0_txt"));
		Global.COLD = 40;
		Engine.Step();
		Assert.Equal(W(10, 1), Kit.Read("wnd0_txt"));
		Engine.Step(260);
		Assert.False(ui.wnd0.activeSelf);

		// Clearing message 16 lets the congratulations show on the next step. The player's x of
		// 12.7 appears as 12, followed by day 1 and hour 7.
		ms.isMsgShow[16] = false;
		Engine.Step();
		Assert.True(ui.wndCongMsg.activeSelf);
		Assert.Equal(W(10, 20) + 12 + W(10, 21) + "1 " + W(10, 26) + " 7 " + W(10, 27) + "." + W(10, 22), Kit.Read("cong_txt"));
	}

	[Fact]
	public void WithoutHintsOnlyDamageBlinksUntilTimeUp()
	{
		Kit.Reset();
		Messages(0, out UI_shooter ui);
		var d = Enumerable.Range(1, 6).Select(i => Kit.Image("Death" + i)).ToArray();
		Global.COLD = 20; Global.HEALTH = 20;
		// True while any of the six Death images is enabled.
		bool Shown() => d.Any(i => i.enabled);
		foreach (var i in d) i.enabled = false;
		// Without hints no wnd0 message shows. The damage images are on after one step, off after
		// 16 more, on again after another 16, and off for good within 130 further steps.
		Engine.Step();
		Assert.True(Shown());
		Assert.False(ui.wnd0.activeSelf);
		Engine.Step(16);
		Assert.False(Shown());
		Engine.Step(16);
		Assert.True(Shown());
		Engine.Step(130);
		Assert.False(Shown());
	}
}
