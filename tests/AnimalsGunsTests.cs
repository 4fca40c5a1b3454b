using System.Linq;
using UnityEngine;
using Xunit;

public class AnimalsGunsTests
{
	/// <summary>
	/// Sets the starting stats the tests check (cold 100, hungry 80, health 80), then creates the
	/// wnd0 window tagged wnd with its wnd0_txt text, a second window, six Death images, a
	/// ScoreManager and the MsgSys it returns. Both windows start inactive.
	/// </summary>
	static MsgSys Hud()
	{
		Global.isPlaying = true;
		Global.LANGUAGE = 2;
		Global.COLD = 100; Global.HUNGRY = 80; Global.HEALTH = 80;
		Kit.Obj("lng", null, typeof(lng));
		var ui = Kit.Obj("UI", null, typeof(UI_shooter)).GetComponent<UI_shooter>();
		ui.wnd0 = Kit.Obj("wnd0");
		ui.wnd0.tag = "wnd";
		Kit.Text("wnd0_txt", ui.wnd0);
		ui.wnd0.SetActive(false);
		ui.wnd1 = Kit.Obj("wnd1");
		ui.wnd1.SetActive(false);
		for (int i = 1; i < 7; i++) Kit.Image("Death" + i).enabled = false;
		Kit.Obj("score", null, typeof(ScoreManager));
		return Kit.Obj("msg", null, typeof(MsgSys)).GetComponent<MsgSys>();
	}

	/// <summary>
	/// The ground box is 1000 by 1 by 1000 and centred at y -0.5, so its top lies at y 0. The
	/// Player and MouseLook scripts are disabled, which leaves the player's position to the test.
	/// </summary>
	static GameObject World(Vector3 player)
	{
		var g = Kit.Obj("ground", null, typeof(BoxCollider));
		g.layer = 8;
		g.GetComponent<BoxCollider>().size = new Vector3(1000, 1, 1000);
		g.transform.position = new Vector3(0, -0.5f, 0);
		var p = Kit.Obj("Player", null, typeof(BoxCollider), typeof(Player), typeof(MouseLook));
		p.tag = "Player";
		p.transform.position = player;
		p.GetComponent<Player>().enabled = false;
		p.GetComponent<MouseLook>().enabled = false;
		return p;
	}

	static Enemy Animal(string type, Vector3 at)
	{
		var a = Kit.Obj("animal", null, typeof(Enemy));
		a.transform.position = at;
		var e = a.GetComponent<Enemy>();
		e.EnemyType = type; e.isEnemy = true;
		e.WalkPose = "walk"; e.RunPose = "run";
		e.IdlePose = new[] { "idle" }; e.AttackPose = new[] { "bite" };
		var an = Kit.Obj("model", a, typeof(Animation)).GetComponent<Animation>();
		foreach (string c in new[] { "walk", "run", "idle", "bite" }) an.AddClip(c, 1);
		return e;
	}

	static bool Blood() => Enumerable.Range(1, 6).Any(i => GameObject.Find("Death" + i).GetComponent<UnityEngine.UI.Image>().enabled);

	/// <summary>
	/// The player starts about 3.3 units away and wolves are hostile, so the first step already
	/// brings state 3 and a bite taking 20 from cold, hunger and health. Cold is still 80 after 140
	/// more steps and 60 after 20 further, so the next bite falls in between.
	/// </summary>
	[Fact]
	public void WolfThatSeesPlayerAttacksEveryThreeSeconds()
	{
		Kit.Reset();
		Hud();
		var p = World(new Vector3(1, 1, 3));
		Global.isWolfEnemy = 1;
		var wolf = Animal("wolf", new Vector3(0, 0.1f, 0));
		Engine.Step();
		Assert.Equal(3, wolf.state);
		Assert.Equal(80f, Global.COLD);
		Assert.Equal(60f, Global.HUNGRY);
		Assert.Equal(60f, Global.HEALTH);
		Assert.True(Blood());
		Engine.Step(140);
		Assert.Equal(80f, Global.COLD);
		Engine.Step(20);
		Assert.Equal(60f, Global.COLD);
		Assert.Equal(40f, Global.HUNGRY);
		Assert.Equal(40f, Global.HEALTH);
		Assert.Equal(0.1f, wolf.transform.position.y, 3);

		p.transform.position = new Vector3(0, 1, 300);
		Engine.Step();
		Assert.Equal(1, wolf.state);
	}

