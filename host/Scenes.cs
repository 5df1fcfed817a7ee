// The console host's scene set-ups (Unity's scenes are not written): each creates the objects that
// the scripts look up, attaches the scripts, fills their fields and wires the buttons.
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
	/// <summary>
	/// Host.Start calls this before loading "Slash". The keys are the scene names passed to the
	/// Function_OpenScene and Function_OpenScreen calls wired in these set-ups.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["Slash"] = Slash;
		Engine.Scenes["Quangcao"] = Quangcao;
		Engine.Scenes["Menu"] = Menu;
		Engine.Scenes["Tutorial"] = Tutorial;
		Engine.Scenes["Shop"] = Shop;
		Engine.Scenes["Gameplay_1Player"] = Gameplay1Player;
		Engine.Scenes["Gameplay_2Player"] = Gameplay2Player;
	}

	static void Slash()
	{
		// The sound and music objects are made prefabs and handed to SlashMainCode below.
		GameObject sound = Engine.Prefab(Obj("Au_sound"));
		sound.AddComponent<AudioSource>();
		// No labels holder is given, so Fill only fills empty audio clip and sprite fields here.
		Fill(sound.AddComponent<Audio_SoundCode>());
		sound.AddComponent<AudioMainCode>();
		GameObject music = Engine.Prefab(Obj("Au_music"));
		music.AddComponent<AudioSource>();
		Fill(music.AddComponent<AudioMainCode>());

		GameObject code = Obj("Code");
		SlashMainCode slash = code.AddComponent<SlashMainCode>();
		slash.au_Music = music;
		slash.au_Sound = sound;
		code.AddComponent<GoogleAdmobMainCode>();
		// Start opens "Quangcao", whose set-up is registered above.
		Btn("ButtonStart", () => slash.Function_OpenScene("Quangcao"), "Start");
	}

	static void Quangcao()
	{
		ScreenQuangcao screen = Obj("Code").AddComponent<ScreenQuangcao>();
		// A timer value of 3 for the screen's script.
		screen._time = 3;
		Btn("ButtonLink", () => screen.Function_openLink("https://example.com/more-games"), "More games");
	}

	/// <summary>
	/// Every Button_Menu field is assigned here, so no Fill call is used.
	/// </summary>
	static void Menu()
	{
		GameObject code = Obj("Code");
		Menu_MainCode menu = code.AddComponent<Menu_MainCode>();
		Button_Menu labels = code.AddComponent<Button_Menu>();
		labels._Text2016 = Label("Text2016", "2016");
		labels._textPlay = Btn("ButtonPlay", () => menu.Function_OpenScreen("Gameplay_1Player"), "Play").GetComponentInChildren<Text>();
		labels._textMulti = Btn("ButtonMulti", () => menu.Function_OpenScreen("Gameplay_2Player"), "2 Players").GetComponentInChildren<Text>();
		labels._textTut = Btn("ButtonTut", () => menu.Function_OpenScreen("Tutorial"), "Tutorial").GetComponentInChildren<Text>();
		labels._Text2 = Btn("ButtonShop", () => menu.Function_OpenScreen("Shop"), "Shop").GetComponentInChildren<Text>();
		labels._Text3 = Btn("ButtonMusic", menu.Function_OnOffMusic, "Music").GetComponentInChildren<Text>();
		labels._Text4 = Btn("ButtonSound", menu.Function_OnOffSound, "Sound").GetComponentInChildren<Text>();
		labels._Text5 = Btn("ButtonShare", () => menu.Function_ShareFace("https://example.com/play"), "Share").GetComponentInChildren<Text>();
		labels._Text6 = Btn("ButtonRate", () => menu.Function_OpenLink("https://example.com/rate"), "Rate").GetComponentInChildren<Text>();
	}

	static void Tutorial()
	{
		// Fill runs first, so an empty _background1 has a placeholder sprite named after the field
		// before the Image takes it.
		Tut_mainCode tutorial = Fill(Obj("Code").AddComponent<Tut_mainCode>());
		Obj("Background").AddComponent<Image>().sprite = tutorial._background1;
		Btn("ButtonNext", tutorial.Function_ButtonNext, "Next");
	}
}
