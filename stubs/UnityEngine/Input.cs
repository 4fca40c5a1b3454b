// Stand-in for Unity's Input: keys, axes, touches and the accelerometer, all fed by the host
// through the setters below; GetKeyDown is true only in the frame the key went down.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, A, D, E, Q, S, W, X, Y, Z, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public struct AccelerationEvent
	{
		public Vector3 acceleration;
		public float deltaTime;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch[] touches = new Touch[0];
		public static Vector3 acceleration { get; private set; }
		public static AccelerationEvent[] accelerationEvents { get; private set; } = new AccelerationEvent[0];

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int i) => touches[i];

		/// <summary>Host-facing: presses or releases a key.</summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed) held.Remove(key);
		}
		/// <summary>Host-facing: sets an axis such as "Mouse Y".</summary>
		public static void SetAxis(string name, float value) { axes[name] = value; }
		/// <summary>Host-facing: the touches on the screen.</summary>
		public static void SetTouches(params Touch[] now) { touches = now; }
		/// <summary>Host-facing: the accelerometer readings of a frame, oldest first (one or more); the last is the current one.</summary>
		public static void SetAcceleration(params Vector3[] a)
		{
			acceleration = a[a.Length - 1];
			accelerationEvents = System.Array.ConvertAll(a, v => new AccelerationEvent { acceleration = v, deltaTime = Time.deltaTime / a.Length });
		}

		internal static void EndFrame() { down.Clear(); }
		internal static void Reset()
		{
			held.Clear(); down.Clear(); axes.Clear(); touches = new Touch[0];
			acceleration = Vector3.zero; accelerationEvents = new AccelerationEvent[0];
		}
	}
}
