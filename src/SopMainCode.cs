/*
 * Shop scene controller. Start sizes the panel, sets both audio volumes to 1, shows the saved
 * coins and resets the skill multipliers to 0. The other methods load scenes, show or hide
 * screens, wipe saved data, or add bought coins to the balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class SopMainCode : MonoBehaviour 
{
	public GameObject _screenCoin;
	public GameObject ScreenCheckInternet;

	void Start()
	{
		// Width equals the screen height and height is 2.2 times the screen height, e.g. 1080
		// gives 1080×2376.
		GameObject.Find("Panel").GetComponent<RectTransform>().sizeDelta=new Vector2(Screen.height,Screen.height*2.2f);

		GameObject.Find("Au_music(Clone)").GetComponent<AudioSource>().volume=1;
		GameObject.Find("Au_sound(Clone)").GetComponent<AudioSource>().volume=1;
		
		Function_ShowMoney();

		// Zeroed so a boost applies only after its SkillMainCode method runs again.
		Gameplay_1playerMainCode._hesoBone = 0;
		Gameplay_1playerMainCode._hesoGold = 0;
		Gameplay_1playerMainCode._hesoDiamond = 0;
		
		Hooker._hesoSpeedMove = 0;
	}
	
	
	
	void Function_ShowMoney()
	{
		GameObject.Find("TextMoney").GetComponent<Text>().text = PlayerPrefs.GetFloat("coin").ToString();
	}
	
	public void Function_OpenScreen(string name)
	{
		GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundButton);

		Application.LoadLevel(name);
	}
	
	
	
	public void Function_ShowScreen(GameObject screenScreen)
	{
		screenScreen.SetActive(true);
	}
	public void Function_HideScreen(GameObject screenScreen)
	{
		screenScreen.SetActive(false);
	}
	
	public void Function_ResetAll()
	{
		// This also clears "coin", so the next Shop_ButtonBuy.Start reads 0 and grants 600.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save ();
		GoogleAdmobMainCode._quangcaonum = 0;
		
		Application.LoadLevel("Slash");
	}
	
	//Mua COIN
	public void Function_OpenCoinScreen()
	{
		_screenCoin.SetActive (true);
	}

	public void Function_BuyCoin(int _coin)
	{
		// Adds to the saved balance, e.g. 350 + 1000 = 1350, then copies the result into the
		// gameplay static.
		PlayerPrefs.SetFloat("coin",PlayerPrefs.GetFloat("coin")+_coin);
		PlayerPrefs.Save ();
		Gameplay_1playerMainCode._scoreMain1Player = PlayerPrefs.GetFloat("coin");
		
		GameObject.Find("TextMoney").GetComponent<Text>().text = Gameplay_1playerMainCode._scoreMain1Player.ToString();
	}


}
