// Stand-in for Unity's physics: colliders as axis-aligned world bounds, Physics.Raycast by
// ray-box intersection, Rigidbody as plain settings, CharacterController.Move moving the transform,
// LayerMask with the project's layer names read from ProjectSettings/TagManager.asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform => collider?.transform;
	}

	public abstract class Collider : Behaviour
	{
		public bool isTrigger;
		public abstract Bounds bounds { get; }
		/// <summary>
		/// Bounds stay axis-aligned: rotation moves only the centre, so a rotated box or capsule is
		/// tested as an unrotated box. Unity instead tests the collider's real shape and
		/// orientation.
		/// </summary>
		protected Bounds World(Vector3 center, Vector3 size)
		{
			Vector3 s = transform.lossyScale;
			return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one, center;
		public override Bounds bounds => World(center, size);
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		public Vector3 center;
		public override Bounds bounds => World(center, new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2));
	}

	public class CharacterController : CapsuleCollider
	{
		/// <summary>
		/// Moves the full motion straight through any collider, unlike Unity, which stops or slides
		/// the controller against colliders in its way.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
		FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	/// <summary>
	/// Holds settings only: nothing here applies gravity or velocity, unlike a Unity Rigidbody,
	/// which the physics step moves.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };

		static string[] names;
		public static int NameToLayer(string name)
		{
			names ??= ReadLayers();
			return Array.IndexOf(names, name);
		}
		static string[] ReadLayers()
		{
			var list = new List<string>();
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
			{
				string f = Path.Combine(d.FullName, "ProjectSettings", "TagManager.asset");
				if (!File.Exists(f)) continue;
				bool inLayers = false;
				foreach (string line in File.ReadAllLines(f))
				{
					string t = line.Trim();
					if (t.StartsWith("layers:")) { inLayers = true; continue; }
					if (inLayers && t.StartsWith("- ")) list.Add(t.Substring(2).Trim());
					else if (inLayers && t == "-") list.Add("");
					else if (inLayers) break;
				}
				break;
			}
			return list.ToArray();
		}
	}

	public static class Physics
	{
		const int DefaultMask = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultMask) =>
			Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);
		public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultMask) =>
			Raycast(ray.origin, ray.direction, out _, maxDistance, layerMask);
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultMask) =>
			Raycast(origin, direction, out _, maxDistance, layerMask);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultMask)
		{
			hit = default;
			Vector3 dir = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Engine.objects.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
				.SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled).ToList())
			{
				Bounds b = c.bounds;
				if (b.Contains(origin) || !Enter(b, origin, dir, out float d) || d > best || found && d == best) continue;
				best = d; found = true;
				hit = new RaycastHit { point = origin + dir * d, distance = d, collider = c };
			}
			return found;
		}

		static bool Enter(Bounds b, Vector3 o, Vector3 d, out float t)
		{
			float tmin = 0, tmax = float.PositiveInfinity;
			t = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < b.min[i] || o[i] > b.max[i]) return false; continue; }
				float t1 = (b.min[i] - o[i]) / d[i], t2 = (b.max[i] - o[i]) / d[i];
				if (t1 > t2) (t1, t2) = (t2, t1);
				tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			t = tmin;
			return true;
		}
	}
}
