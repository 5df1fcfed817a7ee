/*
 * Runs the menu scene. Start sets timeScale to 1, sets both audio sources' volume to 0, starts the
 * music, reads the music and sound flags from PlayerPrefs and applies them through
 * Function_LoadAudio. Each toggle flips a static flag, saves it as text and applies it again. The
 * other handlers play the button sound, then load a scene or open a URL.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_MainCode : MonoBehaviour {

	//music code
	public static bool _controlMusic = true;
	/// <summary>
	/// Static, so the flags keep their values across scene loads; both start true.
	/// </summary>
	public static bool _controlSound = true;

	// Use this for initialization
	void Start () {
		try{
			Time.timeScale = 1;
		}catch{
		}
		GameObject.Find ("Au_music(Clone)").GetComponent<AudioSource> ().volume = 0;
		GameObject.Find ("Au_sound(Clone)").GetComponent <AudioSource>().volume=0;
		GameObject.Find("Au_music(Clone)").GetComponent<AudioMainCode>().Function_PlayMusic();

		// Saved values come from bool.ToString, so they are "True" or "False"; a missing key or
		// any other text keeps the current flag.
		if (PlayerPrefs.GetString("music") == "True") {
			_controlMusic = true;
		} else if (PlayerPrefs.GetString ("music") == "False") {
			_controlMusic = false;
		}

		if (PlayerPrefs.GetString("sound") == "True") {
			_controlSound = true;
		} else if (PlayerPrefs.GetString ("sound") == "False") {
			_controlSound = false;
		}

		Function_LoadAudio ();


	}
	public void Function_OpenScreen(string nameScene){
		GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (
			GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundButton);
		// The button sound is requested before the scene change starts.
		Application.LoadLevel (nameScene);
	}
	public void Function_OpenLink(string link){
		GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (
			GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundButton);
		Application.OpenURL (link);
	}
	//bật tắt nhạc
	public static void Function_ControlMusic(){
		_controlMusic = !_controlMusic;
		PlayerPrefs.SetString ("music", _controlMusic.ToString ());
		PlayerPrefs.Save ();
		Debug.Log(PlayerPrefs.GetString("music"));
		Function_LoadAudio ();
	}

	//bật tắt âm thanh
	public static void Function_ControlSound(){
		_controlSound = !_controlSound;
		PlayerPrefs.SetString ("sound", _controlSound.ToString ());
		PlayerPrefs.Save ();
		Function_LoadAudio ();
	}
	/// <summary>
	/// Static so the toggles can call it. It finds objects by name on every call, so both audio
	/// clones, ButtonMusic and ButtonSound must exist in the loaded scene. Muted channels get a
	/// gray label.
	/// </summary>
	public static void Function_LoadAudio(){
		if (_controlMusic) {
			GameObject.Find ("Au_music(Clone)").GetComponent<AudioSource> ().mute = false;
			GameObject.Find ("ButtonMusic").GetComponentInChildren<Text> ().color = Color.white;

		} else {
			GameObject.Find ("Au_music(Clone)").GetComponent<AudioSource> ().mute = true;
			GameObject.Find ("ButtonMusic").GetComponentInChildren<Text> ().color = Color.gray;
		}

		if (_controlSound) {
			GameObject.Find ("Au_sound(Clone)").GetComponent<AudioSource> ().mute = false;
			GameObject.Find ("ButtonSound").GetComponentInChildren<Text> ().color = Color.white;
		} else {
			GameObject.Find ("Au_sound(Clone)").GetComponent<AudioSource> ().mute = true;
			GameObject.Find ("ButtonSound").GetComponentInChildren<Text> ().color = Color.gray;
		}
	}
	public void Function_OnOffMusic(){
		Function_ControlMusic();
	}
	public void Function_OnOffSound(){
		Function_ControlSound ();
	}
	public void Function_ShareFace(string link){
		GoogleAdmobMainCode.Function_ShareFacebook (link);
	}
}
