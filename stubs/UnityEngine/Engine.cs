// Stand-in for the Unity engine's runtime, not the engine: the loaded scene's objects, the frame
// loop (Awake, Start, Update, OnGUI, OnTriggerEnter2D, Invoke, coroutines, animation events),
// deferred destroys and scene loads. The console host registers the scene set-ups and drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<string> Log = new List<string>();
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		public static int Loads;
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<(MonoBehaviour b, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(MonoBehaviour b, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		static readonly Dictionary<IEnumerator, Func<bool>> waits = new Dictionary<IEnumerator, Func<bool>>();
		internal static string pendingLoad;
		internal static readonly HashSet<string> pressed = new HashSet<string>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static bool building;
		static int frame;

		public static void Print(string line)
		{
			Console.WriteLine(line);
			Log.Add(line);
		}

		/// <summary>Forgets every object, asset, scene set-up and timer, for a fresh start.</summary>
		public static void Reset()
		{
			roots.Clear(); toDestroy.Clear(); invokes.Clear(); coroutines.Clear(); waits.Clear(); touching.Clear();
			Scenes.Clear(); Assets.Clear(); Log.Clear(); Exceptions.Clear(); pressed.Clear();
			pendingLoad = null; Loads = 0;
			Time.time = 0; Time.timeScale = 1;
			Application.loadedLevelName = "";
		}

		/// <summary>Keeps the object as an asset (a prefab): never found, never woken, not in a scene.</summary>
		public static GameObject Prefab(GameObject go)
		{
			roots.Remove(go);
			return go;
		}

		/// <summary>Presses a GUI.Button label for the next frame's OnGUI.</summary>
		public static void Press(string label) => pressed.Add(label);

		public static void Load(string name)
		{
			string key = Scenes.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
			if (key == null)
			{
				Print("error: no scene named " + name);
				return;
			}
			foreach (GameObject go in roots.Where(r => !r.kept).ToList()) Kill(go);
			Application.loadedLevelName = key;
			Loads++;
			Print("scene: " + key);
			building = true;
			try { Scenes[key](); }
			finally { building = false; }
			foreach (GameObject go in roots.ToList()) Wake(go);
		}

		/// <summary>One frame of the given step; input (a tap) runs before the Updates, as the UI does.</summary>
		public static void Frame(Action input = null, float step = 1f / 30)
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			if (input != null) Guard(input);
			RunStarts();
			Triggers();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
			RunStarts();
			foreach (var due in invokes.Where(i => Time.time >= i.time).ToList())
			{
				invokes.Remove(due);
				if (due.b) Call(due.b, due.method);
			}
			foreach (var co in coroutines.ToList())
				if (!co.b)
				{
					coroutines.Remove(co);
					waits.Remove(co.routine);
				}
				else if (waits[co.routine]()) Advance(co.b, co.routine);
			foreach (Animator a in Active().SelectMany(g => g.components.OfType<Animator>()).ToList()) a.Tick(frame);
			// OnGUI runs once per frame here, unlike Unity, which calls it once for each GUI
			// event, layout and repaint included.
			foreach (MonoBehaviour b in Behaviours())
				if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnGUI");
			pressed.Clear();
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (Object o in toDestroy.ToList()) Kill(o);
			toDestroy.Clear();
			if (pendingLoad == null) return;
			string name = pendingLoad;
			pendingLoad = null;
			Load(name);
		}

		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e) { Report(e); }
		}

		static void Report(Exception e)
		{
			if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
			Exceptions.Add(e);
			Print("exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}

		public static IEnumerable<GameObject> Active() => roots.ToList().SelectMany(Tree);

		static IEnumerable<GameObject> Tree(GameObject go) =>
			go.activeSelf && !go.destroyed ? new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject))) : Enumerable.Empty<GameObject>();

		static List<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		/// <summary>
		/// Activation only sends Awake. OnEnable and OnDisable, which Unity sends, are never
		/// called.
		/// </summary>
		internal static void Wake(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (MonoBehaviour b in Tree(go).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
		}

		static void RunStarts()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours().Where(b => !b.started && b.enabled).ToList()).Count > 0)
				foreach (MonoBehaviour b in fresh)
				{
					b.started = true;
					Call(b, "Start");
				}
		}

		static void Triggers()
		{
			List<Collider2D> all = Active().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			var entered = new List<(Collider2D a, Collider2D b)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].Overlaps(all[j]))
					{
						now.Add((all[i], all[j]));
						if (!touching.Contains((all[i], all[j]))) entered.Add((all[i], all[j]));
					}
			touching = now;
			// Only entries are reported here. Pairs that stop overlapping are dropped silently,
			// whereas Unity also sends OnTriggerStay2D and OnTriggerExit2D.
			foreach (var (a, b) in entered)
			{
				foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter2D", b);
				foreach (MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter2D", a);
			}
		}

		/// <summary>Runs a coroutine to its next yield and notes what it waits for.</summary>
		internal static void Advance(MonoBehaviour owner, IEnumerator routine)
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more)
			{
				coroutines.RemoveAll(c => c.routine == routine);
				waits.Remove(routine);
				return;
			}
			int from = frame;
			float start = Time.time;
			// Any yielded value other than WaitForSeconds or WWW waits one frame. That includes a
			// StartCoroutine result, which in Unity waits until that inner coroutine ends.
			waits[routine] = routine.Current switch
			{
				WaitForSeconds w => () => Time.time >= start + w.seconds,
				WWW www => () => www.isDone,
				_ => () => frame > from,
			};
		}

		/// <summary>Calls a script's method by name, private or public, as Unity's messages do.</summary>
		internal static void Call(object target, string method, params object[] args)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				if (m == null) continue;
				try { m.Invoke(target, args); }
				catch (Exception e) { Report(e); }
				return;
			}
		}

		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static void Kill(Object o)
		{
			if (o is not GameObject go)
			{
				o.destroyed = true;
				return;
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			roots.Remove(go);
			foreach (GameObject g in All(go))
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
		}

		static IEnumerable<GameObject> All(GameObject go) => new[] { go }.Concat(go.transform.children.SelectMany(c => All(c.gameObject)));
	}
}
