// Stand-in for the Unity engine API (UnityEngine), not the engine: objects, components and
// transforms, with only the members that the game's scripts and the console host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool Alive(Object o) => o is not null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		public override bool Equals(object o) => o is Object other ? this == other : o is null && !Alive(this);
		public override int GetHashCode() => base.GetHashCode();

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject can be copied here. Unity can also instantiate a component,
			// cloning its GameObject and returning the copied component.
			if (original is not GameObject source) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject copy = source.Copy(null, new Dictionary<object, object>());
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.roots.Add(copy);
			if (copy.activeSelf) Engine.Wake(copy);
			return copy as T;
		}

		public static void Destroy(Object obj)
		{
			if (obj) Engine.toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go) go.transform.root.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (transform != null && activeInHierarchy) Engine.Wake(this);
			return c;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : class
		{
			// The object's own component is returned even when it is inactive. Unity's default
			// search skips components on inactive GameObjects.
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf && child.gameObject.GetComponentInChildren<T>() is T found) return found;
			return null;
		}

		/// <summary>
		/// Matches the plain name only. Unity's Find also accepts a path such as "Parent/Child".
		/// </summary>
		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(go => go.name == name);

		// A deep copy of this object and its children: component fields are copied, and those that
		// point inside the copied tree are pointed at the copies, as Unity's Instantiate does.
		internal GameObject Copy(Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = (GameObject)MemberwiseClone();
			map[this] = copy;
			copy.kept = false;
			copy.components = components.Select(c => c.CloneFor(copy, map)).ToList();
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.parent = parent;
			parent?.children.Add(copy.transform);
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform, map);
			foreach (Component c in copy.components)
				foreach (FieldInfo f in Engine.Fields(c.GetType()))
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out object mapped)) f.SetValue(c, mapped);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();

		internal virtual Component CloneFor(GameObject owner, Dictionary<object, object> map)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			map[this] = c;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component CloneFor(GameObject owner, Dictionary<object, object> map)
		{
			MonoBehaviour c = (MonoBehaviour)base.CloneFor(owner, map);
			c.awoken = c.started = false;
			return c;
		}

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

		public object StartCoroutine(System.Collections.IEnumerator routine)
		{
			Engine.coroutines.Add((this, routine));
			Engine.Advance(this, routine);
			return routine;
		}
	}

	public class Transform : Component
	{
		public Transform parent { get; internal set; }
		internal List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform root => parent == null ? this : parent.root;

		public void SetParent(Transform newParent)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			if (parent != null) parent.children.Remove(this); else Engine.roots.Remove(gameObject);
			parent = newParent;
			if (parent != null) parent.children.Add(this); else Engine.roots.Add(gameObject);
			position = p;
			rotation = r;
		}

		public Vector3 position
		{
			// Parent scale is ignored here. Unity's world position also applies the parents'
			// scale.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		internal override Component CloneFor(GameObject owner, Dictionary<object, object> map)
		{
			Transform t = (Transform)base.CloneFor(owner, map);
			t.children = new List<Transform>();
			return t;
		}
	}
}
