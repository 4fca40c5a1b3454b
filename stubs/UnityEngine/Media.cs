// Stand-in for Unity's animation, sound, light and render components: they keep their state and
// timing (a clip plays for its length) and draw or sound nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AnimationState
	{
		public string name { get; internal set; }
		public float length { get; internal set; }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> clips = new List<AnimationState>();
		readonly Queue<string> queued = new Queue<string>();
		string playing;
		float endsAt;

		/// <summary>Host-facing: a clip of the given length in seconds.</summary>
		public void AddClip(string name, float length) { clips.Add(new AnimationState { name = name, length = length }); }
		public AnimationState this[string name] => clips.FirstOrDefault(c => c.name == name);
		public IEnumerator GetEnumerator() => clips.GetEnumerator();

		public bool isPlaying { get { Advance(); return playing != null; } }
		public bool Play(string name)
		{
			AnimationState s = this[name];
			queued.Clear();
			if (s == null) return false;
			playing = name; endsAt = Time.time + s.length;
			return true;
		}
		/// <summary>
		/// fadeLength is ignored and the clip starts at once, unlike Unity, which blends into it
		/// over that time.
		/// </summary>
		public void CrossFade(string name, float fadeLength = 0.3f) { Play(name); }
		public void CrossFadeQueued(string name)
		{
			if (isPlaying) queued.Enqueue(name); else Play(name);
		}
		public void Stop() { playing = null; queued.Clear(); }
		public void Stop(string name) { if (playing == name) Stop(); }

		void Advance()
		{
			while (playing != null && Time.time >= endsAt)
			{
				float end = endsAt;
				playing = null;
				if (queued.Count > 0 && this[queued.Peek()] is AnimationState s) { queued.Dequeue(); playing = s.name; endsAt = end + s.length; }
			}
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) => bools.TryGetValue(name, out bool b) && b;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float endsAt = -1;
		public bool isPlaying => clip != null && Time.time < endsAt;
		public void Play() { endsAt = clip == null ? -1 : Time.time + clip.length; }
		public void Stop() { endsAt = -1; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}
	public class MeshRenderer : Renderer { }

	public class ParticleEmitter : Component
	{
		public bool emit;
		public int emitted { get; private set; }
		public void Emit() { emitted++; }
	}

	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Gizmos
	{
		public static Color color;
		/// <summary>
		/// Draws nothing, whereas Unity draws these shapes in the Scene view.
		/// </summary>
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}
}
