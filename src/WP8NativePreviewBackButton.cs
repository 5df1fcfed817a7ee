/*
 * Draws a green "Back" button, while the current scene differs from the one active at creation,
 * that reloads that first scene.
 */
using System;
using MiniJSON;
using UnityEngine;

public class WP8NativePreviewBackButton : WPNFeaturePreview
{
	string initialSceneName = "scene";

	public WP8NativePreviewBackButton ()
	{
	}

	public static WP8NativePreviewBackButton Create()
	{
		return new GameObject("BackButton").AddComponent<WP8NativePreviewBackButton>();
	}

	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
		// Records the scene name here, so the button targets the scene where it was created.
		initialSceneName = Application.loadedLevelName;
	}
	
	void OnGUI ()
	{
		float w = 120;
		
		// With w = 120: the button is 120×48 at top-right, x = width - 144, y = 24.
		float x = Screen.width - w * 1.2f;
		float y = w * 0.2f;

		if(!(Application.loadedLevelName.Equals(initialSceneName)))
		{
			Color originalColor = GUI.color;
			GUI.color = Color.green;
			if (GUI.Button(new Rect(x, y, w, w * 0.4f), "Back"))
				Application.LoadLevel(initialSceneName);
			// Restoring the color keeps later GUI drawing from being tinted green.
			GUI.color = originalColor;
		}
	}
}