	/// <summary>
	/// With isWolfEnemy set to 0, the wolf never passes state 1 or harms the player. Although it is
	/// placed at y 5, it sits 0.1 above the ground's top after 200 steps.
	/// </summary>
	[Fact]
	public void PeacefulFlagKeepsTypeFromAttacking()
	{
		Kit.Reset();
		Hud();
		World(new Vector3(1, 1, 3));
		Global.isWolfEnemy = 0;
		var wolf = Animal("wolf", new Vector3(0, 5, 0));
		wolf.IdlePose = new[] { "idle", "idle", "idle" };
		Engine.Step(200);
		Assert.True(wolf.state < 2);
		Assert.Equal(100f, Global.COLD);
		Assert.Equal(80f, Global.HEALTH);
		Assert.False(Blood());
		Assert.Equal(0.1f, wolf.transform.position.y, 3);
		Engine.Step(10000); // minutes of wandering and idling with three idle clips
		Assert.True(wolf.state < 2);
	}

	/// <summary>
	/// The head is 1.7 up and 0.8 ahead of the animal's origin, and the body is 0.5 up and 1.5
	/// behind. The head's CapsuleCollider is read straight after adding Hit_Head and cut to height
	/// 1. Only the body scales damage, by 1.5.
	/// </summary>
	static (Hit_Head, Hit_Body) Parts(GameObject animal)
	{
		var h = Kit.Obj("head", animal);
		h.transform.localPosition = new Vector3(0, 1.7f, 0.8f);
		var head = h.AddComponent<Hit_Head>();
		h.GetComponent<CapsuleCollider>().height = 1;
		head.HitSound = Kit.Sound(h);
		var b = Kit.Obj("body", animal);
		b.transform.localPosition = new Vector3(0, 0.5f, -1.5f);
		var body = b.AddComponent<Hit_Body>();
		body.DamageMult = 1.5f;
		return (head, body);
	}

	/// <summary>
	/// Aims at the part's world centre and asserts that the nearest collider hit is that part, not
	/// the ground or another part. It then hands the hit and the bullet to the part's
	/// AS_BulletHiter.
	/// </summary>
	static void Shoot(Vector3 from, Transform part, int damage)
	{
		var bullet = Kit.Obj("bullet", null, typeof(AS_Bullet)).GetComponent<AS_Bullet>();
		bullet.Damage = damage; bullet.HitForce = 10; bullet.pointShoot = from;
		Assert.True(Physics.Raycast(from, part.position - from, out RaycastHit hit, 1000));
		Assert.Equal(part, hit.transform);
		hit.collider.GetComponent<AS_BulletHiter>().OnHit(hit, bullet);
	}

	/// <summary>
	/// The shot starts 20 units along -z from the boar at the head's height of 1.8, so the ray runs
	/// level into the head. Forty damage leaves hp 0, and the next step writes the distance
	/// message. The boar then stays put for 50 steps.
	/// </summary>
	[Fact]
	public void HeadShotKillsAnimalAndShowsGoodShot()
	{
		Kit.Reset();
		Global.NeedHelp = 1;
		Hud();
		World(new Vector3(50, 1, 50));
		var e = Animal("boar", new Vector3(0, 0.1f, 0));
		var (head, _) = Parts(e.gameObject);
		Engine.Step();
		Shoot(new Vector3(0, 1.8f, -20), head.transform, 40);
		Assert.Equal(0, e.GetComponent<DamageManager>().hp);
		Assert.True(head.HitSound.isPlaying);
		Assert.Equal(20, (int)Object.FindObjectOfType<ScoreManager>().lastestDistance);
		Vector3 at = e.transform.position;
		Engine.Step();
		Assert.StartsWith("Nice shot! Distance  20 ", Kit.Read("wnd0_txt"));
		Engine.Step(50);
		Assert.Equal(at, e.transform.position);
	}

