/*
 * Initialises the ad manager on Start if it is not ready yet, then shows an interstitial unless
 * the stored "quangcao" preference read in Awake is nonzero. Static helpers let other code force
 * an interstitial or post a share message with a link appended.
 */
using UnityEngine;
public class GoogleAdmobMainCode : MonoBehaviour {
	void Awake(){
		_quangcaonum = PlayerPrefs.GetInt ("quangcao");
	}
	
	void Start () {
		if(!SA_Singleton<UM_AdManager>.instance.IsInited)
		{
			SA_Singleton<UM_AdManager>.instance.Init();
		
		}
		Quangcao_Intersititial();
	}
	
	public static int _quangcaonum=0;
	public static void Quangcao_Intersititial(){
		if (_quangcaonum == 0) {
			
			  SA_Singleton<UM_AdManager>.instance.StartInterstitialAd();
		  
		}
	}
	public static void ButtonTrack8_Intersititial(){
		try{
		SA_Singleton<UM_AdManager>.instance.Init();
		
		}
		catch{
		}
		SA_Singleton<UM_AdManager>.instance.StartInterstitialAd();

	
	}
	
	public static void Function_ShareFacebook(string _link){
		UM_ShareUtility.FacebookShare("Play with me!"+_link);
		
		
	}
	
	



}
