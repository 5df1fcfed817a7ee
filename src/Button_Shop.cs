/*
 * Sizes the shop's item, coin-pack and navigation labels from the screen height at start. The item
 * arrays are walked by index 0–7 and the coin arrays by 0–4. The arrays set in the inspector need
 * at least eight and five entries, or the loops throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_Shop : MonoBehaviour {

    public Text _textBack;
    public Text _textNext;
    public Text _textReSet;
    public Text _textMoney;
    public Text _textNum1;
    public Text _textNum2;

    public Text _textNodeNode;

    public Text[] _textContent = new Text[8];
    public Text [] _textBuy = new Text[8];
    public Text [] _textName = new Text[8];
    public Text [] _textPrice = new Text[8];

    public Text _screenInterNet1;
    public Text _screenInterNet2;

    //coin

    public Text _coinTitle;
    public Text _coinButton;

    public Text[] _coinBuy = new Text[5];
    public Text[] _coinName = new Text[5];
    public Text[] _coinPrice = new Text[5];


    void Start () {

        // At 720 px: item content /27 = 26, buy /20 = 36, names /18 = 40, prices /20 = 36.
        int fontsize1 = 27;
        for (int i = 0; i <= 7; i++) {

            _textContent[i].fontSize = Screen.height / fontsize1;
        }

        int fontsize2 = 20;
        for (int i = 0; i <= 7; i++)
        {

            _textBuy[i].fontSize = Screen.height / fontsize2;
        }

        int fontsize3 = 18;
        for (int i = 0; i <= 7; i++)
        {

            _textName[i].fontSize = Screen.height / fontsize3;
        }

        int fontsize4 = 20;
        for (int i = 0; i <= 7; i++)
        {

            _textPrice[i].fontSize = Screen.height / fontsize4;
        }

        _textNum1.fontSize = Screen.height / 15;
        _textNum2.fontSize = Screen.height / 15;
        _textBack.fontSize = Screen.height / 15;
        _textNext.fontSize = Screen.height / 11;
        _textReSet.fontSize = Screen.height / 18;
        _textMoney.fontSize = Screen.height / 12;

        _screenInterNet1.fontSize = Screen.height / 18;
        _screenInterNet2.fontSize = Screen.height / 15;

        _textNodeNode.fontSize = Screen.height / 30;

        _coinTitle.fontSize = Screen.height / 18;
        _coinButton.fontSize = Screen.height / 15;


        // The coin-pack arrays have five slots. At 720 px: buy /18 = 40, name /16 = 45, price /21
        // = 34.
        for (int i = 0; i <= 4; i++)
        {

            _coinBuy[i].fontSize = Screen.height / 18;
        }

        for (int i = 0; i <= 4; i++)
        {

            _coinName[i].fontSize = Screen.height / 16;
        }

        for (int i = 0; i <= 4; i++)
        {

            _coinPrice[i].fontSize = Screen.height / 21;
        }
    }
}
