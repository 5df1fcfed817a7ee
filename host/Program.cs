// The console host: it does the engine's part for the game's scripts. It starts at the scene
// "Slash" and reads one command a line: click NAME, type NAME TEXT, wait SECONDS, show, quit.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
		PlayerPrefs.Save();
	}

	/// <summary>Registers the scene set-ups, loads "Slash" and runs its first frame.</summary>
	public static void Start()
	{
		Scenes.Register();
		Engine.Load("Slash");
		Engine.Frame();
	}

	/// <summary>Runs one command; false for quit.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "click" when words.Length > 1: Click(string.Join(" ", words.Skip(1))); break;
			case "type" when words.Length > 1: Type(words[1], words.Length > 2 ? words[2] : ""); break;
			case "wait" when words.Length > 1 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float s): Wait(s); break;
			case "show": Console.Write(Show()); break;
			case "quit": return false;
			case null: break;
			default: Console.WriteLine("commands: click NAME, type NAME TEXT, wait SECONDS, show, quit"); break;
		}
		return true;
	}

	/// <summary>Presses the active button NAME in a frame of its own; a scene it loads gets its first frame.</summary>
	public static void Click(string name)
	{
		Button button = GameObject.Find(name)?.GetComponent<Button>();
		if (button == null)
		{
			Console.WriteLine("no active button " + name);
			return;
		}
		int loads = Engine.Loads;
		Engine.Frame(button.onClick);
		if (Engine.Loads != loads) Engine.Frame();
	}

	public static void Type(string name, string text)
	{
		InputField field = GameObject.Find(name)?.GetComponent<InputField>();
		if (field == null) Console.WriteLine("no active input field " + name);
		else field.text = text;
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 30); i++) Engine.Frame();
	}

	public static string Show()
	{
		List<string> lines = new List<string> { "scene: " + Application.loadedLevelName };
		List<GameObject> active = Engine.Active().ToList();
		foreach (GameObject go in active)
		{
			Transform parent = go.transform.parent;
			string name = parent != null && parent.GetComponent<Button>() != null ? parent.name : go.name;
			if (go.GetComponent<Text>() is Text text)
				lines.Add(name + ": " + text.text + (text.color == Color.white ? "" : " (" + text.color + ")"));
			if (go.GetComponent<Image>() is Image image)
				lines.Add(name + ": [" + image.sprite?.name + "]");
		}
		lines.Add("buttons: " + string.Join(", ", active.Where(go => go.GetComponent<Button>() != null).Select(go => go.name)));
		return string.Join(Environment.NewLine, lines) + Environment.NewLine;
	}
}
