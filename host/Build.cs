// The console host's helpers for scene set-ups: named objects, labels, buttons, and placeholder
// art, sound and labels for the fields that a scene leaves empty.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	public static GameObject At(this GameObject go, float x, float y)
	{
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	public static Text Label(string name, string text, GameObject parent = null, bool active = true)
	{
		Text label = Obj(name, parent, active).AddComponent<Text>();
		label.text = text;
		return label;
	}

	public static GameObject Btn(string name, Action onClick, string label = null, GameObject parent = null, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.AddComponent<Button>().onClick = onClick;
		if (label != null) Label("Text", label, go);
		return go;
	}

	public static Collider2D Box(this GameObject go, float width, float height)
	{
		Collider2D box = go.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		return box;
	}

	/// <summary>
	/// Fills the script's empty sound, art and label fields with blank placeholders named after the
	/// field; placeholder labels go under the given (hidden) holder.
	/// </summary>
	public static T Fill<T>(T script, GameObject labels = null)
	{
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			object value = f.GetValue(script);
			if (value == null && f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
			else if (value == null && f.FieldType == typeof(Sprite)) f.SetValue(script, new Sprite(f.Name));
			else if (value == null && f.FieldType == typeof(Text) && labels != null) f.SetValue(script, Label(f.Name, f.Name, labels));
			else if (value is Array items)
				for (int i = 0; i < items.Length; i++)
					if (items.GetValue(i) == null && f.FieldType == typeof(AudioClip[])) items.SetValue(new AudioClip(f.Name + (i + 1)), i);
					else if (items.GetValue(i) == null && f.FieldType == typeof(Text[]) && labels != null) items.SetValue(Label(f.Name + (i + 1), f.Name, labels), i);
		}
		return script;
	}
}
