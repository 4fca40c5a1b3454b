/*
 * Tests for building mode, tree chopping, the helicopter goal, the map window and the door. Each
 * test drives the game with Engine.Step frames. Lake builds the scene and fills the static bt, pl
 * and lv fields, which the helpers and asserts then read. Every test except the door test calls
 * Lake first; the door test resets and builds only what it needs. On leaves a new object active
 * and Off deactivates it. At moves an object onto the player, so it overlaps the player on the
 * next step.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class BuildingMapTests
{
	/// <summary>
	/// These are set again by each Lake call, and the door test sets bt itself, so they only hold
	/// the latest setup.
	/// </summary>
	static btn_main bt;
	static Player pl;
	static levels lv;
	static GameObject On(string n, GameObject p = null) => Kit.Obj(n, p);
	static GameObject Off(string n, GameObject p = null) { var g = Kit.Obj(n, p); g.SetActive(false); return g; }
	static string Spr(GameObject g) => g.GetComponent<Image>().sprite.name;
	static Vector2 Anchor(string n) => GameObject.Find(n).GetComponent<RectTransform>().anchorMin;
	/// <summary>
	/// Each component is compared to three decimal places.
	/// </summary>
	static void Near(float x, float y, Vector2 v) { Assert.Equal(x, v.x, 3); Assert.Equal(y, v.y, 3); }
	static T Get<T>() where T : Object => Object.FindObjectOfType<T>();
	/// <summary>
	/// The object takes the player's world position.
	/// </summary>
	static GameObject At(GameObject g) { g.transform.position = pl.transform.position; return g; }

	// A lake scene with what levels, Player, btn_main, tree_trigger and building look up.
	static void Lake()
	{
		Kit.Reset();
		Global.isPlaying = true;
		PlayerPrefs.SetInt("Snd", 1); Global.SFX = 1;
		Kit.Obj("lng", null, typeof(lng));
		Kit.Obj("UI", null, typeof(UI_shooter)).GetComponent<UI_shooter>().wndGamePlay = On("wndGamePlay");
		bt = Kit.Obj("btn_main", null, typeof(btn_main)).GetComponent<btn_main>();
		bt.gun1 = On("gun1"); bt.gun2 = Off("gun2"); bt.gun_pan = On("gun_pan"); bt.pan_fishing = Off("pan_fishing");
		bt.btn_2gun = Off("btn_2gun"); bt.btn_build = Kit.Image("btn_build").gameObject; bt.btn_map = Kit.Image("btn_map").gameObject;
		bt.btn_build.SetActive(false);
		pl = Kit.Obj("Player", On("FPSmain"), typeof(Player), typeof(FPSInputControllerMobile)).GetComponent<Player>();
		pl.tag = "Player";
		pl.btn_build = bt.btn_build; pl.btn_build_sub = Off("btn_build_sub"); pl.btn_fish = Off("btn_fish"); pl.fish_gui = Off("fish_gui");
		var tt = Kit.Obj("hand", pl.gameObject, typeof(BoxCollider), typeof(tree_trigger)).GetComponent<tree_trigger>();
		tt.GetComponent<BoxCollider>().isTrigger = true;
		tt.btn_hatchet2 = Off("btn_hatchet2"); tt.axe = Off("axe");
		Kit.Obj("Main Camera", null, typeof(Animation)).GetComponent<Animation>().AddClip("axe", 1);
		lv = Kit.Obj("levels", null, typeof(levels)).GetComponent<levels>();
		lv.helic = On("helic"); lv.house = On("house");
		// Nine planes named Plane, Plane1 to Plane8, all at one position; i == 0 gives the bare
		// name.
		for (int i = 0; i < 9; i++) On("Plane" + (i > 0 ? "" + i : "")).transform.position = new Vector3(-72, -3.7f, -66);
		Kit.Obj("gs", null, typeof(GameSpace4));
		Kit.Obj("msg", null, typeof(MsgSys)).GetComponent<MsgSys>().enabled = false;
		for (int i = 1; i < 7; i++) Kit.Image("Death" + i);
		// Three figures tagged man, with man_fishing disabled so that their updates don't run in
		// these tests.
		for (int i = 0; i < 3; i++) { var m = Kit.Obj("man" + i, null, typeof(man_fishing)); m.tag = "man"; m.GetComponent<man_fishing>().enabled = false; }
		// Split() with no arguments splits on whitespace.
		foreach (string n in "meat_txt ColdText1 ColdText2 ColdText3 time_v money_val wood_txt".Split()) Kit.Text(n);
		foreach (string n in "Cold_handle1 Cold_handle2 Cold_handle3 fish_handler".Split()) Kit.Obj(n, null, typeof(RectTransform));
		Kit.Obj("bm", null, typeof(BuildManager)).GetComponent<BuildManager>().enabled = false;
		Kit.Obj("bmode", null, typeof(BuildMode)).GetComponent<BuildMode>().Types = Off("Types");
	}

	[Fact]
	public void BuildAreaShowsBuildButtonAndShowBuildTogglesBuildingMode()
	{
		Lake();
		var area = Kit.Obj("area", null, typeof(BuildArea)).GetComponent<BuildArea>();
		// Area centre x 10 with Size 30 spans x from -5 to 25 and z from -15 to 15, so the player
		// at the origin stands inside it.
		area.transform.position = new Vector3(10, 0, 0);
		area.Size = new Vector3(30, 1, 30);
		// After the first step the build button is still hidden; it is expected only after the
		// second.
		Engine.Step();
		Assert.False(bt.btn_build.activeSelf);
		Engine.Step();
		Assert.True(bt.btn_build.activeSelf);

		var fps = Get<FPSInputControllerMobile>(); var bm = Get<BuildManager>(); var mode = Get<BuildMode>();
		// The first ShowBuild enters building mode: weapons are hidden, movement input is off, the
		// build sub-button, manager and Types are on, and the button shows the exit sprite.
		bt.ShowBuild();
		Assert.False(bt.gun1.activeSelf || bt.gun_pan.activeSelf);
		Assert.False(fps.enabled);
		Assert.True(pl.btn_build_sub.activeSelf && bm.enabled && mode.Types.activeSelf);
		Assert.Equal("i/btn_building_exit2", Spr(bt.btn_build));

		// A piece still in hand when building mode is left; after the second ShowBuild and one
		// step it is expected to be destroyed.
		mode.CurrentInstance = On("piece");
		bt.ShowBuild();
		Engine.Step();
		Assert.True(fps.enabled);
		Assert.False(pl.btn_build_sub.activeSelf || bm.enabled || mode.Types.activeSelf);
		Assert.Equal("i/btn_building", Spr(bt.btn_build));
		Assert.Null(GameObject.Find("piece"));
	}

	/// <summary>
	/// A tree parent whose trunk child carries the collider and the decor tree_cost, placed on the
	/// player.
	/// </summary>
	static GameObject Tree(string n, int cost)
	{
		var t = On(n);
		Kit.Obj("trunk", t, typeof(BoxCollider), typeof(decor)).GetComponent<decor>().tree_cost = cost;
		return At(t);
	}

	[Fact]
	public void ChoppingATreeAddsItsCostAfterTwoSecondsUnlessAtMax()
	{
		Lake();
		var tt = Get<tree_trigger>(); var cam = GameObject.Find("Main Camera").GetComponent<Animation>();
		var stone = On("stone");
		// The noshoot tag sits on the child collider, yet the whole stone parent is expected to be
		// gone after one step.
		Kit.Obj("rock", stone, typeof(BoxCollider)).tag = "noshoot";
		stone.transform.position = new Vector3(0, -1.7f, 0);
		Engine.Step();
		Assert.Null(GameObject.Find("stone"));

		Engine.Step(110);
		Tree("tree1", 10);
		Engine.Step();
		Assert.True(tt.btn_hatchet2.activeSelf);
		tt.btnGetTree();
		Assert.False(bt.gun1.activeSelf);
		Assert.True(tt.axe.activeSelf && cam.isPlaying);
		// After 95 steps the wood count is still 40. By step 105 the cost of 10 has been added,
		// the tree removed and the axe swapped back for gun1.
		Engine.Step(95);
		Assert.Equal(40, Global.TREE);
		Engine.Step(10);
		Assert.Equal(50, Global.TREE);
		Assert.Null(GameObject.Find("tree1"));
		Assert.False(tt.axe.activeSelf);
		Assert.True(bt.gun1.activeSelf);

		// With TREE at 245 the chop must leave the count unchanged and keep the tree, with the axe
		// put away within 110 steps. The hatchet button stays while the tree is near and hides
		// once the tree is 50 units away.
		Global.TREE = 245;
		var t2 = Tree("tree2", 10);
		Engine.Step();
		tt.btnGetTree();
		Engine.Step(110);
		Assert.False(tt.axe.activeSelf);
		Assert.Equal(245, Global.TREE);
		Assert.True(tt.btn_hatchet2.activeSelf);
		t2.transform.position = new Vector3(50, 0, 0);
		Engine.Step();
		Assert.False(tt.btn_hatchet2.activeSelf);
		Assert.NotNull(GameObject.Find("tree2"));
	}

	[Fact]
	public void ReachingHelicopterEndsPlayAndRaisesAllowLevelOnce()
	{
		Lake();
		// Lake and AllowLevel both start at 2; reaching hel must raise AllowLevel to 3 just once.
		Global.Lake = Global.AllowLevel = 2;
		// Registers an inactive FOX under that resource path, so a lookup of the path during the
		// following steps finds an object.
		Resources.Register("Prefabs/Enemy/FOX", Off("FOX"));
		Engine.Step(110);
		// Building mode is entered first, so the asserts can check that reaching the helicopter
		// turns the manager, sub-button and movement off again.
		bt.ShowBuild();
		var hel = At(Kit.Obj("hel", null, typeof(BoxCollider)));
		Engine.Step();
		Assert.Equal(3, Global.AllowLevel);
		Assert.False(Get<BuildManager>().enabled || pl.btn_build_sub.activeSelf || bt.gun1.activeSelf);
		Assert.False(Get<FPSInputControllerMobile>().enabled);
		Assert.False(Global.isPlaying);
		Assert.False(Get<MsgSys>().isMsgShow[16]);

		// Leaving the helicopter and returning must not raise AllowLevel past 3.
		hel.transform.position = new Vector3(50, 0, 0);
		Engine.Step();
		At(hel);
		Engine.Step();
		Assert.Equal(3, Global.AllowLevel);
	}

	[Fact]
	public void YKeyOpensMapWithMarkersAndPlayerMarkerFollows()
	{
		Lake();
		var wnd = Off("wndMap");
		var img = Kit.Obj("img_map", wnd, typeof(RectTransform));
		foreach (string n in "img_player img_helic img_enemy1".Split()) Kit.Image(n, img);
		On("Lvl1");
		Kit.Obj("map", null, typeof(wndmap)).GetComponent<wndmap>().wndMap = wnd;
		var shop = On("wndShop"); shop.tag = "wnd";
		// A stale marker tagged img_car outside img_map. All six markers found later sit under
		// img_map, so this one is expected to be removed when the map opens.
		Kit.Image("old").tag = "img_car";
		lv.house.transform.position = new Vector3(200, 0, 100);
		Engine.Step();

		// Y is held for exactly one step to open the map; the shop window tagged wnd is expected
		// to close with it.
		Input.SetKey(KeyCode.Y, true);
		Engine.Step();
		Input.SetKey(KeyCode.Y, false);
		Assert.True(wnd.activeSelf);
		Assert.False(shop.activeSelf);
		Assert.Equal("i/btn_map_exit", Spr(bt.btn_map));
		var marks = GameObject.FindGameObjectsWithTag("img_car");
		// Six markers, all parented to img_map. Reopening later again gives six, so opening the
		// map does not pile up extra markers.
		Assert.Equal(6, marks.Length);
		Assert.All(marks, m => Assert.Same(img.transform, m.transform.parent));
		Near(0.7071f, 0.7071f, Anchor("img_helic(Clone) 0"));
		Near(0.1f, 0.05f, Anchor("img_enemy1(Clone) 0"));

		// Moving FPSmain to (500, 0, -1000) should put img_player's anchor at (0.25, 0.5) on the
		// next step.
		GameObject.Find("FPSmain").transform.position = new Vector3(500, 0, -1000);
		Engine.Step();
		Near(0.25f, 0.5f, Anchor("img_player"));

		var map = Get<wndmap>();
		// onShow toggles the map: this call closes it and restores the btn_map sprite, and the
		// next call reopens it.
		map.onShow();
		Assert.False(wnd.activeSelf);
		Assert.Equal("i/btn_map", Spr(bt.btn_map));
		// With the helicopter inactive, its marker is expected to follow helic_pos: (400, 0, -200)
		// anchors at (0.2, 0.1).
		lv.helic_pos = new Vector3(400, 0, -200);
		lv.helic.SetActive(false);
		map.onShow();
		Engine.Step();
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("img_car").Length);
		Near(0.2f, 0.1f, Anchor("img_helic(Clone) 0"));

		lv.house_pos[0] = Vector3.zero; // no stored first house, as after a saved game
		// Six close-and-reopen cycles with no stored first house; after each one the enemy
		// marker's anchor must still be a finite number.
		for (int i = 0; i < 6; i++) { map.onShow(); map.onShow(); Engine.Step(); Assert.True(float.IsFinite(Anchor("img_enemy1(Clone) 0").x)); }
	}

	[Fact]
	public void OpenDoorMovesOverFramesAndIgnoresClicksWhileMoving()
	{
		Kit.Reset();
		bt = Kit.Obj("btn_main", null, typeof(btn_main)).GetComponent<btn_main>();
		bt.btn_2gun = Off("btn_2gun");
		var door = Kit.Obj("door", null, typeof(DoorScript)).GetComponent<DoorScript>();
		Engine.Step();
		// The door turns over frames. After 25 steps it is between 40 and 50 degrees with CanUse
		// false, so the next click is ignored. 30 more steps bring it to 90 with DoorStatus true.
		bt.btnOpenDoor();
		Engine.Step(25);
		Assert.False(door.CanUse);
		Assert.InRange(door.transform.localEulerAngles.y, 40, 50);
		bt.btnOpenDoor();
		Engine.Step(30);
		Assert.True(door.CanUse && door.DoorStatus);
		Assert.Equal(90, door.transform.localEulerAngles.y, 2);
		// A click while the door is idle closes it, and it reaches 0 degrees within 60 steps.
		bt.btnOpenDoor();
		Engine.Step(60);
		Assert.False(door.DoorStatus);
		Assert.Equal(0, door.transform.localEulerAngles.y, 2);
	}
}
