using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, empty PlayerPrefs in a temporary file, and the scripts'
/// static fields as they were before any test ran (the scripts keep state in statics).
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly Dictionary<FieldInfo, object> initial = typeof(Hooker).Assembly.GetTypes()
		.Where(t => t.Namespace == null && !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.ToDictionary(f => f, f => f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null));

	protected GameTest()
	{
		foreach (var (field, value) in initial) field.SetValue(null, value is Array a ? a.Clone() : value);
		Engine.Reset();
		PlayerPrefs.FilePath = Path.GetTempFileName();
		UnityEngine.Random.InitState(1);
	}

	public void Dispose() => File.Delete(PlayerPrefs.FilePath);

	protected static UM_AdManager Ads => SA_Singleton<UM_AdManager>.instance;

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static T Code<T>() where T : class => Find("Code").GetComponent<T>();
	protected static string TextOf(string name) => Find(name).GetComponentInChildren<Text>().text;
	protected static Color ColorOf(string name) => Find(name).GetComponentInChildren<Text>().color;
	protected static bool Printed(string line) => Engine.Log.Contains(line);

	/// <summary>Starts the game and lets the cross-promotion screen open the menu.</summary>
	protected static void ToMenu()
	{
		Host.Start();
		Host.Click("ButtonStart");
		Host.Wait(4);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	protected static void NoExceptions() => Assert.Empty(Engine.Exceptions.Select(e => e.ToString()));
}
