/*
 * Runs one shop item button and the free-coin button. Start restores "sold" markers from
 * PlayerPrefs, seeds a starting balance and copies the saved coin balance into
 * Gameplay_1playerMainCode._scoreMain1Player. Function_Buy reloads that balance, checks it against
 * _price and, by _idString, either unlocks a one-time item or adds one to a consumable count. It
 * then deducts the price, saves, and refreshes the "TextMoney" label. Function_GetFreeCoin checks
 * the connection with a web request, shows an interstitial ad, waits, and then credits _price
 * coins. The static counters are shared by every button instance and with SkillMainCode, which
 * spends _numBoom and _numClock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System.Text;
using UnityEngine.SocialPlatforms.GameCenter;

public class Shop_ButtonBuy
: MonoBehaviour
{
/// <summary>
/// In-memory purchase counters for the one-time items, shared by all instances and never loaded
/// from or written to PlayerPrefs. They start at 0 each time the class is initialised.
/// </summary>
public static int _numBuy1 = 0;
public static int _numBuy2 = 0;
public static int _numBuy3 = 0;
public static int _numBuy4 = 0;
public static int _numBuy5 = 0;
/// <summary>
/// Consumable counts, loaded in Start from the floats "bom" and "clock". SkillMainCode decrements
/// them and writes them back.
/// </summary>
public static int _numBoom = 0;
public static int _numClock = 0;

/// <summary>
/// _idString picks the switch case in Function_Buy. _price is the cost there, or the amount
/// credited by the free-coin coroutines.
/// </summary>
public string _idString = null;
public float _price = 0;
/// <summary>
/// Sold-marker slots: 0 luckyflowers, 1 firecrakers, 2 clocktime, 3 goldwashg, 4 diamondwashg, 5
/// zippersgod, 6 bookcollection. All seven must be assigned, or SetActive throws.
/// </summary>
public GameObject[] _Sold = new GameObject[7];
public GameObject ScreenLoading;

private static Dictionary<string, int> va;



   	// Use this for initialization
	void Start () 
	{
		// One-time items count as owned when their string key equals "use". Slots 1 and 2 are not
		// restored here; they depend on the counts read below.
		if(PlayerPrefs.GetString("luckyflowers")=="use")
		{
			_Sold[0].SetActive(true);
		}
		if(PlayerPrefs.GetString("goldwashg")=="use")
		{
			_Sold[3].SetActive(true);
		}
		if(PlayerPrefs.GetString("diamondwashg")=="use")
		{
			_Sold[4].SetActive(true);
		}
		if(PlayerPrefs.GetString("zippersgod")=="use")
		{
			_Sold[5].SetActive(true);
		}
		if(PlayerPrefs.GetString("bookcollection")=="use")
		{
			_Sold[6].SetActive(true);
		}

		try
		{
			// Restores normal time, because TimeLife.Function_Pause sets timeScale to 0. Without
			// this, WaitForSeconds in the coin coroutines would never finish.
			Time.timeScale=1;

		}catch{}


		//Xu khi chua co gi
		if(PlayerPrefs.GetFloat ("coin")==0)
		{
			// GetFloat returns 0 for a missing key, so a fresh install gets 600 coins. A saved
			// balance of exactly 0 is also replaced by 600 here.
			PlayerPrefs.SetFloat ("coin",600);
			PlayerPrefs.Save ();
		}



		// Counts are stored as floats and truncated to int, e.g. 3.0 becomes 3.
		_numBoom = (int)PlayerPrefs.GetFloat("bom");
		_numClock = (int)PlayerPrefs.GetFloat("clock");
		Gameplay_1playerMainCode._scoreMain1Player = PlayerPrefs.GetFloat("coin");


		// Consumable markers and their count labels are shown only while the count is above 0.
		if(_numBoom > 0)
		{
			_Sold[1].SetActive(true);
			GameObject.Find("TextBoom").GetComponent<Text>().text = _numBoom.ToString();
		}
		if(_numClock > 0)
		{
			_Sold[2].SetActive(true);
			GameObject.Find("TextClock").GetComponent<Text>().text = _numClock.ToString();	
		}
	}


	public void Function_Buy()
	{

		// Reloads the saved balance so the affordability check does not use a stale static value.
		Gameplay_1playerMainCode._scoreMain1Player = PlayerPrefs.GetFloat("coin");


		// Example: balance 600 and price 250 takes the switch and leaves 350. A balance of 200
		// goes to the else branch.
		if(Gameplay_1playerMainCode._scoreMain1Player >= _price)
		{

			switch(_idString)
			{
			case "luckyflowers":
				// The counter is raised before the check. The first affordable press makes it 1
				// and buys; later presses make it 2, 3 and so on and change nothing, with no
				// sound.
				_numBuy1 ++;

				if(_numBuy1 < 2)
				{
					PlayerPrefs.SetString(_idString, "use");
					Gameplay_1playerMainCode._scoreMain1Player = Gameplay_1playerMainCode._scoreMain1Player - _price;
					PlayerPrefs.SetFloat ("coin",Gameplay_1playerMainCode._scoreMain1Player);
					PlayerPrefs.Save();
					GameObject.Find("TextMoney").GetComponent<Text>().text = Gameplay_1playerMainCode._scoreMain1Player.ToString();
					_Sold[0].SetActive(true);
					GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundBuyTC);
				}
				
				break;
				
			case "firecrakers":
				// Firecrackers stop at 6. At a count of 6 the press is ignored even though the
				// price check passed.
				if(_numBoom < 6)
				{
					_numBoom ++;
					PlayerPrefs.SetFloat("bom",_numBoom);
					// Also sets the "use" flag, although Start decides the firecracker and clock
					// markers from the counts.
					PlayerPrefs.SetString(_idString, "use");
					PlayerPrefs.Save();
					
					Gameplay_1playerMainCode._scoreMain1Player = Gameplay_1playerMainCode._scoreMain1Player - _price;
					PlayerPrefs.SetFloat ("coin",Gameplay_1playerMainCode._scoreMain1Player);
					PlayerPrefs.Save();
					GameObject.Find("TextMoney").GetComponent<Text>().text = Gameplay_1playerMainCode._scoreMain1Player.ToString();
					GameObject.Find("TextBoom").GetComponent<Text>().text = _numBoom.ToString();
					_Sold[1].SetActive(true);
					GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundBuyTC);
				
				}
				
				break;
				
			case "clocktime":
				// Clock items stop at 8, following the same pattern as firecrackers.
				if(_numClock < 8)
				{
					_numClock ++;
					PlayerPrefs.SetFloat("clock",_numClock);
					PlayerPrefs.SetString(_idString, "use");
					PlayerPrefs.Save();
					
					Gameplay_1playerMainCode._scoreMain1Player = Gameplay_1playerMainCode._scoreMain1Player - _price;
					PlayerPrefs.SetFloat ("coin",Gameplay_1playerMainCode._scoreMain1Player);
					PlayerPrefs.Save();
					GameObject.Find("TextMoney").GetComponent<Text>().text = Gameplay_1playerMainCode._scoreMain1Player.ToString();
					GameObject.Find("TextClock").GetComponent<Text>().text = _numClock.ToString();
					_Sold[2].SetActive(true);
					GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundBuyTC);

				}
				
				break;
				
			case "goldwashg":
				_numBuy2 ++;

				if(_numBuy2 < 2)
				{
					PlayerPrefs.SetString(_idString, "use");
					Gameplay_1playerMainCode._scoreMain1Player = Gameplay_1playerMainCode._scoreMain1Player - _price;
					PlayerPrefs.SetFloat ("coin",Gameplay_1playerMainCode._scoreMain1Player);
					PlayerPrefs.Save();
					GameObject.Find("TextMoney").GetComponent<Text>().text = Gameplay_1playerMainCode._scoreMain1Player.ToString();
					_Sold[3].SetActive(true);
					GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundBuyTC);
				
				}
				
				
				break;
				
			case "diamondwashg":
				_numBuy3 ++;
				
				if(_numBuy3 < 2)
				{
					
					PlayerPrefs.SetString(_idString, "use");
					Gameplay_1playerMainCode._scoreMain1Player = Gameplay_1playerMainCode._scoreMain1Player - _price;
					PlayerPrefs.SetFloat ("coin",Gameplay_1playerMainCode._scoreMain1Player);
					PlayerPrefs.Save();
					GameObject.Find("TextMoney").GetComponent<Text>().text = Gameplay_1playerMainCode._scoreMain1Player.ToString();
					_Sold[4].SetActive(true);
					GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundBuyTC);	
					
				}
				
				break;
				
			case "zippersgod":
				_numBuy4 ++;
				
				if(_numBuy4 < 2)
				{
					
					PlayerPrefs.SetString(_idString, "use");
					Gameplay_1playerMainCode._scoreMain1Player = Gameplay_1playerMainCode._scoreMain1Player - _price;
					PlayerPrefs.SetFloat ("coin",Gameplay_1playerMainCode._scoreMain1Player);
					PlayerPrefs.Save();
					GameObject.Find("TextMoney").GetComponent<Text>().text = Gameplay_1playerMainCode._scoreMain1Player.ToString();
					_Sold[5].SetActive(true);
					GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundBuyTC);	
					
				}
				
				
				break;
				
			case "bookcollection":
				_numBuy5 ++;
				
				if(_numBuy5 < 2)
				{
					
					PlayerPrefs.SetString(_idString, "use");
					Gameplay_1playerMainCode._scoreMain1Player = Gameplay_1playerMainCode._scoreMain1Player - _price;
					PlayerPrefs.SetFloat ("coin",Gameplay_1playerMainCode._scoreMain1Player);
					PlayerPrefs.Save();
					GameObject.Find("TextMoney").GetComponent<Text>().text = Gameplay_1playerMainCode._scoreMain1Player.ToString();
					_Sold[6].SetActive(true);
					GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundBuyTC);	
					
				}
				
				break;
				
			}
		}
		else
		{
			
				// When the item is unaffordable, plays the low-score sound and opens the coin
				// purchase screen through the SopMainCode on the "Code" object.
				GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundLowScore);	
			
			GameObject.Find("Code").GetComponent<SopMainCode>().Function_OpenCoinScreen();
		}
		
		
		
		
	
	}

	public void Function_GetFreeCoin()
	{
		// Uses the web-request check. CheckConnectionToMasterServer is not started here.
		StartCoroutine(checkInternetConnection());
	}

	/// <summary>
	/// Pings a fixed address while a loading screen is shown. If the ping finishes in time, it
	/// shows an interstitial, waits 2 seconds, then credits _price, saves, updates the label and
	/// plays the coin sound. Otherwise it shows ScreenCheckInternet.
	/// </summary>
	IEnumerator CheckConnectionToMasterServer()
	{

		ScreenLoading.SetActive(true);
		Ping pingMasterServer = new Ping("8.8.8.8");
		float startTime = Time.time;
		// Polls once per second, so the 5-second timeout is noticed up to about a second late.
		while (!pingMasterServer.isDone && Time.time < (startTime + 5.0f))
		{
			yield return new WaitForSeconds(1.0f);
		}
		
		if (pingMasterServer.isDone)
		{
			ScreenLoading.SetActive(false);
			GoogleAdmobMainCode.ButtonTrack8_Intersititial();

			yield return new WaitForSeconds (2);
			Gameplay_1playerMainCode._scoreMain1Player += _price;
			PlayerPrefs.SetFloat ("coin",Gameplay_1playerMainCode._scoreMain1Player);
			PlayerPrefs.Save ();

			GameObject.Find("TextMoney").GetComponent<Text>().text = Gameplay_1playerMainCode._scoreMain1Player.ToString();

			GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundCoin);	
				
		}
		else
		{
			ScreenLoading.SetActive(false);
			
			GameObject.Find("Code").GetComponent<SopMainCode>().Function_ShowScreen(GameObject.Find("Code").GetComponent<SopMainCode>().ScreenCheckInternet);
		
		}

	}


	
	/// <summary>
	/// Requests a web page. Any error shows ScreenCheckInternet. On success it shows an
	/// interstitial, waits 4 seconds with the loading screen still up, and then grants the coins.
	/// </summary>
	IEnumerator checkInternetConnection()
	{

		ScreenLoading.SetActive(true);
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error != null) {
			
			
			ScreenLoading.SetActive(false);
			
			GameObject.Find("Code").GetComponent<SopMainCode>().Function_ShowScreen(GameObject.Find("Code").GetComponent<SopMainCode>().ScreenCheckInternet);
		} else {
		
			GoogleAdmobMainCode.Quangcao_Intersititial();
			
			// This wait uses scaled time, so it relies on timeScale having been set to 1 in Start.
			yield return new WaitForSeconds (4);
			
			ScreenLoading.SetActive(false);
			

			// Adds _price to the in-memory balance and saves it. Example: balance 350 and _price
			// 100 saves 450.
			Gameplay_1playerMainCode._scoreMain1Player += _price;
			PlayerPrefs.SetFloat ("coin",Gameplay_1playerMainCode._scoreMain1Player);
			PlayerPrefs.Save ();
			
			GameObject.Find("TextMoney").GetComponent<Text>().text = Gameplay_1playerMainCode._scoreMain1Player.ToString();
			
			GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundCoin);	
			
		}
	}
	
	
}
