using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Two-player round logic. It runs the round timer, handles each player's hook button and records
/// per-round results in static tallies that persist across scene loads.
/// </summary>
public class Gameplay_MainCode : MonoBehaviour
{
    //--------Cac bien dung de chua nguoi choi va ten--------//
    static public float _scorePlayer1;
    static public float _scorePlayer2;
    static public string _namePlayer1 = "Player 01";
    static public string _namePlayer2 = "Player 02";
    static public float _tySo1 = 0;
    static public float _tySo2 = 0;

    //Khai bao bien dung chua chien thang voi so luong 5 round
    static public string[,] _starBoard = new string[2, 5];

    //thời gian đếm ngược tương ứng với mỗi round
    public float timeEachRound;

    public bool _starGame = false;

    //Khai báo screen show kết quả sau mỗi round
    public GameObject _screenKQ;

    //xử lý âm thanh đồng hồ
    private bool _playSoundClock = true;
    public bool _allowShowInfo = true;


    void Start()
    {

        //Disable đồng hồ
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //Load âm thanh mặc định bật
        GameObject.Find("Au_music(Clone)").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Au_sound(Clone)").GetComponent<AudioSource>().volume = 1;
    }




    // Update is called once per frame
    void Update()
    {
        //Goi function show time
        Function_ShowTime();

    }

    //-----------------------------------KHAI BAO BIEN - FUNCTION----------------------//



    //Function hiển thị đồng hồ tương ứng với mỗi round - mặc định là 60 s
    private void Function_ShowTime()
    {
        // The end branch runs every frame once the time is up; _allowShowInfo makes the result
        // processing happen only once.
        if (_starGame)
        {
            timeEachRound = timeEachRound - Time.deltaTime;
            if (timeEachRound >= 10)
            {
                GameObject.Find("TextTimer").GetComponent<Text>().text = "00:" + ((int)timeEachRound).ToString();
            }
            else if (timeEachRound < 10 && timeEachRound > 0)
            {
                GameObject.Find("TextTimer").GetComponent<Text>().text = "00:0" + ((int)timeEachRound).ToString();


                if (_playSoundClock == true)
                {
                    GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundClock);
                    _playSoundClock = false;
                }

                GameObject.Find("TextTimer").GetComponent<Text>().color = Color.red;

                if ((int)timeEachRound % 2 == 0)
                    GameObject.Find("TextTimer").transform.localScale = new Vector3(1, 1, 1);
                else
                    GameObject.Find("TextTimer").transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

            }
            else
            {
				//Ket thuc round nen dung tay cau
				GameObject.Find("holder_1").GetComponent<Hooker>()._speedMove = 0;
				GameObject.Find("holder_2").GetComponent<Hooker>()._speedMove = 0;

                //Ket thuc round
                timeEachRound = 0;
                GameObject.Find("TextTimer").GetComponent<Text>().text = "00:0" + ((int)timeEachRound).ToString();

                //Hien thi thong bao ket qua 
                Function_ShowInforWinEachRound(_screenKQ);
            }


        }
    }

    //Function chạy action bấm phím tương ứng với từng player
    public void Function_Input(int Player)
    {
        if (Player == 1)
        {
            GameObject.Find("ButtonPlayer_1").GetComponentInChildren<Text>().text = string.Empty;
            GameObject.Find("holder_1").GetComponent<Hooker>()._allowMoveHolder = true;
        }
        else if (Player == 2)
        {
            GameObject.Find("ButtonPlayer_2").GetComponentInChildren<Text>().text = string.Empty;
            GameObject.Find("holder_2").GetComponent<Hooker>()._allowMoveHolder = true;
        }

    }




    //Function show infomation winer in each round
    public void Function_ShowInforWinEachRound(GameObject screen)
    {
        if (_allowShowInfo == true)
        {
            //Pause mucsic
            GameObject.Find("Au_music(Clone)").GetComponent<AudioSource>().volume = 0.1f;


            //Stop animation player
			GameObject.Find ("Pre_Player_1").GetComponent<Animator> ().speed = 0;
			GameObject.Find ("Pre_Player_2").GetComponent<Animator> ().speed = 0;


            //Audio
            GameObject.Find("Au_sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundWinRound);


			screen.SetActive (true);
			GameObject.Find ("NamePlayer1").GetComponent<Text> ().text = _namePlayer1;
			GameObject.Find ("NamePlayer2").GetComponent<Text> ().text = _namePlayer2;
			// The round title is copied from the on-screen label, so TextRound must already be
			// set.
			GameObject.Find ("NameRound").GetComponent<Text> ().text = GameObject.Find ("TextRound").GetComponent<Text> ().text;

            //Hien thi ket qua tong hop
            if (_scorePlayer1 > _scorePlayer2)
            {
                _tySo1 += 1;

                //Add ngu lieu diem
                _starBoard[0, (Gameplay_Load._numberOfRound - 1)] = "win";
                _starBoard[1, (Gameplay_Load._numberOfRound - 1)] = "lose";

                //add ty so ben mat kich
                GameObject.Find("Tiso1").GetComponent<Text>().text = "W";
                GameObject.Find("Tiso2").GetComponent<Text>().text = "L";

            }
            else if (_scorePlayer1 < _scorePlayer2)
            {
                _tySo2 += 1;

                //Add ngu lieu diem
                _starBoard[0, (Gameplay_Load._numberOfRound - 1)] = "lose";
                _starBoard[1, (Gameplay_Load._numberOfRound - 1)] = "win";

                //add ty so ben mat kich
                GameObject.Find("Tiso2").GetComponent<Text>().text = "W";
                GameObject.Find("Tiso1").GetComponent<Text>().text = "L";

            }
            else
            {
                _tySo1 += 1;
                _tySo2 += 1;

                //Add ngu lieu diem
                _starBoard[0, (Gameplay_Load._numberOfRound - 1)] = "win";
                _starBoard[1, (Gameplay_Load._numberOfRound - 1)] = "win";

                //add ty so ben mat kich
                GameObject.Find("Tiso1").GetComponent<Text>().text = "D";
                GameObject.Find("Tiso2").GetComponent<Text>().text = "D";

            }



            //Cho phép load màn hình
            _allowShowInfo = false;

            //Reset lai cac gia tri sau khi ket qua
            _scorePlayer1 = _scorePlayer2 = 0;

            GameObject.Find("Code").GetComponent<Gameplay_Load>().Function_ShowStar();



        }
    }


}
