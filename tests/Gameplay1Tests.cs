/*
 * Drives the one-player level through the Host, starting from the menu. Each test first sets
 * PlayerPrefs or the scripts' statics, then reaches the level with ToLevel or Play. It then clicks
 * buttons and lets game time pass, and checks scene objects, texts, saved values, logged sounds
 * and the exceptions the Engine caught. Hook, Angle and Score are looked up again on every read,
 * so they always follow the scene that is loaded now. The polling helpers step in thirtieths of a
 * second and cap their tries. Seed picks a random seed that makes the gift bag's roll come out as
 * the test needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class Gameplay1Tests : GameTest
{
	/// <summary>
	/// Looks holder_0 up again on every use, so it throws if the level's scene is not the one
	/// loaded.
	/// </summary>
	static Hooker Hook => Find("holder_0").GetComponent<Hooker>();
	/// <summary>
	/// eulerAngles.z comes back in 0 to 360, so angles above 180 are moved into the negative half:
	/// 290 reads as -70 and 10 stays 10. This lets tests compare against a swing that runs from -70
	/// to 70.
	/// </summary>
	static float Angle => Hook.transform.eulerAngles.z > 180 ? Hook.transform.eulerAngles.z - 360 : Hook.transform.eulerAngles.z;
	/// <summary>
	/// The Score label holds the plain number, so "300" parses to 300.
	/// </summary>
	static float Score => float.Parse(TextOf("Score"));

	/// <summary>
	/// The scene name is checked as soon as the click returns, so the level must already be loaded
	/// by then.
	/// </summary>
	static void ToLevel()
	{
		ToMenu();
		Host.Click("ButtonPlay");
		Assert.Equal("Gameplay_1Player", Application.loadedLevelName);
	}

	/// <summary>
	/// ButtonStart here is the level's start button, which closes the target screen and begins the
	/// round.
	/// </summary>
	static void Play()
	{
		ToLevel();
		Host.Click("ButtonStart");
	}

	/// <summary>Waits for the swinging hook to point at the angle (0 is straight down), then drops it.</summary>
	static void Drop(float degrees)
	{
		// Waits at most 100 frames (about 3.3 s) for the hook to come within 2.4 degrees of the
		// wanted angle. It then drops the hook even if that angle was never reached.
		for (int i = 0; i < 100 && Math.Abs(Angle - degrees) > 2.4f; i++) Host.Wait(1f / 30);
		Host.Click("ButtonHook");
	}

	static void WaitBack()
	{
		// Gives the hook up to 300 frames (10 s) to come home. It then asserts that the hook
		// stopped at (0, 3, 0), within Vector3's equality tolerance.
		for (int i = 0; i < 300 && Hook._allowMoveHolder; i++) Host.Wait(1f / 30);
		Assert.False(Hook._allowMoveHolder);
		Assert.Equal(new Vector3(0, 3, 0), Hook.transform.position);
	}

	/// <summary>
	/// Each row gives the saved level, the level number shown, the level saved after set-up and the
	/// target. A saved 0 or 51 shows Level 1 and is stored back as 1. A saved 7 shows Level 1 but
	/// stays 7, and a saved 2 shows Level 2. Each target is ScoreRoot 1000 plus 1937 for the Level
	/// 1 rows, or plus 1073 for Level 2.
	/// </summary>
	[Theory]
	[InlineData(0, 1, 1, 1000 + 1937)]
	[InlineData(51, 1, 1, 1000 + 1937)]
	[InlineData(7, 1, 7, 1000 + 1937)]
	[InlineData(2, 2, 2, 1000 + 1073)]
	public void SetUpPlaysTheSavedLevelAgainstItsTarget(float saved, int shown, float savedAfter, int target)
	{
		PlayerPrefs.SetFloat("level", saved);
		PlayerPrefs.SetFloat("coin", 300);
		PlayerPrefs.SetInt("ScoreRoot", 1000);
		ToLevel();
		Assert.Equal("Level " + shown, TextOf("TextLevel"));
		Assert.Equal(savedAfter, PlayerPrefs.GetFloat("level"));
		Assert.Equal("300", TextOf("Score"));
		Assert.Equal(target.ToString(), TextOf("ScoreTarget"));
		Assert.Equal(target.ToString(), TextOf("TextTarget"));
		// With no skill strings set, none of these skill buttons may exist.
		Assert.All(new[] { "luckyflowers", "goldwashg", "firecrakers", "clocktime" }, name => Assert.Null(Find("ButtonSkill1_" + name)));
		NoExceptions();
	}

	[Fact]
	public void BoughtSkillsShowTheirButtonsAndTakeEffect()
	{
		// Marking skills "use" before the level loads is what makes their buttons appear.
		foreach (string skill in new[] { "luckyflowers", "goldwashg", "diamondwashg", "zippersgod", "bookcollection" }) PlayerPrefs.SetString(skill, "use");
		// The firecracker button comes from this count, not from PlayerPrefs, and its label shows
		// the count.
		Shop_ButtonBuy._numBoom = 2;
		ToLevel();
		Host.Wait(0.1f);
		Assert.All(new[] { "luckyflowers", "goldwashg", "diamondwashg", "zippersgod", "bookcollection", "firecrakers" }, name => Assert.NotNull(Find("ButtonSkill1_" + name)));
		Assert.Null(Find("ButtonSkill1_clocktime"));
		Assert.Equal("2", TextOf("ButtonSkill1_firecrakers"));
		Assert.Equal(500, Hooker._maxRandom);
		Assert.Equal(80, Gameplay_1playerMainCode._hesoGold);
		Assert.Equal(50, Gameplay_1playerMainCode._hesoDiamond);
		Assert.Equal(100, Gameplay_1playerMainCode._hesoBone);
		// Compared to three decimal places, since the speed is a float.
		Assert.Equal(7, Hook._setSpeedMove, 3);
		NoExceptions();
	}

	/// <summary>-70 is the scene's 290 given as a negative angle.</summary>
	[Theory]
	[InlineData(290)]
	[InlineData(-70)]
	public void StartClosesTheTargetAndTheHookSwingsBetweenItsAngles(float minRotation)
	{
		ToLevel();
		// Overrides the scene's lower limit after load but before start, so that 290 and -70 must
		// both give the same swing.
		Hook._minRotation = minRotation;
		Host.Click("ButtonStart");
		Assert.Null(Find("ScreenTarget"));
		Assert.NotNull(Find("ButtonHook"));
		Assert.True(Printed("sound: _soundBeginScene"));
		// After 0.4 s the level time still reads 60. By 1.0 s the label has ticked down to 00:59.
		Host.Wait(0.4f);
		Assert.Equal(60, Gameplay_1playerMainCode._timeForEachLevel);
		Host.Wait(0.6f);
		Assert.Equal("00:59", TextOf("TextTimer"));

		List<float> angles = new List<float>();
		// Ninety frames make 3 s of samples, enough to cover both ends of the swing.
		for (int i = 0; i < 90; i++)
		{
			Host.Wait(1f / 30);
			angles.Add(Angle);
		}
		// Both extremes must match to two decimal places.
		Assert.Equal(-70, angles.Min(), 2);
		Assert.Equal(70, angles.Max(), 2);
		// Checking the frame after the peak shows the hook turns back instead of stopping. top <
		// 89 keeps top + 1 inside the list.
		int top = angles.IndexOf(angles.Max());
		Assert.True(top < 89 && angles[top + 1] < angles[top]);
		NoExceptions();
	}

	[Fact]
	public void TheHookBringsUpTheGoldBelowAndSwingsAgain()
	{
		Play();
		// Straight down is where the gold lies.
		Drop(0);
		Assert.True(Printed("sound: _soundPull"));
		Host.Wait(0.8f);
		Assert.NotNull(Find("Icon_Pre_Gold_3"));
		WaitBack();
		Assert.Null(Find("Icon_Pre_Gold_3"));
		Assert.Equal(250, Score);
		Assert.True(Printed("sound: _soundCoin"));
		Assert.True(Printed("sound: _soundNomarScore"));
		Assert.Equal("$ 250", TextOf("TextScoreEffect"));
		// A changed angle 0.2 s later proves the swing restarted after the catch.
		float angle = Angle;
		Host.Wait(0.2f);
		Assert.NotEqual(angle, Angle);
		NoExceptions();
	}

	[Fact]
	public void AnEdgeSendsTheHookBackEmpty()
	{
		Play();
		// Dropping at the far left sends the hook past every item toward the edge.
		Drop(-70);
		Host.Wait(0.5f);
		Assert.True(Hook.transform.position.x < -1);
		WaitBack();
		Assert.Equal(0, Score);
		Assert.False(Printed("sound: _soundCoin"));
		NoExceptions();
	}

	/// <summary>
	/// Tries seeds 0, 1, 2 and so on until the rolls match. It never returns if no seed does.
	/// </summary>
	static int Seed(Func<bool> rolls)
	{
		for (int seed = 0; ; seed++)
		{
			UnityEngine.Random.InitState(seed);
			if (rolls()) return seed;
		}
	}

	/// <summary>Drops the hook at the gift bag and seeds the roll it makes once the bag is up.</summary>
	static void CatchTheGiftBag(int seed)
	{
		Play();
		// 27.8 degrees aims at the gift bag.
		Drop(27.8f);
		// Reseeds only once Pre_Random has left the scene, so the roll made on arrival uses the
		// chosen seed.
		for (int i = 0; i < 200 && Find("Pre_Random") != null; i++) Host.Wait(1f / 30);
		UnityEngine.Random.InitState(seed);
		WaitBack();
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AGiftBagGivesCoinsInTheLuckyRange(bool luckyFlowers)
	{
		if (luckyFlowers) PlayerPrefs.SetString("luckyflowers", "use");
		// The first roll of 1 picks the coin outcome. The demand that Range(50, 500) exceed 100
		// puts the lucky amount outside the plain 50 to 99 range, so the two rows cannot score the
		// same.
		int seed = Seed(() => UnityEngine.Random.Range(1, 7) == 1 && UnityEngine.Random.Range(50, 500) > 100);
		UnityEngine.Random.InitState(seed);
		// Replays the draws in the order the test expects the game to make them: the outcome roll
		// is thrown away, then the coin roll is kept.
		UnityEngine.Random.Range(1, 7);
		int coins = UnityEngine.Random.Range(50, luckyFlowers ? 500 : 100);
		CatchTheGiftBag(seed);
		Assert.Equal(coins, Score);
		NoExceptions();
	}

	[Fact]
	public void AGiftBagCanGiveAPowerUp()
	{
		// A first roll of 2 is the power-up outcome.
		int seed = Seed(() => UnityEngine.Random.Range(1, 7) == 2);
		CatchTheGiftBag(seed);
		Assert.NotNull(Find("ButtonSkill1_goldwashg"));
		Assert.Equal(40, Gameplay_1playerMainCode._hesoGold);
		Assert.True(Printed("sound: _soundGift"));
		Assert.Equal(0, Score);
		NoExceptions();
	}

	[Fact]
	public void TntBlowsUpTheItemsAroundIt()
	{
		Play();
		// The mirror of the gift bag's angle, aimed at the TNT.
		Drop(-27.8f);
		WaitBack();
		Host.Wait(0.1f);
		Assert.Null(Find("Pre_Tnt"));
		Assert.Null(Find("Pre_Rock_11"));
		Assert.NotNull(Find("Pre_Gold_31"));
		Assert.True(Printed("sound: _soundBoom"));
		Assert.Equal(0, Score);
		NoExceptions();
	}

	[Fact]
	public void AnAnimalWalksAndTurnsAtAnEdge()
	{
		ToLevel();
		Transform animal = Find("Pre_animal1").transform;
		// Measures each frame's step for up to 1200 frames (40 s) and stops when the direction
		// flips. A frame with no movement also stops the loop, because its sign is 0.
		float x = animal.position.x, step = 0;
		for (int i = 0; i < 1200; i++)
		{
			Host.Wait(1f / 30);
			float moved = animal.position.x - x;
			x = animal.position.x;
			if (step != 0 && Math.Sign(moved) != Math.Sign(step)) break;
			step = moved;
		}
		Assert.NotEqual(0, step);
		// Turning beyond 8.5 units out shows the animal walked to an edge before it reversed.
		Assert.True(Math.Abs(x) > 8.5f);
		NoExceptions();
	}

	[Fact]
	public void ReachingTheTargetShowsNextLevel()
	{
		// 2437 coins plus the 250 from the gold below make 2687, which passes the 2537 target.
		PlayerPrefs.SetFloat("coin", 2537 - 100);
		Play();
		Assert.Null(Find("ButtonNextLevel"));
		Drop(0);
		WaitBack();
		Assert.NotNull(Find("ButtonNextLevel"));
		NoExceptions();
	}

	[Fact]
	public void TheFirecrackerEmptiesTheHookAndSpeedsItHome()
	{
		Shop_ButtonBuy._numBoom = 1;
		Play();
		Drop(0);
		// Waits up to 200 frames for Pre_Gold_31 to leave the scene before the firecracker is
		// used.
		for (int i = 0; i < 200 && Find("Pre_Gold_31") != null; i++) Host.Wait(1f / 30);
		Host.Click("ButtonSkill1_firecrakers");
		// Using the only firecracker saves the count as 0 and removes its button.
		Assert.Equal(0, PlayerPrefs.GetFloat("bom"));
		Assert.Null(Find("ButtonSkill1_firecrakers"));
		Host.Wait(0.3f);
		Assert.Null(Find("Group_0"));
		Assert.Equal(10, Hook._speedMove);
		WaitBack();
		Assert.Equal(0, Score);
		Assert.NotNull(Find("Group_0"));
		NoExceptions();
	}

	[Fact]
	public void TheClockAddsFifteenSeconds()
	{
		Shop_ButtonBuy._numClock = 2;
		Play();
		Host.Wait(1.5f);
		Host.Click("ButtonSkill1_clocktime");
		// Compared at precision 0, so the time only has to round to 74.
		Assert.Equal(74, Gameplay_1playerMainCode._timeForEachLevel, 0);
		Assert.Equal(1, PlayerPrefs.GetFloat("clock"));
		Assert.Equal("1", TextOf("ButtonSkill1_clocktime"));
		Assert.True(Printed("sound: _soundComboTimer"));
		Assert.True(Find("BoardL").GetComponent<Animator>().enabled);
		// The board's animation is switched off again within 1.1 s.
		Host.Wait(1.1f);
		Assert.False(Find("BoardL").GetComponent<Animator>().enabled);
		NoExceptions();
	}

	[Fact]
	public void TheLastTenSecondsTurnTheTimerRed()
	{
		Play();
		// Ten or more seconds are still left at 50 s, so the timer stays white. By 51 s fewer than
		// ten remain.
		Host.Wait(50);
		Assert.Equal(Color.white, ColorOf("TextTimer"));
		Assert.False(Printed("sound: _soundClock"));
		Host.Wait(1);
		Assert.Equal(Color.red, ColorOf("TextTimer"));
		Assert.True(Printed("sound: _soundClock"));
	}

	[Theory]
	[InlineData("ButtonReplay", "Shop")]
	[InlineData("ButtonMenu", "Menu")]
	public void TimeUpBelowTheTargetLosesAndClearsTheSkills(string button, string scene)
	{
		PlayerPrefs.SetString("goldwashg", "use");
		Play();
		// Runs past the 60-second limit.
		Host.Wait(61);
		Assert.Equal("00:00", TextOf("TextTimer"));
		Assert.Equal(0, Hook._speedMove);
		Assert.NotNull(Find("ScreenGameover"));
		Assert.Null(Find("ScreenWin"));
		// Exactly one loser sound, even though frames keep running at zero time afterwards.
		Assert.Single(Engine.Log, "sound: _soundLoser");
		// Time is frozen here, yet the next click must still work.
		Assert.Equal(0, Time.timeScale);
		Host.Click(button);
		Assert.Equal(scene, Application.loadedLevelName);
		// Losing resets a bought skill to "no".
		Assert.Equal("no", PlayerPrefs.GetString("goldwashg"));
		NoExceptions();
	}

	[Fact]
	public void TimeUpAtTheTargetWinsAndNextSavesTheLevel()
	{
		PlayerPrefs.SetFloat("coin", 5000);
		PlayerPrefs.SetString("zippersgod", "use");
		Play();
		Host.Wait(61);
		Assert.NotNull(Find("ScreenWin"));
		Assert.True(Printed("sound: _soundWinner"));
		Host.Click("ButtonNext");
		Assert.Equal("Shop", Application.loadedLevelName);
		// The level's 2537 target becomes the new ScoreRoot, while the coins keep their 5000.
		Assert.Equal(2537, PlayerPrefs.GetInt("ScoreRoot"));
		Assert.Equal(5000, PlayerPrefs.GetFloat("coin"));
		Assert.Equal(2, PlayerPrefs.GetFloat("level"));
		Assert.Equal("no", PlayerPrefs.GetString("zippersgod"));
		NoExceptions();
	}

	[Fact]
	public void PauseStopsTimeAndSilencesTheGame()
	{
		// Music starts switched off, which the pause screen shows as a grey music button.
		Menu_MainCode._controlMusic = false;
		Play();
		// Counts ads before pausing, because pausing shows one interstitial.
		int ads = Ads.InterstitialsShown;
		Host.Click("ButtonPause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("Au_music(Clone)").GetComponent<AudioSource>().volume < 0.05f);
		Assert.Equal(ads + 1, Ads.InterstitialsShown);
		Assert.Equal(Color.gray, ColorOf("ButtonMusic"));
		Assert.Equal(Color.white, ColorOf("ButtonSound"));
		Host.Click("ButtonSound");
		Assert.True(Find("Au_sound(Clone)").GetComponent<AudioSource>().mute);
		Assert.Equal(Color.gray, ColorOf("ButtonSound"));
		Host.Click("ButtonPlay");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("ScreenPause"));
		Assert.Equal(1, Find("Au_music(Clone)").GetComponent<AudioSource>().volume);
		NoExceptions();
	}

	[Fact]
	public void EveryThirdEntryShowsAnAd()
	{
		ToMenu();
		List<int> shown = new List<int>();
		for (int i = 0; i < 3; i++)
		{
			int ads = Ads.InterstitialsShown;
			Host.Click("ButtonPlay");
			shown.Add(Ads.InterstitialsShown - ads);
			// LoadLevel only queues the scene. The short wait lets a frame end so the menu
			// actually loads before the next click.
			Application.LoadLevel("Menu");
			Host.Wait(0.1f);
		}
		Assert.Equal(new[] { 0, 0, 1 }, shown);
	}
}
