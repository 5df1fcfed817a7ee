// The console host's set-up of the scene "Gameplay_2Player" (one round of a five-round match).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
	static void Gameplay2Player()
	{
		GameObject explosion = Explosion();
		// Most items come in mirrored pairs at x -4 and 4, which are the two miners' positions, so
		// both players face similar layouts.
		GameObject[] maps =
		{
			Map(("Pre_Gold_3", -4, -1), ("Pre_Gold_3", 4, -1), ("Pre_Rock", -4, -3.5f), ("Pre_Rock", 4, -3.5f), ("Pre_Random", 0, -2),
				("Pre_Diamon", 0, -4.5f), ("Pre_Gold_1", -8, -3), ("Pre_Gold_1", 8, -3)),
			Map(("Pre_Gold_2", -4, -1), ("Pre_Gold_2", 4, -1), ("Pre_Gold_4", -2, -4), ("Pre_Gold_4", 2, -4), ("Pre_Tnt", 0, -2),
				("Pre_Skull", -7, -3), ("Pre_Box", 7, -3)),
		};
		// This writes 25 keys with round and variant joined and no separator. Odd variants get
		// maps[1] and even ones get maps[0]; for example, round 3 variant 2 gives
		// "Premap2player/Background32", which gets maps[0].
		for (int round = 1; round <= 5; round++)
			for (int variant = 1; variant <= 5; variant++) Engine.Assets["Premap2player/Background" + round + variant] = maps[variant % 2];
		Backgrounds();

		// The hidden holder for the placeholder labels that Fill adds at the end.
		GameObject code = Obj("Code"), labels = Obj("Labels", null, false);
		Gameplay_Load load = code.AddComponent<Gameplay_Load>();
		Gameplay_MainCode game = code.AddComponent<Gameplay_MainCode>();
		TimeLife life = code.AddComponent<TimeLife>();
		BomSkillTo2Player bombs = code.AddComponent<BomSkillTo2Player>();
		Button_GP2 text = code.AddComponent<Button_GP2>();
		load._star = new[] { new Sprite("win"), new Sprite("lose") };
		// Sixty seconds per round, matching the "00:60" timer text.
		game.timeEachRound = 60;
		// Holder number 1 here, against 0 in the one-player scene.
		bombs.Pre_Bom = Bomb(1, explosion);

		text._textTimer = Label("TextTimer", "00:60");
		text._textRound = Label("TextRound", "ROUND");
		text._textScore1 = Label("Score_1", "0");
		text._textScore2 = Label("Score_2", "0");
		text._textPlayer1 = Label("TextNamePlayer1", "");
		text._textPlayer2 = Label("TextNamePlayer2", "");
		// This creates ten image objects, StartPlayer11 through StartPlayer25, one per player and
		// round.
		for (int player = 1; player <= 2; player++)
			for (int round = 1; round <= 5; round++) Obj("StartPlayer" + player + round).AddComponent<Image>();

		Hooker[] hooks = new Hooker[2];
		for (int n = 1; n <= 2; n++)
		{
			string[] gifts = { "Gold", "Diamond", "Clock", "Zipper", "Firecracker" };
			// Player 1 sits at x -4 and player 2 at x 4. Its gift icons are named per player, such
			// as "GiftClock_2", and are created inactive. The list order matches Miner's gold,
			// diamond, clock, zipper, firecracker slots.
			hooks[n - 1] = Miner(n, n == 1 ? -4 : 4, gifts.Select(gift => Icon("Gift" + gift + "_" + n, null)).ToArray(), explosion);
		}
		(bombs._holder1, bombs._holder2) = (hooks[0].transform, hooks[1].transform);

		// Both tap buttons call the same method and pass the player number.
		text._controlA = Btn("ButtonPlayer_1", () => game.Function_Input(1), "Tap").GetComponentInChildren<Text>();
		text._controlB = Btn("ButtonPlayer_2", () => game.Function_Input(2), "Tap").GetComponentInChildren<Text>();
		// The "3" labels are only starting texts.
		text._textNumFire1 = Btn("ButtonSkill1_1", bombs.Function_ThrowBom_1, "3").GetComponentInChildren<Text>();
		text._textNumFire2 = Btn("ButtonSkill2_1", bombs.Function_ThrowBom_2, "3").GetComponentInChildren<Text>();
		GameObject pause = Obj("ScreenPause", null, false);
		// The pause button has no parent screen, so it stays active throughout the round.
		text._textPause = Btn("ButtonPause", () => life.Function_Pause(pause), "Pause").GetComponentInChildren<Text>();

		GameObject roundScreen = load.ScreenRound = Obj("ScreenRound", null, false);
		text._textRoundAni = Label("Text", "ROUND", roundScreen);
		// Animation events call methods only on scripts of their own object, so this second
		// TimeLife is the one that receives the round screen's events.
		roundScreen.AddComponent<TimeLife>();
		// The events name no bool, so they are timed from when the clip starts: sound at 0 s, game
		// start at 2 s, destroy at 2.5 s.
		Animator begin = roundScreen.AddComponent<Animator>();
		begin.AddEvent(null, 0, "Function_SoundBegin");
		begin.AddEvent(null, 2, "Function_StartGame");
		begin.AddEvent(null, 2.5f, "Function_Destroy");

		GameObject info = load.ScreenInfo = Obj("ScreenInfo", null, false);
		text._textNodeIn = Label("TextInfo", "Your names", info);
		// These two input fields are the targets for the host's type command.
		Obj("NameYou", info).AddComponent<InputField>();
		Obj("NameYourFriend", info).AddComponent<InputField>();
		// The OK handler shows the names first, then hides the info screen, then shows the round
		// screen.
		text._textStartIn = Btn("ButtonOK", () =>
		{
			life.Function_ShowNamePlayer();
			info.SetActive(false);
			life.Function_ShowSceen(roundScreen);
		}, "OK", info).GetComponentInChildren<Text>();

		// One result screen object is shared by Gameplay_MainCode and TimeLife and is also kept
		// locally for wiring.
		GameObject result = game._screenKQ = life._ScreenKQ = Obj("ScreenKQ", null, false);
		text._textPlayer1kq = Label("NamePlayer1", "", result);
		text._textPlayer2kq = Label("NamePlayer2", "", result);
		text._textRound1 = Label("NameRound", "", result);
		text._textWin1 = Label("Tiso1", "", result);
		text._textWin2 = Label("Tiso2", "", result);
		text._textNext = Btn("ButtonNext", life.Function_NextRound, "Next", result).GetComponentInChildren<Text>();
		text._textReplay = Btn("ButtonReplay", life.Function_Replay, "Replay", result).GetComponentInChildren<Text>();
		text._textMenu = Btn("ButtonMenu", () => life.Function_OpenScene("Menu"), "Menu", result).GetComponentInChildren<Text>();

		GameObject final = life._ScreenFinal = Obj("ScreenFinal", null, false);
		text._textWin1F = Label("FTiso1", "", final);
		text._textWin2F = Label("FTiso2", "", final);
		text._textPlayer1F = Label("FinalNamePlayer1", "", final);
		text._textPlayer2F = Label("FinalNamePlayer2", "", final);
		text._textWinF = Label("Congration", "", final);
		text._textReplayF = Btn("ButtonReplayAll", life.Function_ReplayAll, "Replay", final).GetComponentInChildren<Text>();
		text._textMenuF = Btn("ButtonMenu", () => life.Function_OpenScene("Menu"), "Menu", final).GetComponentInChildren<Text>();

		text._textNamePause = Label("TitlePause", "Pause", pause);
		text._textPlayPause = Btn("ButtonPlay", () => life.Function_Repause(pause), "Play", pause).GetComponentInChildren<Text>();
		text._textMusicPause = Btn("ButtonMusic", life.Function_OnOffMusic, "Music", pause).GetComponentInChildren<Text>();
		text._textSoundPause = Btn("ButtonSound", life.Function_OnOffSound, "Sound", pause).GetComponentInChildren<Text>();
		text._textMenuPause = Btn("ButtonMenu", () => life.Function_OpenScene("Menu"), "Menu", pause).GetComponentInChildren<Text>();
		// Only Button_GP2 Text fields that are still null get hidden placeholders.
		Fill(text, labels);
	}
}
