/*
 * Checks small scene scripts one at a time. Each test adds one component to a bare object and
 * steps frames, holding keys with Hold. It then checks position, rotation, light, velocity or
 * animator state.
 */
using UnityEngine;
using Xunit;

public class SmallBehavioursTests
{
	static T Add<T>(string name = "obj") where T : Component => Kit.Obj(name, null, typeof(T)).GetComponent<T>();

	/// <summary>
	/// The key is down for exactly the given number of frames and released afterwards, so it does
	/// not carry into the next check.
	/// </summary>
	static void Hold(KeyCode key, int frames)
	{
		Input.SetKey(key, true);
		Engine.Step(frames);
		Input.SetKey(key, false);
	}

	[Fact]
	public void KeyMoversMoveAtTheirSpeedPerSecond()
	{
		Kit.Reset();
		var wasd = Add<WASD>();
		// Yawed 90 degrees, so W moves the WASD object along +x. Fifty frames of W give 5 along x
		// and fifty of Q give 5 up, while the arrow keys move SimpleController 3 per 50 frames.
		wasd.transform.eulerAngles = new Vector3(0, 90, 0);
		var arrows = Add<SimpleController>();
		Engine.Step();
		Hold(KeyCode.W, 50);
		Hold(KeyCode.Q, 50);
		Hold(KeyCode.UpArrow, 50);
		Hold(KeyCode.LeftArrow, 50);
		Assert.Equal(5f, wasd.transform.position.x, 3);
		Assert.Equal(5f, wasd.transform.position.y, 3);
		Assert.Equal(new Vector3(-3, 0, 3), arrows.transform.position);
	}

	[Fact]
	public void RotationTurnsEachFrame()
	{
		Kit.Reset();
		var r = Add<AS_rotation>();
		// At 2 degrees a frame, 10 frames make 20.
		r.Speed = new Vector3(0, 2, 0);
		Engine.Step(10);
		Assert.Equal(20f, r.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void MuzzleFlashFadesThenStaysOff()
	{
		Kit.Reset();
		var flash = Kit.Obj("flash", null, typeof(Light), typeof(MuzzleFlash));
		// With Speed 5 the light is down to 0.1 after nine frames and stays at 0 from the tenth.
		flash.GetComponent<MuzzleFlash>().Speed = 5;
		Engine.Step(9);
		Assert.Equal(0.1f, flash.GetComponent<Light>().intensity, 3);
		Engine.Step();
		Assert.Equal(0f, flash.GetComponent<Light>().intensity);
	}

	[Fact]
	public void RagdollPartsLaunchTogetherAndLookAtTheRoot()
	{
		Kit.Reset();
		var root = Kit.Obj("animal");
		var body = Kit.Obj("ragdoll", root, typeof(Rigidbody), typeof(RagdollForce), typeof(AS_RagdollReplace));
		var leg = Kit.Obj("leg", body, typeof(Rigidbody));
		// The starting velocity reaches the child leg as well as the body, and the parent object
		// becomes the one the ragdoll looks at.
		body.GetComponent<RagdollForce>().startingVelocity = new Vector3(0, 3, 1);
		Engine.Step();
		Assert.Equal(new Vector3(0, 3, 1), leg.GetComponent<Rigidbody>().velocity);
		Assert.Equal(new Vector3(0, 3, 1), body.GetComponent<Rigidbody>().velocity);
		Assert.Same(root, body.GetComponent<AS_RagdollReplace>().LootAtObject);
	}

	[Fact]
	public void FishmanSitsDrillsAndEscapeUndoesBoth()
	{
		Kit.Reset();
		var box = Kit.Obj("box", null, typeof(MeshRenderer));
		box.GetComponent<MeshRenderer>().enabled = false;
		var man = Kit.Obj("fishman", null, typeof(Animator), typeof(fishmanConditions)).GetComponent<fishmanConditions>();
		man.fbox = box;
		man.fdrill = Kit.Obj("drill", null, typeof(Animator));
		// Q sits, and E starts drilling and shows the box; Escape undoes both.
		Hold(KeyCode.Q, 1);
		Hold(KeyCode.E, 1);
		Assert.True(box.GetComponent<MeshRenderer>().enabled);
		Assert.True(man.GetComponent<Animator>().GetBool("isSit"));
		Assert.True(man.fdrill.GetComponent<Animator>().GetBool("isDrilling"));
		Hold(KeyCode.Escape, 1);
		Assert.False(man.isSit || man.isDrilling || box.GetComponent<MeshRenderer>().enabled);
		Assert.False(man.fdrill.GetComponent<Animator>().GetBool("isDrilling"));
	}

	[Fact]
	public void EscapeQuits()
	{
		Kit.Reset();
		bool quit = false;
		System.Action onQuit = () => quit = true;
		Application.quitting += onQuit;
		Add<testttt>();
		Hold(KeyCode.Escape, 1);
		Application.quitting -= onQuit;
		Assert.True(quit);
	}

	[Fact]
	public void FountainBurstsWhileItsEmissionIsOff()
	{
		Kit.Reset();
		var fountain = Kit.Obj("Water Fountain");
		// The emitter sits under "Water Fountain" and particle_stay under a FISH object. With emit
		// on, three frames emit three particles.
		var emitter = Kit.Obj("drops", fountain, typeof(ParticleEmitter)).GetComponent<ParticleEmitter>();
		Kit.Obj("splash", Kit.Obj("FISH"), typeof(particle_stay));
		Engine.Step(3);
		emitter.emit = true;
		Engine.Step(3);
		Assert.Equal(3, emitter.emitted);
	}

	[Fact]
	public void CoordsStayWithinTheirSegment()
	{
		Kit.Reset();
		coords.Start();
		// Fifty samples check the ranges: player points have x from 268 to 290 and z from 207 to
		// 208, and other points have y 0.33 with x from 160 to 357.
		for (int i = 0; i < 50; i++)
		{
			Vector3 p = coords.GetPlayerCoords(), q = coords.GetCoords();
			Assert.InRange(p.x, 268, 290);
			Assert.InRange(p.z, 207, 208);
			Assert.Equal(0.33f, q.y);
			Assert.InRange(q.x, 160, 357);
		}
	}
}
