/*
 * Checks that the back button object created on the menu does nothing while that same scene is
 * showing, and brings the menu back from any other scene.
 */
using UnityEngine;
using Xunit;

public class PreviewBackButtonTests : GameTest
{
	[Fact]
	public void BackLoadsTheSceneTheButtonWokeInFromAnyOther()
	{
		ToMenu();
		WP8NativePreviewBackButton.Create();
		int loads = Engine.Loads;
		Engine.Press("Back");
		Host.Wait(1f / 30);
		// An unchanged Engine.Loads means that pressing Back in the same scene loaded nothing.
		Assert.Equal(loads, Engine.Loads);

		Host.Click("ButtonTut");
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Engine.Press("Back");
		Host.Wait(1f / 30);
		Assert.Equal("Menu", Application.loadedLevelName);
		// GUI.color is back at white after the return.
		Assert.Equal(Color.white, GUI.color);
		NoExceptions();
	}
}