	/// <summary>
	/// Twenty-five damage times the body's 1.5 is 37.5. The expected 63 hp matches 37 taken from
	/// 100 with the half dropped. After timethink plus one steps, the boar has regained one hp and
	/// is back in state 0.
	/// </summary>
	[Fact]
	public void BodyHitTruncatesDamageAndHurtAnimalHeals()
	{
		Kit.Reset();
		var msg = Hud();
		World(new Vector3(50, 1, 50));
		var e = Animal("boar", new Vector3(0, 0.1f, 0));
		var (_, body) = Parts(e.gameObject);
		Engine.Step();
		Shoot(new Vector3(0, 1.8f, -20), body.transform, 25);
		var dm = e.GetComponent<DamageManager>();
		Assert.Equal(63, dm.hp);
		Assert.True(msg.isMsgShow[12]);
		Engine.Step(e.timethink + 1);
		Assert.Equal(64, dm.hp);
		Assert.Equal(0, e.state);
	}

	static btn_main Guns()
	{
		var ui = Kit.Obj("UI", null, typeof(UI_shooter));
		Kit.Sound(Kit.Obj("click5"));
		var bm = Kit.Obj("build", null, typeof(BuildManager));
		bm.GetComponent<BuildManager>().enabled = false;
		var b = Kit.Obj("btn_main", null, typeof(btn_main)).GetComponent<btn_main>();
		GameObject Off(string n) { var g = Kit.Obj(n); g.SetActive(false); return g; }
		b.gun1 = Off("gun1"); b.gun1.AddComponent<Gun>().ClipSize = 5;
		b.gun2 = Off("gun2"); b.gun2.AddComponent<Gun>().ClipSize = 7;
		b.gun_pan = Off("gun_pan"); b.pan_fishing = Off("pan_fishing"); b.btn_2gun = Off("btn_2gun");
		Engine.Step();
		return b;
	}

	/// <summary>
	/// ChangeGun shows nothing until Global.SECOND_GUN is 1. Two steps after that, btn_2gun
	/// appears, and the next ChangeGun swaps gun1 for gun2 and hides the button.
	/// </summary>
	[Fact]
	public void GunPanelTogglesAndSecondGunOnlyWhenOwned()
	{
		Kit.Reset();
		var b = Guns();
		b.ShowGun();
		Assert.True(b.gun1.activeSelf && b.gun_pan.activeSelf);
		b.ChangeGun();
		Engine.Step(2);
		Assert.False(b.gun2.activeSelf || b.btn_2gun.activeSelf);
		Global.SECOND_GUN = 1;
		Engine.Step(2);
		Assert.True(b.btn_2gun.activeSelf);
		b.ChangeGun();
		Engine.Step();
		Assert.True(b.gun2.activeSelf && !b.gun1.activeSelf && !b.btn_2gun.activeSelf);
		b.ShowGun();
		Assert.False(b.gun1.activeSelf || b.gun2.activeSelf || b.gun_pan.activeSelf);
	}

	/// <summary>
	/// At difficulty 0, 1 and 2, twelve meat buys 20, 10 and 4 cartridges for 6 meat. Gun1's
	/// AmmoPack grows by its clip size of 5 each time, reaching 5, 10 and 15, and each trade closes
	/// the window tagged wnd.
	/// </summary>
	[Fact]
	public void MeatOverElevenTradesForCartridgesByDifficulty()
	{
		Kit.Reset();
		var b = Guns();
		var wnd = Kit.Obj("wndMeat");
		wnd.tag = "wnd";
		b.ShowGun();
		int[] add = { 20, 10, 4 };
		for (int d = 0; d < 3; d++)
		{
			wnd.SetActive(true);
			Global.diff = d; Global.CLIP = 3; Global.MEAT = 12;
			b.ChangeMeatBullet();
			Assert.Equal(3 + add[d], Global.CLIP);
			Assert.Equal(6f, Global.MEAT);
			Assert.Equal(5 * (d + 1), b.gun1.GetComponent<Gun>().AmmoPack);
			Assert.False(wnd.activeSelf);
		}
		Assert.True(GameObject.Find("click5").GetComponent<AudioSource>().isPlaying);

		// With 11 meat nothing is traded: CLIP stays at the 7 the last loop left (3 plus 4), yet
		// the window still closes.
		wnd.SetActive(true);
		Global.MEAT = 11;
		Global.diff = 2;
		b.ChangeMeatBullet();
		Assert.Equal(7, Global.CLIP);
		Assert.Equal(11f, Global.MEAT);
		Assert.False(wnd.activeSelf);
	}
}
