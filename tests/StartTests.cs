/*
 * Covers startup and the menu: Slash with its startup ad, the Quangcao scene that moves on to the
 * menu by itself, the music and sound switches saved in PlayerPrefs, the menu buttons, the share
 * and rate links, and the tutorial pages. AdsBefore stores the ad count when xUnit builds the
 * class for each test, so each test counts only the ads shown while it runs.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	readonly int AdsBefore = Ads.InterstitialsShown;

	[Fact]
	public void SlashOpensQuangcaoThenMenuKeepingAudioAndShowingTheStartupAd()
	{
		// By the time Host.Start returns, the startup ad has been shown once and the sound object
		// exists.
		Host.Start();
		Assert.NotNull(Find("Au_sound(Clone)"));
		Assert.Equal(1, Ads.InterstitialsShown - AdsBefore);
		Host.Click("ButtonStart");
		Assert.Equal("Quangcao", Application.loadedLevelName);
		Assert.NotNull(Find("Au_music(Clone)"));
		Host.Click("ButtonLink");
		Assert.True(Printed("open url: https://example.com/more-games"));
		// Quangcao is still showing after 2.5 s and has moved on to the menu a second later, with
		// both audio objects kept.
		Host.Wait(2.5f);
		Assert.Equal("Quangcao", Application.loadedLevelName);
		Host.Wait(1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.NotNull(Find("Au_sound(Clone)"));
		Assert.NotNull(Find("Au_music(Clone)"));
		NoExceptions();
	}

	[Fact]
	public void NoStartupAdOnceNoAdsIsBought()
	{
		// A saved quangcao of 1, as stored by the no-ads purchase, stops the startup ad.
		PlayerPrefs.SetInt("quangcao", 1);
		Host.Start();
		Assert.Equal(AdsBefore, Ads.InterstitialsShown);
	}

	[Fact]
	public void MusicAndSoundSwitchesMuteSaveAndComeBack()
	{
		ToMenu();
		AudioSource music = Find("Au_music(Clone)").GetComponent<AudioSource>(), sound = Find("Au_sound(Clone)").GetComponent<AudioSource>();
		Host.Click("ButtonMusic");
		Host.Click("ButtonSound");
		Assert.True(music.mute && sound.mute);
		Assert.Equal(Color.gray, ColorOf("ButtonMusic"));
		Assert.Equal(Color.gray, ColorOf("ButtonSound"));
		Assert.Equal("False", PlayerPrefs.GetString("music"));
		Assert.Equal("False", PlayerPrefs.GetString("sound"));

		// The statics are forced to true before the tutorial round trip, yet back on the menu both
		// switches still show off and stay muted.
		Menu_MainCode._controlMusic = Menu_MainCode._controlSound = true;
		Host.Click("ButtonTut");
		Host.Click("ButtonNext");
		Host.Click("ButtonNext");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(Color.gray, ColorOf("ButtonMusic"));
		Assert.True(music.mute && sound.mute);

		Host.Click("ButtonMusic");
		Host.Click("ButtonSound");
		// Switching both back on unmutes them and saves True for each.
		Assert.False(music.mute || sound.mute);
		Assert.Equal(Color.white, ColorOf("ButtonSound"));
		Assert.Equal("True", PlayerPrefs.GetString("music"));
		Assert.Equal("True", PlayerPrefs.GetString("sound"));
		NoExceptions();
	}

	[Theory]
	[InlineData("ButtonPlay", "Gameplay_1Player")]
	[InlineData("ButtonMulti", "Gameplay_2Player")]
	[InlineData("ButtonTut", "Tutorial")]
	[InlineData("ButtonShop", "Shop")]
	public void MenuButtonsOpenTheirScenes(string button, string scene)
	{
		ToMenu();
		Host.Click(button);
		Assert.Equal(scene, Application.loadedLevelName);
		// Every menu button plays the button sound.
		Assert.True(Printed("sound: _soundButton"));
	}

	[Fact]
	public void ShareAndRatePassTheirLinksOn()
	{
		ToMenu();
		Host.Click("ButtonShare");
		Host.Click("ButtonRate");
		// The share text is the message joined straight to the link, with no space between them.
		Assert.True(Printed("share: Play with me!https://example.com/play"));
		Assert.True(Printed("open url: https://example.com/rate"));
	}

	[Fact]
	public void TutorialShowsTheSecondPageThenOpensTheMenu()
	{
		ToMenu();
		Host.Click("ButtonTut");
		Assert.Equal("_background1", Find("Background").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Host.Click("ButtonNext");
		Assert.Equal("_background2", Find("Background").GetComponent<UnityEngine.UI.Image>().sprite.name);
		// On the second page, the Next button reads Menu and leads there.
		Assert.Equal("Menu", TextOf("ButtonNext"));
		Host.Click("ButtonNext");
		Assert.Equal("Menu", Application.loadedLevelName);
		NoExceptions();
	}
}
