/*
 * Sets up the two-player round scene. Awake starts the music, spawns a random map prefab for the
 * current round, picks random land and sky sprites and shows an interstitial ad. Start then fills
 * in the star board, round label and player names, and chooses between the info screen and the
 * round screen. Gameplay_MainCode fills the static star board at the end of each round and then
 * calls Function_ShowStar again to refresh it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameplay_Load : MonoBehaviour {

    public GameObject ScreenInfo;
    public GameObject ScreenRound;

    public Sprite[] _star = new Sprite[2];

    /// <summary>
    /// Static, so it keeps its value across scene loads. Gameplay_MainCode uses _numberOfRound - 1
    /// as the star-board column.
    /// </summary>
    static public int _numberOfRound = 1;


    private float _numQuangCao = 1;

	// Use this for initialization
	void Awake () {

        GameObject.Find("Au_music(Clone)").GetComponent<AudioMainCode>().Function_PlayMusic();

        //Load map
        Function_LoadMapForRound();

        //Load nen background
        GameObject.Find("land").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("2_Background/Land_" + UnityEngine.Random.Range(1, 7));
        GameObject.Find("BackgroundPic").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("2_Background/back_" + UnityEngine.Random.Range(1,6));

        //QUANG CAO
        GoogleAdmobMainCode.Quangcao_Intersititial();


    }

    //Function show star
    public void Function_ShowStar()
    {

        // Goes through columns 0 to 4 of the 2-by-5 board, which sets the images StartPlayer11 to
        // StartPlayer15 and StartPlayer21 to StartPlayer25. Any cell that isn't "win", including
        // an unplayed null one, gets _star[1].
        for (int a = 0; a <= 4; a++)
        {
            if (Gameplay_MainCode._starBoard[0, a] == "win")
            {
                GameObject.Find("StartPlayer1" + (a + 1).ToString()).GetComponent<Image>().sprite = _star[0];
            }
            else
            {
                GameObject.Find("StartPlayer1" + (a + 1).ToString()).GetComponent<Image>().sprite = _star[1];
            }


            if (Gameplay_MainCode._starBoard[1, a] == "win")
            {
                GameObject.Find("StartPlayer2" + (a + 1).ToString()).GetComponent<Image>().sprite = _star[0];
            }
            else
            {
                GameObject.Find("StartPlayer2" + (a + 1).ToString()).GetComponent<Image>().sprite = _star[1];
            }

        }

    }
	


	// Use this for initialization
	void Start () {
		//Set thời gian là 1 giây 
		Time.timeScale = 1;





        _numQuangCao++;

        if (_numQuangCao == 3)
        {
            GoogleAdmobMainCode.Quangcao_Intersititial();
            _numQuangCao = 1;
        }



        //Show máu tương ứng với mỗi competile round
        Function_ShowStar();



        //show UI
        if (_numberOfRound > 1 || Gameplay_MainCode._namePlayer1 != "Player 01" || Gameplay_MainCode._namePlayer2 != "Player 02" )
        {

            // Shows the round screen when this isn't round 1 or when either player name differs
            // from its default.
            ScreenRound.SetActive(true);
            ScreenInfo.SetActive(false);

        }
        else
        {
            ScreenInfo.SetActive(true);
        }

        //Show string
        //Show round trong nuoc
        try
        {
            // If any lookup here throws, the empty catch skips the rest of the block.
            GameObject.Find("TextRound").GetComponent<Text>().text = "ROUND " + _numberOfRound.ToString();

            //Show round ngoài màn hình
            GameObject.Find("ScreenRound").GetComponentInChildren<Text>().text = "ROUND " + _numberOfRound.ToString();

            //Show name two player
            GameObject.Find("TextNamePlayer1").GetComponent<Text>().text = Gameplay_MainCode._namePlayer1;
            GameObject.Find("TextNamePlayer2").GetComponent<Text>().text = Gameplay_MainCode._namePlayer2;
        }
        catch
        {

        }

    }

    // Ham load map theo round
    private void Function_LoadMapForRound()
    {
        // The integer Random.Range excludes its upper bound, so the suffix is 1 to 5. For example,
        // round 2 with a roll of 3 loads "Premap2player/Background23".
        GameObject map = Resources.Load<GameObject>("Premap2player/Background" + _numberOfRound.ToString() + UnityEngine.Random.Range(1, 6));
        Instantiate(map, Vector3.zero, Quaternion.identity);

    }

}
