/*
 * Starts in-app purchases from shop buttons and applies the reward when the store reports back.
 * Each buy method subscribes this object's handlers to the static events of
 * UM_InAppPurchaseManager, calls Init, shows _textNodeNode and asks the manager to buy the product
 * at a fixed index in InAppProducts. When the purchase flow finishes, the handler removes itself
 * and, on success, picks the reward by product id. The reward plays the buy sound, adds coins for
 * coin packs, saves _quangcaonum as 1 and hides the node. On failure it writes a message to
 * TextNode.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Inapppuchars : MonoBehaviour {

	/// <summary>
	/// Indexed by position: 0 is bought by Function_BuyNoAds and 1 to 4 by the coin buys, so the
	/// list needs at least five entries or the matching buy throws ArgumentOutOfRangeException.
	/// </summary>
	[SerializeField]
	public List<UM_InAppProduct> InAppProducts;

	/// <summary>
	/// Shown when a purchase starts and hidden only on a successful, recognised purchase; the
	/// failure path leaves it visible.
	/// </summary>
	public GameObject _textNodeNode;

	void Awake () {
	
	}

	/// <summary>
	/// Removes itself first, so each subscription added by a buy method runs only once, then logs
	/// the connection outcome.
	/// </summary>
	private void OnBillingConnectFinishedAction (UM_BillingConnectionResult result)
	{
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction -= OnBillingConnectFinishedAction;

		if (result.isSuccess) {
				Debug.Log("Connected");
			} else {
				Debug.Log("Failed to connect");
			}

	}

	public void Function_BuyNoAds(){
		// An exception from subscribing or from Init is swallowed here, so the Purchase call below
		// still runs.
		try{
			UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;
			UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;
			SA_Singleton<UM_InAppPurchaseManager>.instance.Init();
		}catch{
		}
		_textNodeNode.SetActive(true);
		// The reward comes from the product id matched in OnPurchaseFlowFinishedAction, not from
		// this index.
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(InAppProducts[0].id);
	}
	public void Function_BuyCoin1(){

		try{
			UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;
			UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;
			SA_Singleton<UM_InAppPurchaseManager>.instance.Init();
		}catch{
		}
		_textNodeNode.SetActive(true);
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(InAppProducts[1].id);
	}

	public void Function_BuyCoin2(){
		try{
			UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;
			UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;
			SA_Singleton<UM_InAppPurchaseManager>.instance.Init();
		}catch{
		}
		_textNodeNode.SetActive(true);
		_textNodeNode.SetActive(true);
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(InAppProducts[2].id);
	}

	public void Function_BuyCoin3(){
		try{
			UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;
			UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;
			SA_Singleton<UM_InAppPurchaseManager>.instance.Init();
		}catch{
		}
		_textNodeNode.SetActive(true);
		_textNodeNode.SetActive(true);
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(InAppProducts[3].id);
	}
	public void Function_BuyCoin4(){
		try{
			UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;
			UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;
			SA_Singleton<UM_InAppPurchaseManager>.instance.Init();
		}catch{
		}
		_textNodeNode.SetActive(true);
		_textNodeNode.SetActive(true);
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(InAppProducts[4].id);
	}

	//event
	void OnConnectFinished(UM_BillingConnectionResult result) {

		if(result.isSuccess) {
		} else {
		}

	}
	/// <summary>
	/// Runs once per finished purchase flow and picks the reward from result.product.id.
	/// </summary>
	void OnPurchaseFlowFinishedAction (UM_PurchaseResult result)
	{
		// Removing one subscription per finished flow balances the one added by each buy method.
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;

		if (result.isSuccess) {
				// An id that matches no case gives no reward and leaves _textNodeNode shown.
				switch (result.product.id) {
				case "com.calrenor.goldminerhameo.noads": 
					GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundBuyCoin);
					// Every recognised purchase, coin packs included, sets _quangcaonum to 1 and
					// stores it under "quangcao".
					GoogleAdmobMainCode._quangcaonum = 1;
					PlayerPrefs.SetInt ("quangcao", GoogleAdmobMainCode._quangcaonum);
					PlayerPrefs.Save ();
					// The object lookups throw when Track_8 or Track_1ads is missing. The catch
					// lets the case finish, and _textNodeNode is hidden before either lookup.
					try{
						_textNodeNode.SetActive (false);
						GameObject.Find ("Track_8").GetComponent<FrameBuyAds> ().Function_ShowFrameAds ();

						GameObject.Find ("Track_1ads").GetComponent<FrameBuyAds> ().Function_ShowFrameAds ();
					}catch{
					}
					break;
				case "com.calrenor.goldminerhameo.coins1": 
					GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (
						GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundBuyCoin);
					// Adds to the saved total: with 1000 stored the key becomes 6000, and the new
					// value is copied into _scoreMain1Player and shown in TextMoney.
					PlayerPrefs.SetFloat ("coin", PlayerPrefs.GetFloat ("coin") + 5000);
					Gameplay_1playerMainCode._scoreMain1Player = PlayerPrefs.GetFloat ("coin");
					GameObject.Find ("TextMoney").GetComponent<Text> ().text = Gameplay_1playerMainCode._scoreMain1Player.ToString ();

					GoogleAdmobMainCode._quangcaonum = 1;
					PlayerPrefs.SetInt ("quangcao", GoogleAdmobMainCode._quangcaonum);
					PlayerPrefs.Save ();
					try{
						_textNodeNode.SetActive (false);
						GameObject.Find ("Track_8").GetComponent<FrameBuyAds> ().Function_ShowFrameAds ();

						GameObject.Find ("Track_1ads").GetComponent<FrameBuyAds> ().Function_ShowFrameAds ();
					}catch{
					}
					break;
				case "com.calrenor.goldminerhameo.coins2": 
					GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (
						GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundBuyCoin);
					// Same steps as coins1 with a larger amount; the packs add 5000, 12000, 25000
					// and 40000 in order.
					PlayerPrefs.SetFloat ("coin", PlayerPrefs.GetFloat ("coin") + 12000);
					Gameplay_1playerMainCode._scoreMain1Player = PlayerPrefs.GetFloat ("coin");
					GameObject.Find ("TextMoney").GetComponent<Text> ().text = Gameplay_1playerMainCode._scoreMain1Player.ToString ();
					GoogleAdmobMainCode._quangcaonum = 1;
					PlayerPrefs.SetInt ("quangcao", GoogleAdmobMainCode._quangcaonum);
					PlayerPrefs.Save ();
					try{
						_textNodeNode.SetActive (false);
						GameObject.Find ("Track_8").GetComponent<FrameBuyAds> ().Function_ShowFrameAds ();

						GameObject.Find ("Track_1ads").GetComponent<FrameBuyAds> ().Function_ShowFrameAds ();
					}catch{
					}
					break;
				case "com.calrenor.goldminerhameo.coins3": 
					GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (
						GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundBuyCoin);
					PlayerPrefs.SetFloat ("coin", PlayerPrefs.GetFloat ("coin") + 25000);
					Gameplay_1playerMainCode._scoreMain1Player = PlayerPrefs.GetFloat ("coin");
					GameObject.Find ("TextMoney").GetComponent<Text> ().text = Gameplay_1playerMainCode._scoreMain1Player.ToString ();
					GoogleAdmobMainCode._quangcaonum = 1;
					PlayerPrefs.SetInt ("quangcao", GoogleAdmobMainCode._quangcaonum);
					PlayerPrefs.Save ();
					try{
						_textNodeNode.SetActive (false);
						GameObject.Find ("Track_8").GetComponent<FrameBuyAds> ().Function_ShowFrameAds ();

						GameObject.Find ("Track_1ads").GetComponent<FrameBuyAds> ().Function_ShowFrameAds ();
					}catch{
					}
					break;
				case "com.calrenor.goldminerhameo.coins4":
					GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (
						GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundBuyCoin);
					PlayerPrefs.SetFloat ("coin", PlayerPrefs.GetFloat ("coin") + 40000);
					Gameplay_1playerMainCode._scoreMain1Player = PlayerPrefs.GetFloat ("coin");
					GameObject.Find ("TextMoney").GetComponent<Text> ().text = Gameplay_1playerMainCode._scoreMain1Player.ToString ();
					GoogleAdmobMainCode._quangcaonum = 1;
					PlayerPrefs.SetInt ("quangcao", GoogleAdmobMainCode._quangcaonum);
					PlayerPrefs.Save ();
					try{
						_textNodeNode.SetActive (false);
						GameObject.Find ("Track_8").GetComponent<FrameBuyAds> ().Function_ShowFrameAds ();

						GameObject.Find ("Track_1ads").GetComponent<FrameBuyAds> ().Function_ShowFrameAds ();
					}catch{
					}
					break;

				}
			
		} else {
			// Only failed purchases reach this branch, and _textNodeNode stays visible.
			GameObject.Find ("TextNode").GetComponent<Text> ().text = "Your request failed! Try again please! ";
		}

	}
	
}
