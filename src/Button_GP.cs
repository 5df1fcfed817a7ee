/*
 * Scales the gameplay screen's labels to the screen height once at start. Each font size is
 * Screen.height divided by a fixed divisor using integer division. A larger divisor gives smaller
 * text, and one screen height shapes the HUD, pause, game-over and win panels alike.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_GP : MonoBehaviour {

    public Text _textScore;
    public Text _textPause;
    public Text _textTime;
    public Text _textLevel;
    public Text _textTarget;
    public Text _textNextLevel;
    public Text _textEffect;
    public Text _textBom;
    public Text _textClock;

    public Text _textTartGetScree;
    public Text _textScoreScreen;
    public Text _textNode;

    public Text _textPlayPause;
    public Text _textMenuPause;
    public Text _textMusicPause;
    public Text _textResetPause;
    public Text _textSoundPause;
    public Text _textPausePause;
    public Text _textTitleGO;
    public Text _textReplayGO;
    public Text _textShopGO;
    public Text _textMenuGO;

    public Text _textTitleWin;
    public Text _textReplayWin;
    public Text _textShopWin;
    public Text _textMenuWin;

    void Start() {

        // Base divisor for HUD labels. Offsets of -3, +3 and +10 give 15, 21 and 28.
        int fontsize1 = 18;
        // At 720 px height: 720/18 = 40. With /15 = 48, /21 = 34 (34.28 truncated) and /28 = 25.
        _textScore.fontSize = Screen.height / fontsize1;
        _textPause.fontSize = Screen.height / (fontsize1-3);
        _textNextLevel.fontSize = Screen.height / (fontsize1-3);
        _textTime.fontSize = Screen.height / (fontsize1+3);
        _textLevel.fontSize = Screen.height / fontsize1;
        _textTarget.fontSize = Screen.height / fontsize1;
        _textEffect.fontSize = Screen.height / fontsize1;
        _textClock.fontSize = Screen.height / (fontsize1+10);
        _textBom.fontSize = Screen.height / (fontsize1+10);

       

        // These three use fixed divisors rather than fontsize1.
        _textTartGetScree.fontSize = Screen.height / 10;
        _textScoreScreen.fontSize = Screen.height / 6;
        _textNode.fontSize = Screen.height / 25;


        // Base divisor for pause, game-over and win buttons. At 720 px, /15 = 48 and the titles at
        // /12 = 60.
        int fontsize2 = 15;
        _textPlayPause.fontSize = Screen.height / fontsize2;
        _textMenuPause.fontSize = Screen.height / fontsize2;
        _textMusicPause.fontSize = Screen.height / fontsize2;
        _textResetPause.fontSize = Screen.height / fontsize2;
        _textSoundPause.fontSize = Screen.height / fontsize2;
        _textPausePause.fontSize = Screen.height / (fontsize2-3);

        _textTitleGO.fontSize = Screen.height / (fontsize2-3);
        _textReplayGO.fontSize = Screen.height / fontsize2;
        _textShopGO.fontSize = Screen.height / fontsize2;
        _textMenuGO.fontSize = Screen.height / fontsize2;

        _textTitleWin.fontSize = Screen.height / (fontsize2-3);
        _textReplayWin.fontSize = Screen.height / fontsize2;
        _textShopWin.fontSize = Screen.height / fontsize2;
        _textMenuWin.fontSize = Screen.height / fontsize2;
    }
	void Update () {
	
	}
}
