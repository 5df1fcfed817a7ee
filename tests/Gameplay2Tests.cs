/*
 * Drives the two-player match scene from the menu. Helpers enter the names, wait out the lead-in,
 * and force a round's end by writing both static scores and then waiting past the clock. Tests
 * then check the name screen, round banners, hook drops and scores, the bomb skill, the result
 * screen with its star sprites, the round-five final, restarts and pause. Several tests seed
 * static fields on Gameplay_Load, Gameplay_MainCode or Menu_MainCode before ToMatch, so the scene
 * finds those values when it loads.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Gameplay2Tests : GameTest
{
	/// <summary>
	/// Finds the hook on the object named holder_ plus the player number, so Hook(1) and Hook(2)
	/// are the two players' hooks and Hook(3 - n) is always the other one.
	/// </summary>
	static Hooker Hook(int n) => Find("holder_" + n).GetComponent<Hooker>();

	static void ToMatch()
	{
		ToMenu();
		Host.Click("ButtonMulti");
		// Checking the loaded scene here makes a failed menu click stop the test before it touches
		// match objects.
		Assert.Equal("Gameplay_2Player", Application.loadedLevelName);
	}

	/// <summary>Opens round one with the given names and plays until the timer runs.</summary>
	static void Begin(string name1 = "Ann", string name2 = "Bob")
	{
		ToMatch();
		Host.Type("NameYou", name1);
		Host.Type("NameYourFriend", name2);
		Host.Click("ButtonOK");
		// 2.1 seconds covers the two-second lead-in traced in TheFirstRoundAsksForNamesThenStarts,
		// after which _starGame must already be true.
		Host.Wait(2.1f);
		Assert.True(Code<Gameplay_MainCode>()._starGame);
	}

	static void EndRound(float score1, float score2)
	{
		// The scores go straight into the statics just before time runs out, so the result screen
		// compares these numbers and not whatever the hooks caught.
		Gameplay_MainCode._scorePlayer1 = score1;
		Gameplay_MainCode._scorePlayer2 = score2;
		// 61 seconds outlasts the round clock, which reads 00:59 just after the start, so the
		// ScreenKQ object must exist by now.
		Host.Wait(61);
		Assert.NotNull(Find("ScreenKQ"));
	}

	/// <summary>
	/// The second case shows that names left empty fall back to Player 01 and Player 02.
	/// </summary>
	[Theory]
	[InlineData("Ann", "Bob", "Ann", "Bob")]
	[InlineData("", "", "Player 01", "Player 02")]
	public void TheFirstRoundAsksForNamesThenStarts(string typed1, string typed2, string name1, string name2)
	{
		ToMatch();
		Assert.NotNull(Find("ScreenInfo"));
		Assert.False(Code<Gameplay_MainCode>()._starGame);
		Host.Type("NameYou", typed1);
		Host.Type("NameYourFriend", typed2);
		Host.Click("ButtonOK");
		// ScreenInfo is gone within the same click, before any game time passes.
		Assert.Null(Find("ScreenInfo"));
		Assert.Equal(name1, TextOf("TextNamePlayer1"));
		Assert.Equal(name2, TextOf("TextNamePlayer2"));
		// The begin-scene sound is printed within 0.1 s, but _starGame only turns true about two
		// seconds later.
		Host.Wait(0.1f);
		Assert.True(Printed("sound: _soundBeginScene"));
		Host.Wait(2);
		Assert.True(Code<Gameplay_MainCode>()._starGame);
		// Half a second after the start the round banner is gone and the clock has ticked once,
		// from one minute down to 00:59.
		Host.Wait(0.5f);
		Assert.Null(Find("ScreenRound"));
		Assert.Equal("00:59", TextOf("TextTimer"));
		NoExceptions();
	}

	/// <summary>
	/// Either a round after the first or a preset player-one name is enough to skip ScreenInfo, and
	/// the round number shows at once.
	/// </summary>
	[Theory]
	[InlineData(2, "Player 01")]
	[InlineData(1, "Ann")]
	public void ALaterRoundOrSetNamesSkipTheNames(int round, string name1)
	{
		Gameplay_Load._numberOfRound = round;
		Gameplay_MainCode._namePlayer1 = name1;
		ToMatch();
		Assert.Null(Find("ScreenInfo"));
		Assert.Equal("ROUND " + round, TextOf("ScreenRound"));
		Assert.Equal("ROUND " + round, TextOf("TextRound"));
		NoExceptions();
	}

	[Fact]
	public void EachButtonDropsItsOwnHookAndScoresForItsPlayer()
	{
		Begin();
		for (int n = 1; n <= 2; n++)
		{
			// Waits in steps of 1/30 s, at most 100 of them, until the hook's z angle is within
			// 2.4 degrees of zero; both 0 and 360 are tested because eulerAngles wraps.
			for (int i = 0; i < 100 && Math.Abs(Hook(n).transform.eulerAngles.z) > 2.4f && Math.Abs(Hook(n).transform.eulerAngles.z - 360) > 2.4f; i++) Host.Wait(1f / 30);
			Host.Click("ButtonPlayer_" + n);
			Assert.True(Hook(n)._allowMoveHolder);
			// Only the clicked player's hook moves.
			Assert.False(Hook(3 - n)._allowMoveHolder);
			// The player's button shows no text while its hook is out.
			Assert.Equal("", TextOf("ButtonPlayer_" + n));
			// After three seconds the hook has come back and stopped.
			Host.Wait(3);
			Assert.False(Hook(n)._allowMoveHolder);
		}
		// One drop each must have scored at least 100 per player, and the score labels show the
		// same values as the statics.
		Assert.True(Gameplay_MainCode._scorePlayer1 >= 100);
		Assert.True(Gameplay_MainCode._scorePlayer2 >= 100);
		Assert.Equal(Gameplay_MainCode._scorePlayer1.ToString(), TextOf("Score_1"));
		Assert.Equal(Gameplay_MainCode._scorePlayer2.ToString(), TextOf("Score_2"));
		NoExceptions();
	}

	[Fact]
	public void ABombEmptiesItsPlayersOwnHook()
	{
		Begin();
		Host.Click("ButtonPlayer_1");
		Host.Wait(1);
		// A score of 500 is put on the hook so the bomb has something to empty.
		Hook(1)._score = 500;
		// The first use takes the count from 3 to 2, so each use costs one.
		Host.Click("ButtonSkill1_1");
		Assert.Equal("2", TextOf("ButtonSkill1_1"));
		Host.Wait(0.3f);
		Assert.Equal(0, Hook(1)._score);
		// Only player one's Group object is removed; player two's stays.
		Assert.Null(Find("Group_1"));
		Assert.NotNull(Find("Group_2"));
		// After the bomb, the hook's _speedMove is 10.
		Assert.Equal(10, Hook(1)._speedMove);
		Host.Click("ButtonSkill1_1");
		Assert.Equal("1", TextOf("ButtonSkill1_1"));
		Host.Click("ButtonSkill1_1");
		// The third use removes the button, while the second skill still shows its own count of 3.
		Assert.Null(Find("ButtonSkill1_1"));
		Assert.Equal("3", TextOf("ButtonSkill2_1"));
		NoExceptions();
	}

	/// <summary>
	/// Equal scores give D to both players, yet each still gets the win star in their round-one
	/// slot.
	/// </summary>
	[Theory]
	[InlineData(300, 100, "W", "L", "win", "lose")]
	[InlineData(100, 300, "L", "W", "lose", "win")]
	[InlineData(200, 200, "D", "D", "win", "win")]
	public void TimeUpShowsTheRoundsResult(float score1, float score2, string result1, string result2, string star1, string star2)
	{
		Begin();
		EndRound(score1, score2);
		// Once time is up, both hooks stop moving.
		Assert.Equal(0, Hook(1)._speedMove);
		Assert.Equal(0, Hook(2)._speedMove);
		Assert.Equal("Ann", TextOf("NamePlayer1"));
		Assert.Equal("Bob", TextOf("NamePlayer2"));
		Assert.Equal("ROUND 1", TextOf("NameRound"));
		Assert.Equal(result1, TextOf("Tiso1"));
		Assert.Equal(result2, TextOf("Tiso2"));
		// StartPlayer11 and StartPlayer21 are each player's round-one star; StartPlayer12, the
		// round-two slot, stays at lose.
		Assert.Equal(star1, Find("StartPlayer11").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Equal(star2, Find("StartPlayer21").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Equal("lose", Find("StartPlayer12").GetComponent<UnityEngine.UI.Image>().sprite.name);
		NoExceptions();
	}

	[Fact]
	public void NextPlaysTheNextRoundAndReplayTheSameOne()
	{
		Begin();
		EndRound(300, 100);
		// Next moves on to round two and keeps player one's round-one win star.
		Host.Click("ButtonNext");
		Assert.Equal("ROUND 2", TextOf("TextRound"));
		Assert.Equal("win", Find("StartPlayer11").GetComponent<UnityEngine.UI.Image>().sprite.name);
		// Round two needs the same 2.1 s lead-in before EndRound.
		Host.Wait(2.1f);
		EndRound(300, 100);
		// Replay stays on round two and leaves that slot at lose, even though player one won the
		// round.
		Host.Click("ButtonReplay");
		Assert.Equal("ROUND 2", TextOf("TextRound"));
		Assert.Equal("lose", Find("StartPlayer12").GetComponent<UnityEngine.UI.Image>().sprite.name);
		NoExceptions();
	}

	/// <summary>
	/// won1 and won2 are the wins carried into round five, which player one takes 300 to 100, so
	/// FTiso1 shows won1 + 1: 3 to 1 names Ann, 2 to 3 names Bob, and 2 to 2 gives two winners.
	/// </summary>
	[Theory]
	[InlineData(2, 1, "Congratulations!  Ann, you are winner!")]
	[InlineData(1, 3, "Congratulations!  Bob, you are winner!")]
	[InlineData(1, 2, "Wow, we have 2 winners!")]
	public void AfterRoundFiveTheFinalNamesTheWinner(float won1, float won2, string congratulation)
	{
		Gameplay_Load._numberOfRound = 5;
		Gameplay_MainCode._namePlayer1 = "Ann";
		Gameplay_MainCode._namePlayer2 = "Bob";
		(Gameplay_MainCode._tySo1, Gameplay_MainCode._tySo2) = (won1, won2);
		// Begin is not called because the preset names skip the name screen, so only the lead-in
		// wait is needed.
		ToMatch();
		Host.Wait(2.1f);
		EndRound(300, 100);
		Host.Click("ButtonNext");
		// After round five, Next closes the result screen and shows the final board instead of
		// starting a sixth round.
		Assert.Null(Find("ScreenKQ"));
		Assert.Equal((won1 + 1).ToString(), TextOf("FTiso1"));
		Assert.Equal(won2.ToString(), TextOf("FTiso2"));
		Assert.Equal("Ann", TextOf("FinalNamePlayer1"));
		Assert.Equal("Bob", TextOf("FinalNamePlayer2"));
		Assert.Equal(congratulation, TextOf("Congration"));
		Assert.True(Printed("sound: _soundWinFinal"));
		NoExceptions();
	}

	[Theory]
	[InlineData("ButtonReplayAll", "Gameplay_2Player")]
	[InlineData("ButtonMenu", "Menu")]
	public void ReplayAllAndMenuStartTheMatchOver(string button, string scene)
	{
		Gameplay_Load._numberOfRound = 5;
		// A win star is planted so the test can see that restarting clears it.
		Gameplay_MainCode._starBoard[0, 0] = "win";
		Begin();
		EndRound(300, 100);
		Host.Click("ButtonNext");
		Host.Click(button);
		Assert.Equal(scene, Application.loadedLevelName);
		// Both buttons reset the round counter to 1 and every entry of the star board to lose,
		// whichever scene they load.
		Assert.Equal(1, Gameplay_Load._numberOfRound);
		Assert.All(Gameplay_MainCode._starBoard.Cast<string>(), star => Assert.Equal("lose", star));
		NoExceptions();
	}

	[Fact]
	public void PauseStopsTimeAndShowsTheSwitches()
	{
		// With sound already switched off, the pause screen shows ButtonSound gray and ButtonMusic
		// white.
		Menu_MainCode._controlSound = false;
		Begin();
		Host.Click("ButtonPause");
		// Pause sets timeScale to 0, and Play later sets it back to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(Color.gray, ColorOf("ButtonSound"));
		Assert.Equal(Color.white, ColorOf("ButtonMusic"));
		Host.Click("ButtonMusic");
		Assert.True(Find("Au_music(Clone)").GetComponent<AudioSource>().mute);
		Assert.Equal(Color.gray, ColorOf("ButtonMusic"));
		// Clicking the sound switch while it is off unmutes the sound source.
		Host.Click("ButtonSound");
		Assert.False(Find("Au_sound(Clone)").GetComponent<AudioSource>().mute);
		Host.Click("ButtonPlay");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("ScreenPause"));
		NoExceptions();
	}
}
