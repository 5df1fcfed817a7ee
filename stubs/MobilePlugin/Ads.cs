// Stand-in for the third-party mobile plugin's singleton base and ad manager, not the plugin:
// nothing is fetched; an interstitial is printed and counted.
using UnityEngine;

public class SA_Singleton<T> where T : class, new()
{
	static T _instance;
	public static T instance => _instance ??= new T();
}

public class UM_AdManager : SA_Singleton<UM_AdManager>
{
	public bool IsInited { get; private set; }
	public int InterstitialsShown { get; private set; }

	public void Init() => IsInited = true;

	public void StartInterstitialAd()
	{
		InterstitialsShown++;
		Engine.Print("ad: interstitial");
	}
}
