// Stand-in for the Unity engine API (UnityEngine), not the engine: renderers, 2D colliders, the
// animator with its animation events, audio that prints what it plays, and placeholder assets.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class LineRenderer : Component
	{
		public void SetVertexCount(int count) { }
		public void SetPosition(int index, Vector3 position) { }
		public void SetWidth(float start, float end) { }
	}

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
	}

	/// <summary>A box collider: its size is a box around the object's position.</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && System.Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute;

		public void Play() => Sound(clip);
		public void Stop() { }
		public void PlayOneShot(AudioClip shot, float volumeScale = 1) => Sound(shot);

		void Sound(AudioClip played)
		{
			if (!mute && played != null) Engine.Print("sound: " + played.name);
		}
	}

	/// <summary>
	/// Bools and the scene's animation events: each event calls a method on the object's scripts a
	/// number of seconds after its bool turns true, or after the clip starts (when the animator starts
	/// running) where it names no bool.
	/// </summary>
	public class Animator : Behaviour
	{
		class Event { public string when, method; public float at, clock; public bool fired; }

		public float speed = 1;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		List<Event> events = new List<Event>();
		int lastTick = -2;

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
		public void AddEvent(string whenBool, float seconds, string method) => events.Add(new Event { when = whenBool, at = seconds, method = method });

		internal override Component CloneFor(GameObject owner, Dictionary<object, object> map)
		{
			Animator a = (Animator)base.CloneFor(owner, map);
			a.bools = new Dictionary<string, bool>(bools);
			a.events = events.Select(e => new Event { when = e.when, at = e.at, method = e.method }).ToList();
			return a;
		}

		internal void Tick(int frame)
		{
			if (!enabled) return;
			bool clipStarts = lastTick != frame - 1;
			lastTick = frame;
			if (speed <= 0) return;
			foreach (Event e in events)
			{
				bool on = e.when == null || GetBool(e.when);
				if (!on || (clipStarts && e.when == null)) { e.clock = 0; e.fired = false; }
				if (!on || e.fired) continue;
				e.clock += Time.deltaTime * speed;
				if (e.clock < e.at) continue;
				e.fired = true;
				foreach (MonoBehaviour s in gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Call(s, e.method);
			}
		}
	}
}
