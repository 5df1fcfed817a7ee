// The console host's set-up of the scene "Gameplay_1Player" (a numbered level against a target).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
	/// <summary>
	/// The order of these seven ids matters below: index 5 (firecrakers) and index 6 (clocktime)
	/// get count labels and handlers, and the gift list picks indexes 1, 2, 6, 3, 5 from the same
	/// order.
	/// </summary>
	static readonly string[] skillButtons = { "luckyflowers", "goldwashg", "diamondwashg", "zippersgod", "bookcollection", "firecrakers", "clocktime" };

	static void Gameplay1Player()
	{
		GameObject explosion = Explosion();
		// Level11 places all thirteen names of itemNames plus Pre_Tnt, so every item kind and the
		// TNT appear at least once on this map.
		Engine.Assets["Premap1player/Level11"] = Map(("Pre_Gold_3", 0, -1), ("Pre_Tnt", -2.8f, -2.3f), ("Pre_Rock_1", -4.2f, -2.9f),
			("Pre_Random", 2.8f, -2.3f), ("Pre_Gold_1", -7, -2.5f), ("Pre_Gold_2", 7, -2.5f), ("Pre_Gold_4", 1.5f, -4.5f),
			("Pre_Rock", 4.5f, -4), ("Pre_Bone", -6, -4.5f), ("Pre_Box", 6.5f, -4.2f), ("Pre_Diamon", -4, -4.8f),
			("Pre_Skull", 8, -5), ("Pre_animal", -5, -5.5f), ("Pre_animal_diamon", 5, -5.5f));
		Engine.Assets["Premap1player/Level12"] = Map(("Pre_Gold_2", 0, -1), ("Pre_Gold_4", -5, -3), ("Pre_Rock", 5, -3), ("Pre_Diamon", 0, -4));
		// Registers the land and background sprites and adds the three edge colliders shared with
		// the two-player scene.
		Backgrounds();

		// The Labels holder is created inactive, so the placeholder labels that Fill adds under it
		// at the end stay hidden.
		GameObject code = Obj("Code"), labels = Obj("Labels", null, false);
		Gameplay_1playerMainCode game = code.AddComponent<Gameplay_1playerMainCode>();
		SkillMainCode skill = code.AddComponent<SkillMainCode>();
		Button_GP text = code.AddComponent<Button_GP>();
		// This is the same embedded Price.xml that Map reads for item values.
		game._xmlPrice = new TextAsset(PriceXml());
		// ToArray gives the script its own array, so changes the script makes do not reach the
		// shared static skillButtons.
		game._nameSkill = skillButtons.ToArray();
		// The bomb prefab gets holder number 0 here; the two-player scene uses 1.
		skill._boom = Bomb(0, explosion);

		text._textLevel = Label("TextLevel", "Level");
		text._textScore = Label("Score", "0");
		text._textTarget = Label("ScoreTarget", "0");
		text._textTime = Label("TextTimer", "00:60");
		Obj("BoomStartMove").At(0, 4);
		// The animator is disabled, so its Tick returns at once and no event runs until it is
		// enabled. After that, the event with no bool fires 1 second after the clip starts and
		// calls Function_NoAnimation on every script of BoardL.
		Animator board = Obj("BoardL").AddComponent<Animator>();
		board.gameObject.AddComponent<timeBoardAnimation>();
		board.enabled = false;
		board.AddEvent(null, 1, "Function_NoAnimation");

		// The buttons are made with no handler, since only two of them get one below. Names follow
		// the ids, for example "ButtonSkill1_clocktime".
		GameObject[] skills = skillButtons.Select(name => Btn("ButtonSkill1_" + name, null)).ToArray();
		text._textBom = Label("Text", "0", skills[5]);
		text._textClock = Label("Text", "0", skills[6]);
		// The handlers are set after the buttons exist, replacing the null onClick passed to Btn.
		skills[5].GetComponent<Button>().onClick = skill.Skill_Firecrackers;
		skills[6].GetComponent<Button>().onClick = skill.Skill_Clocktime;

		// This order (goldwashg, diamondwashg, clocktime, zippersgod, firecrakers) matches the
		// gold, diamond, time, zipper and fire slots that Miner assigns from gifts[0] to gifts[4].
		GameObject[] gifts = { skills[1], skills[2], skills[6], skills[3], skills[5] };
		// Player number 0 is placed at x 0, above its holder "holder_0".
		Hooker hook = Miner(0, 0, gifts, explosion);
		game._hooker = hook.gameObject;
		// Function_CalTarget renames each item it counts to its name with 1 added; nothing renames Pre_Random.
		hook.GroupNameItems = itemNames.Select(name => name == "Pre_Random" ? name : name + 1).ToArray();
		// Miner creates _textScoreEffect as an inactive label, so this reads its Text component.
		text._textEffect = hook._textScoreEffect.GetComponent<Text>();

		// ScreenTarget is created active, so it shows first until its Start button calls
		// Funtion_CloseScreenTarget.
		game._ScreenTarget = Obj("ScreenTarget");
		text._textTartGetScree = Label("TitleTarget", "Target", game._ScreenTarget);
		text._textScoreScreen = Label("TextTarget", "0", game._ScreenTarget);
		// GetComponentInChildren finds the "Text" label that Btn adds when a label string is
		// given.
		text._textNode = Btn("ButtonStart", game.Funtion_CloseScreenTarget, "Start", game._ScreenTarget).GetComponentInChildren<Text>();

		GameObject pause = Obj("ScreenPause", null, false);
		game._ScreenFrame = Obj("ScreenFrame", null, false);
		// No label is passed, so this button has no Text child.
		Btn("ButtonHook", game.Function_Input, null, game._ScreenFrame);
		text._textPause = Btn("ButtonPause", () => game.Function_ShowScreen(pause), "Pause", game._ScreenFrame).GetComponentInChildren<Text>();
		game._buttonNextLevel = Btn("ButtonNextLevel", game.Function_NextLevel, "Next level", null, false);
		text._textNextLevel = game._buttonNextLevel.GetComponentInChildren<Text>();

		text._textPausePause = Label("TitlePause", "Pause", pause);
		text._textPlayPause = Btn("ButtonPlay", () => game.Function_RePause(pause), "Play", pause).GetComponentInChildren<Text>();
		text._textMusicPause = Btn("ButtonMusic", skill.Function_OnOffMusic, "Music", pause).GetComponentInChildren<Text>();
		text._textSoundPause = Btn("ButtonSound", skill.Function_OnOffSound, "Sound", pause).GetComponentInChildren<Text>();
		text._textResetPause = Btn("ButtonReset", game.Function_Reset, "Reset", pause).GetComponentInChildren<Text>();
		text._textMenuPause = Btn("ButtonMenu", game.Function_MenuGameOver, "Menu", pause).GetComponentInChildren<Text>();

		game.ScreenLose = Obj("ScreenGameover", null, false);
		text._textTitleGO = Label("TitleGameover", "Game over", game.ScreenLose);
		text._textReplayGO = Btn("ButtonReplay", game.Function_ResetGameOver, "Replay", game.ScreenLose).GetComponentInChildren<Text>();
		text._textShopGO = Btn("ButtonShop", () => game.Function_OpenScene("Shop"), "Shop", game.ScreenLose).GetComponentInChildren<Text>();
		text._textMenuGO = Btn("ButtonMenu", game.Function_MenuGameOver, "Menu", game.ScreenLose).GetComponentInChildren<Text>();

		game.ScreenWin = Obj("ScreenWin", null, false);
		text._textTitleWin = Label("TitleWin", "You win!", game.ScreenWin);
		text._textShopWin = Btn("ButtonNext", game.Function_NextLevel, "Next", game.ScreenWin).GetComponentInChildren<Text>();
		text._textMenuWin = Btn("ButtonMenu", game.Function_MenuGameOver, "Menu", game.ScreenWin).GetComponentInChildren<Text>();
		// Fill runs last, so only the Button_GP Text fields that are still null get hidden
		// placeholder labels named after the field.
		Fill(text, labels);
	}
}
