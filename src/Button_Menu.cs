/*
 * Sizes the main menu's labels from the screen height at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_Menu : MonoBehaviour {

    public Text _Text2;
    public Text _Text3;
    public Text _Text4;
    public Text _Text5;
    public Text _Text6;

    public Text _textPlay;
    public Text _textMulti;
    public Text _Text2016;
    public Text _textTut;
    void Start () {

        // At 720 px: /20 = 36 for the five numbered labels, /8 = 90 for play, /15 = 48, /9 = 80.
        int fontsize = 20;
        _Text2.fontSize = Screen.height / fontsize;
        _Text3.fontSize = Screen.height / fontsize;
        _Text4.fontSize = Screen.height / fontsize;
        _Text5.fontSize = Screen.height / fontsize;
        _Text6.fontSize = Screen.height / fontsize;
        _textPlay.fontSize = Screen.height / 8;

        _textTut.fontSize = Screen.height / 15;
        _textMulti.fontSize = Screen.height / 15;
        _Text2016.fontSize = Screen.height / 9;
	}
}
