// Host-facing side of the engine stand-in: the scene's objects, the frame loop (Step), Reset,
// life-cycle messages found by name, coroutines, Instantiate's copy, destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static string pendingScene;
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Empties the scene, the registered assets, PlayerPrefs, input, time and the loaded level.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) if (g.transform.parent == null) DestroyNow(g);
			objects.Clear(); pendingDestroy.Clear(); coroutines.Clear(); touching.Clear();
			pendingScene = null;
			PlayerPrefs.DeleteAll();
			Resources.Clear();
			Input.Reset();
			Time.time = 0; Time.deltaTimeRaw = 0.02f; Time.timeScale = 1;
			Application.loadedLevelName = "";
			AsyncOperation.loading = null;
		}

		/// <summary>Runs frames: time, Starts, FixedUpdate, triggers, Update, coroutines, OnGUI, destroys, scene load.</summary>
		public static void Step(int frames = 1)
		{
			for (int f = 0; f < frames; f++)
			{
				Time.time += Time.deltaTime;
				foreach (MonoBehaviour b in Live()) if (!b.started) { b.started = true; Send(b, "Start"); }
				// FixedUpdate runs exactly once per Step here, unlike Unity, which runs it on a
				// fixed timestep, so zero, one or several times per rendered frame.
				foreach (MonoBehaviour b in Live()) if (b.started) Send(b, "FixedUpdate");
				Triggers();
				// No LateUpdate is sent in this stub, unlike Unity, which calls it after every
				// Update.
				foreach (MonoBehaviour b in Live()) if (b.started) Send(b, "Update");
				foreach (Coroutine c in coroutines.ToList()) Resume(c);
				foreach (MonoBehaviour b in Live()) if (b.started) Send(b, "OnGUI");
				foreach (Object d in pendingDestroy.ToList()) DestroyNow(d);
				pendingDestroy.Clear();
				AsyncOperation.Advance();
				if (pendingScene != null) LoadScene();
				Input.EndFrame();
			}
		}

		static List<MonoBehaviour> Live() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
			.OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed).ToList();

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static void Send(Component c, string message, params object[] args)
		{
			if (c.destroyed || !(c is MonoBehaviour)) return;
			Type t = c.GetType();
			if (!methods.TryGetValue((t, message), out MethodInfo m))
			{
				for (Type k = t; k != null && m == null; k = k.BaseType)
					m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				methods[(t, message)] = m;
			}
			if (m == null) return;
			try
			{
				m.Invoke(c, args);
			}
			catch (TargetInvocationException ex)
			{
				// A script's exception leaves Step and ends the frame, unlike Unity, which logs an
				// exception thrown from a message and goes on with the other scripts.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
			}
		}

		internal static void Activate(Component c)
		{
			if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
			if (c is Behaviour b && b.enabled && !c.destroyed) Send(c, "OnEnable");
		}

		internal static void ActiveChanged(GameObject g, bool was)
		{
			bool now = g.activeInHierarchy;
			if (was == now) return;
			foreach (Component c in g.components.ToList())
				if (now) Activate(c);
				else if (c is Behaviour b && b.enabled) Send(c, "OnDisable");
			if (!now) coroutines.RemoveAll(k => k.owner.go == g);
			foreach (Transform child in g.transform.children.ToList())
				if (child.go.active) ActiveChanged(child.go, was);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.go);
				if (g.activeInHierarchy)
					foreach (Component c in g.components) if (c is Behaviour b && b.enabled) Send(c, "OnDisable");
				g.transform._parent?.children.Remove(g.transform);
				foreach (Component c in g.components) c.destroyed = true;
				g.destroyed = true;
				objects.Remove(g);
				coroutines.RemoveAll(k => k.owner.go == g);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { DestroyNow(c.go); return; }
				if (c is Behaviour b && b.enabled && c.go.activeInHierarchy) Send(c, "OnDisable");
				c.destroyed = true;
				c.go.components.Remove(c);
				coroutines.RemoveAll(k => k.owner == c);
			}
			else obj.destroyed = true;
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		static void Resume(Coroutine c)
		{
			if (!coroutines.Contains(c)) return;
			// Only an unfinished AsyncOperation holds a coroutine, and any other yielded value,
			// WaitForSeconds included, resumes it on the next Step, unlike Unity, which waits out
			// the given seconds.
			if (c.waitingFor is AsyncOperation a && !a.isDone) return;
			c.waitingFor = null;
			while (c.stack.Count > 0)
			{
				IEnumerator e = c.stack.Peek();
				if (!e.MoveNext()) { c.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.waitingFor = y;
				return;
			}
			coroutines.Remove(c);
		}

		// ---- triggers ----
		static void Triggers()
		{
			var cols = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			// A pair touches when its bounds boxes overlap, at least one is a trigger and they sit
			// on different objects; Unity tests the real collider shapes, needs a Rigidbody on one
			// of them, and also sends OnTriggerStay, which this stub never does.
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
					if ((cols[i].isTrigger || cols[j].isTrigger) && cols[i].go != cols[j].go && cols[i].bounds.Intersects(cols[j].bounds))
						now.Add((cols[i], cols[j]));
			foreach (var p in now.Where(p => !touching.Contains(p)).ToList()) Notify(p, "OnTriggerEnter");
			foreach (var p in touching.Where(p => !now.Contains(p)).ToList()) Notify(p, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}
		static void Notify((Collider a, Collider b) p, string message)
		{
			foreach (Component c in p.a.go.components.ToList()) Send(c, message, p.b);
			foreach (Component c in p.b.go.components.ToList()) Send(c, message, p.a);
		}

		// ---- scenes ----
		static void LoadScene()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject g in objects.ToList()) if (g.transform.parent == null) DestroyNow(g);
			pendingDestroy.Clear(); touching.Clear();
			Application.loadedLevelName = name;
			SceneManager.RaiseLoaded(name);
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original is Component oc ? oc.go : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (Object o in map.Values.ToList()) if (o is Component c && !(c is Transform)) Remap(c, map);
			foreach (GameObject g in map.Values.OfType<GameObject>().ToList())
				if (g.activeInHierarchy) foreach (Component c in g.components.ToList()) Activate(c);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(true) { name = src.name, tag = src.tag, layer = src.layer, active = src.active };
			map[src] = g;
			foreach (Component c in src.components)
			{
				var k = (Component)c.MemberwiseCloneInternal();
				k.go = g; k.awoken = k.started = false;
				if (k is Transform t) { t.children = new List<Transform>(); t._parent = parent; parent?.children.Add(t); }
				g.components.Add(k);
				map[c] = k;
			}
			objects.Add(g);
			foreach (Transform child in src.transform.children) CopyTree(child.go, g.transform, map);
			return g;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
					else if (v is Array arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						var copy = (Array)arr.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
						f.SetValue(c, copy);
					}
				}
		}
	}
}
