/*
 * Exercises the tiled world of GameSpace4 and the frame-rate graphics tuning in levels. World lays
 * nine terrain tiles 140 units wide on layer 16 and registers pine and RABBIT prefabs under
 * Resources paths, and Lake adds the objects levels needs. The tests check the PreInit layout,
 * retiling when the player crosses onto the east tile, and removal of far enemies and off-tile
 * decor. They also check GRAF1 chosen from frame rates, and that picking new graphics in options
 * clears enemies and resets playtime.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// Size 140 on x and z matches the spacing PreInit gives the tiles, such as Plane1 at
	/// (140,0,0).
	/// </summary>
	static GameObject Tile(string name)
	{
		var g = Kit.Obj(name, null, typeof(BoxCollider));
		g.GetComponent<BoxCollider>().size = new Vector3(140, 1, 140);
		g.tag = "Terrain";
		g.layer = 16;
		return g;
	}

	static GameObject Prefab(string path, string tag)
	{
		// Named after the last path segment, so its clone is found as pine(Clone) or
		// RABBIT(Clone).
		var g = Kit.Obj(path.Split('/').Last());
		g.tag = tag;
		Resources.Register(path, g);
		return g;
	}

	static GameSpace4 World()
	{
		foreach (string n in new[] { "Plane", "Plane1", "Plane2", "Plane3", "Plane4", "Plane5", "Plane6", "Plane7", "Plane8" }) Tile(n);
		Prefab("Prefabs/Env/pine", "dec_par");
		Prefab("Prefabs/Enemy/RABBIT", "enemy_par");
		// Lake() below overrides this with 0 before it creates levels.
		Global.Lake = 1;
		var player = Kit.Obj("Player", null, typeof(GameSpace4));
		player.transform.position = new Vector3(0, 2, 0);
		return player.GetComponent<GameSpace4>();
	}

	[Fact]
	public void PreInitLaysTilesLoadsTemplatesAndDropsFloatingDecor()
	{
		Kit.Reset();
		Global.GRAF1 = 3;
		GameSpace4 gs = World();
		var floating = Kit.Obj("stump");
		floating.tag = "decor";
		// Placed outside every tile, this decor must be gone after PreInit.
		floating.transform.position = new Vector3(1000, 0, 1000);
		Engine.Step();
		Assert.Equal((5, 20), (gs.k, gs.s));

		gs.PreInit();
		Engine.Step();
		Assert.Equal(new Vector3(140, 0, 0), GameObject.Find("Plane1").transform.position);
		// With Plane1 at +140 on x and Plane6 at -140 on both axes, the nine tiles form a 3x3 grid
		// around the origin.
		Assert.Equal(new Vector3(-140, 0, -140), GameObject.Find("Plane6").transform.position);
		Assert.Equal("dec_par", GameObject.Find("pine(Clone)").tag);
		Assert.Equal("enemy_par", GameObject.Find("RABBIT(Clone)").tag);
		Assert.False(floating);
	}

	[Fact]
	public void SteppingOntoATileRetilesAroundItAndFillsTheNewStrip()
	{
		Kit.Reset();
		GameSpace4 gs = World();
		var east = GameObject.Find("Plane1");
		var far = Kit.Obj("far wolf");
		far.tag = "Enemy";
		far.transform.position = new Vector3(-400, 0, 0);
		Engine.Step();
		gs.PreInit();
		Engine.Step();

		// Moving 140 along x puts the player on Plane1, so the grid is rebuilt around it: that
		// tile is renamed Plane and the old centre becomes Plane5.
		gs.transform.position = new Vector3(140, 2, 0);
		Engine.Step();
		Assert.Equal("Plane", east.name);
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("Plane5").transform.position);
		// Plane2 moves to (280,0,140), one tile east of the player's new tile at x 140.
		Assert.Equal(new Vector3(280, 0, 140), GameObject.Find("Plane2").transform.position);
		// The wolf at x -400 is now 540 units from the player and is removed by the retile.
		Assert.False(far);

		// Sixty frames give time for the new strip to be filled, and each spawned enemy or decor
		// piece must rest at y 0.5.
		Engine.Step(60);
		GameObject[] spawned = GameObject.FindGameObjectsWithTag("Enemy").Concat(GameObject.FindGameObjectsWithTag("decor")).ToArray();
		Assert.Contains(spawned, g => g.tag == "Enemy");
		Assert.Contains(spawned, g => g.tag == "decor");
		Assert.All(spawned, g => Assert.Equal(0.5f, g.transform.position.y, 3));
	}

	static levels Lake()
	{
		World();
		Global.Lake = 0;
		var player = GameObject.Find("Player");
		// Player and btn_main are added disabled, so their Update does not run and only their
		// fields are used.
		player.AddComponent<Player>().enabled = false;
		player.GetComponent<Player>().btn_build_sub = Kit.Obj("btn_build_sub");
		player.GetComponent<Player>().btn_build_sub.SetActive(false);
		var bt = Kit.Obj("ui", null, typeof(btn_main), typeof(MsgSys)).GetComponent<btn_main>();
		bt.enabled = bt.GetComponent<MsgSys>().enabled = false;
		bt.pan_fishing = Kit.Obj("pan_fishing");
		bt.pan_fishing.SetActive(false);
		for (int i = 1; i <= 6; i++) Kit.Image("Death" + i);
		return Kit.Obj("levels", null, typeof(levels)).GetComponent<levels>();
	}

	[Fact]
	public void AutoTuneSetsGraphicsOnceFromFrameRatesAndReloads()
	{
		Kit.Reset();
		Lake();
		var hud = Kit.Obj("fps", null, typeof(HUDFPS));
		// After 200 frames GRAF1 is still 0; the tuning result only appears once an enemy exists
		// and 60 more frames pass.
		Engine.Step(200);
		Assert.Equal(0, Global.GRAF1);
		var rabbit = Kit.Obj("rabbit");
		rabbit.tag = "Enemy";
		Engine.Step(60);
		Assert.Equal(4, Global.GRAF1);
		Assert.Equal(1, PlayerPrefs.GetInt("isgraf0"));
		Assert.False(rabbit);
		Assert.InRange(Object.FindObjectOfType<levels>().playtime, 5f, 5.1f);

		// Since isgraf0 is now saved, a new HUDFPS must not retune even over 400 frames, so the
		// hand-set GRAF1 2 survives.
		Global.GRAF1 = 2;
		Object.Destroy(hud);
		Kit.Obj("fps", null, typeof(HUDFPS));
		Engine.Step(400);
		Assert.Equal(2, Global.GRAF1);
	}

	[Fact]
	public void AutoTuneAtLowFrameRatesSetsTheLowestGraphics()
	{
		Kit.Reset();
		Lake();
		Kit.Obj("fps", null, typeof(HUDFPS));
		// A 0.1 s frame is 10 fps, which must map to the lowest setting, GRAF1 1.
		Time.deltaTime = 0.1f;
		Engine.Step(60);
		Assert.Equal(1, Global.GRAF1);
	}

	[Fact]
	public void NewGraphicsChosenInALakeResetsAndReloadsTheLevel()
	{
		Kit.Reset();
		Global.GRAF1 = 2;
		levels lev = Lake();
		Kit.Obj("lng", null, typeof(lng));
		Kit.Obj("UI", null, typeof(UI_shooter)).GetComponent<UI_shooter>().wndMainMenu = Kit.Obj("wndMainMenu");
		Kit.Sound(Kit.Obj("click5"));
		var o = Kit.Obj("options", null, typeof(options)).GetComponent<options>();
		o.wndOptions = Kit.Obj("wndOptions");
		o.graf1 = o.diff1 = o.bLng = o.bSound = o.bHelp = o.bAds = Kit.Image("art").gameObject;
		Engine.Step(50);
		var rabbit = Kit.Obj("rabbit");
		rabbit.tag = "Enemy";

		o.onOptionsShow();
		// Submitting without a graphics choice leaves the enemy in place and the level untouched.
		o.onOptionsSubmit();
		Assert.True(rabbit);
		o.onOptionsShow();
		// Choosing btnGraf_3 through onGraf gives GRAF1 4, one above the button's index.
		Kit.Click("btnGraf_3");
		o.onGraf();
		o.onOptionsSubmit();
		Assert.Equal(4, Global.GRAF1);
		Assert.False(rabbit);
		// Playtime restarts from the current time once the level is reset.
		Assert.Equal(Time.time, lev.playtime);
	}
}
