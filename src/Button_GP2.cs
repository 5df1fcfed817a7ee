/*
 * Sizes every label of the two-player screen in Start from Screen.height with integer division.
 * The labels cover names, scores, round, timer, fire counts, round result, final result, pause
 * menu and control hints. Every label in this class is sized relative to the height, so the layout
 * keeps its proportions across resolutions. Matching labels for player 1 and player 2 always share
 * a divisor, so both sides stay the same size.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_GP2 : MonoBehaviour {

    public Text _textPlayer1;
    public Text _textPlayer2;

    public Text _textScore1;
    public Text _textScore2;

    public Text _textRound;
    public Text _textTimer;



    public Text _textNumFire1;
    public Text _textNumFire2;

    public Text _textPause;

    public Text _textNodeIn;
    public Text _textStartIn;
    public Text _textName1;
    public Text _textName2;

    public Text _textNameHide1;
    public Text _textNameHide2;

    public Text _textRoundAni;
    public Text _textRound1;
    public Text _textPlayer1kq;
    public Text _textPlayer2kq;
    public Text _textWin1;
    public Text _textWin2;
    public Text _textMenu;
    public Text _textReplay;
    public Text _textNext;
    public Text _textRoundF;
    public Text _textPlayer1F;
    public Text _textPlayer2F;
    public Text _textWin1F;
    public Text _textWin2F;
    public Text _textMenuF;
    public Text _textReplayF;
    public Text _textWinF;

    public Text _textNamePause;
    public Text _textPlayPause;
    public Text _textMenuPause;
    public Text _textMusicPause;
    public Text _textSoundPause;
    public Text _textResetPause;


    public Text _textNote;

    public Text _controlA;
    public Text _controlB;

    void Start()
    {
        // At 1080 px height: /20 = 54, /15 = 72, /17 = 63 (63.5 truncated), /18 = 60, /22 = 49.
        _textPlayer1.fontSize = Screen.height / 20;
        _textPlayer2.fontSize = Screen.height / 20;
        _textScore1.fontSize = Screen.height / 15;
        _textScore2.fontSize = Screen.height / 15;
        _textRound.fontSize = Screen.height / 17;
        _textTimer.fontSize = Screen.height / 18;
        _textNumFire1.fontSize = Screen.height / 22;
        _textNumFire2.fontSize = Screen.height / 22;
        _textPause.fontSize = Screen.height / 20;
        _textNodeIn.fontSize = Screen.height / 20;
        _textStartIn.fontSize = Screen.height / 15;

        // Names use /25, which gives 43 at 1080 px.
        _textName1.fontSize = Screen.height / 25;
        _textName2.fontSize = Screen.height / 25;

        _textNameHide1.fontSize = Screen.height / 20;
        _textNameHide2.fontSize = Screen.height / 20;

        // Round-result panel. /10 = 108, /14 = 77, /5 = 216 at 1080 px, so the win labels are the
        // largest text here.
        _textRoundAni.fontSize = Screen.height / 10;
        _textRound1.fontSize = Screen.height / 14;
        _textPlayer1kq.fontSize = Screen.height / 15;
        _textPlayer2kq.fontSize = Screen.height / 15;
        _textWin1.fontSize = Screen.height / 5;
        _textWin2.fontSize = Screen.height / 5;

        _textMenu.fontSize = Screen.height / 20;
        _textReplay.fontSize = Screen.height / 20;
        _textNext.fontSize = Screen.height / 20;

        // /35 gives 30 at 1080 px (30.86 truncated), the smallest label.
        _textNote.fontSize = Screen.height / 35;

        // The final-result panel reuses the round-result divisors so the two panels look alike.
        _textRoundF.fontSize = Screen.height / 14;
        _textPlayer1F.fontSize = Screen.height / 15;
        _textPlayer2F.fontSize = Screen.height / 15;
        _textWin1F.fontSize = Screen.height / 5;
        _textWin2F.fontSize = Screen.height / 5;

        _textMenuF.fontSize = Screen.height / 20;
        _textReplayF.fontSize = Screen.height / 20;

        _textWinF.fontSize = Screen.height / 25;

        // Pause menu title /14, buttons /20.
        _textNamePause.fontSize = Screen.height / 14;
        _textPlayPause.fontSize = Screen.height / 20;
        _textMenuPause.fontSize = Screen.height / 20;
        _textMusicPause.fontSize = Screen.height / 20;
        _textSoundPause.fontSize = Screen.height / 20;
        _textResetPause.fontSize = Screen.height / 20;

        _controlA.fontSize = Screen.height / 25;
        _controlB.fontSize = Screen.height / 25;
    }
    void Update()
    {

    }
}
