/*
 * Shows the ad-purchase frame at start only when the static ad flag equals 1. Any other value
 * hides it.
 */
using UnityEngine;

public class FrameBuyAds : MonoBehaviour {

    public GameObject _frame;

    void Start () {

        if (GoogleAdmobMainCode._quangcaonum == 1)
        {
            Function_ShowFrameAds ();
        }
        else {
            Function_HideFrameAds();    
        }
	}

    public void Function_ShowFrameAds () {
        _frame.SetActive(true);
    }
    void Function_HideFrameAds () {
        _frame.SetActive(false);
    }
}
