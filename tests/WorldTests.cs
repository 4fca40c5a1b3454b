using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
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
		floating.transform.position = new Vector3(1000, 0, 1000);
		Engine.Step();
		Assert.Equal((5, 20), (gs.k, gs.s));

		gs.PreInit();
		Engine.Step();
		Assert.Equal(new Vector3(140, 0, 0), GameObject.Find("Plane1").transform.position);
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

		gs.transform.position = new Vector3(140, 2, 0);
		Engine.Step();
		Assert.Equal("Plane", east.name);
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("Plane5").transform.position);
		Assert.Equal(new Vector3(280, 0, 140), GameObject.Find("Plane2").transform.position);
		Assert.False(far);

		Engine.Step(60);
		GameObject[] spawned = GameObject.FindGameObjectsWithTag("Enemy").Concat(GameObject.FindGameObjectsWithTag("decor")).ToArray();
		Assert.Contains(spawned, g => g.tag == "Enemy");
		Assert.Contains(spawned, g => g.tag == "decor");
		Assert.All(spawned, g => Assert.Equal(0.5f, g.transform.position.y, 3));
	}
}
