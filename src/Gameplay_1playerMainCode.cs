using System.Xml;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Single-player round controller. Loads the saved level and its prefab, totals the item prices on
/// the map into a target score, counts down the timer and shows the win or lose screen when it
/// reaches zero.
/// </summary>
public class Gameplay_1playerMainCode : MonoBehaviour
{

    static public float _timeForEachLevel = 60;
    static public float _numLevel = 1;
    static public int _numQuangCao = 1;
    private  bool _allowStartGame = false;
    static public float _scoreMain1Player;

    public GameObject ScreenWin;
    public GameObject ScreenLose;

    //khai báo game object chứa button next level
    public GameObject _buttonNextLevel;

    static public float _hesoGold;
    static public float _hesoDiamond;
    static public float _hesoBone;

    //khai báo biến object hooker
    public GameObject _hooker;

    //khai báo file .xml 
    public TextAsset _xmlPrice;


    //Khai báo các biến kiểu float để lưu giá trị của các item , dùng 
    //load file xml

    //Giá tiền mặc định của con vật
    private float _priAnimal;

    //Giá tiền mặc định của con vật có kim cương
    private float _priAnimalDiamond;


    //Giá tiền mặc định của vàng nhỏ nhất
    private float _priGold1;
    private float _priGold2;
    private float _priGold3;
    private float _priGold4;


    //Giá tiền mặc định của tảng đá to
    private float _priRock;


    //Giá tiền mặc định của tảng đá nhỏ
    private float _priRock1;


    //Giá tiền mặc định của xương trâu
    private float _priBone;


    //Giá tiền mặc định của các lọ đỏ
    private float _priBox;

    //Giá tiền mặc định của lọ có diamond
    private float _priDiamond;


    //Giá tiền mặc định của sọ đầu lâu
    private float _priSkull;

    //khai báo các giá trị cho ScreenTarget
    static public float _targetScore;

    //score root - Khai báo biến này để tính tổng số điểm sẽ cộng mỗi khi kết thúc level
    private int _scoreRoot;


    //khai báo các game object dùng cho việc hiển thị của screenTarget
    public GameObject _ScreenTarget;
    public GameObject _ScreenFrame;

    //xử lý âm thanh đồng hồ
    private bool _playSoundClock = true;

    //xử lý âm thanh windows
    private bool _allowPlaySoundWin = true;

    //---------create button efect-----

    //tạo name cho các button
    public string[] _nameSkill = new string[7];





    void Awake()
    {

        //Disable đồng hồ
        Screen.sleepTimeout = SleepTimeout.NeverSleep;


        //Bật nhạc nền của game
        GameObject.Find("Au_music(Clone)").GetComponent<AudioMainCode>().Function_PlayMusic();


        //Load level player
        _numLevel = PlayerPrefs.GetFloat("level");

        // A stored 0 means no level has been saved yet, and 51 means level 50 has been cleared, so
        // play restarts at level 1 in both cases.
        if (_numLevel == 0)
        {
            _numLevel = 1;
            PlayerPrefs.SetFloat("level", _numLevel);
            PlayerPrefs.Save();
        }
        else if (_numLevel == 51)
        {
            _numLevel = 1;
            PlayerPrefs.SetFloat("level", _numLevel);
            PlayerPrefs.Save();
        }


        //Set thời gian là 1 giây 
        Time.timeScale = 1;


        //-------------LOAD OBJECT NÂNG CẤP---------//
        if (Shop_ButtonBuy._numBoom == 0)
            GameObject.Find("ButtonSkill1_firecrakers").SetActive(false);
        else
            GameObject.Find("ButtonSkill1_firecrakers").GetComponentInChildren<Text>().text = Shop_ButtonBuy._numBoom.ToString();

        if (Shop_ButtonBuy._numClock == 0)
            GameObject.Find("ButtonSkill1_clocktime").SetActive(false);
        else
            GameObject.Find("ButtonSkill1_clocktime").GetComponentInChildren<Text>().text = Shop_ButtonBuy._numClock.ToString();
        //-------------LOAD OBJECT NÂNG CẤP---------//


        // Load object level
        try
        {
            // The prefab path is "Level1" with the level appended, for example
            // "Premap1player/Level112" for level 12. If the load fails, level 1 is loaded instead,
            // but the PlayerPrefs "level" value is left unchanged.
            Instantiate(Resources.Load<GameObject>("Premap1player/Level1" + _numLevel.ToString()), Vector3.zero, Quaternion.identity);
        }
        catch
        {
            _numLevel = 1;
            Instantiate(Resources.Load<GameObject>("Premap1player/Level1" + _numLevel.ToString()), Vector3.zero, Quaternion.identity);
        }


        //load level player đang chơi
        GameObject.Find("TextLevel").GetComponentInChildren<Text>().text = "Level " + _numLevel;




        //Thoi gian tuong ung voi moi level
        _targetScore = 0;
        // Both values are static, so they keep their values across scene loads and must be reset
        // on every entry.
        _timeForEachLevel = 60;
        //Load về tổng điểm của player 
        _scoreMain1Player = PlayerPrefs.GetFloat("coin");

      
        //Show coin
        GameObject.Find("Score").GetComponent<Text>().text = _scoreMain1Player.ToString();

        //Load file .xml
        Function_LoadPrice();

        // This must run after the level prefab is instantiated and the prices are loaded, because
        // it counts map objects by name and multiplies by those prices.
        Function_CalTarget();


        //Load button efect đã đkí thành công trước đó
        Function_LoadingButtonSkill();




        //-----Change background----
        GameObject.Find("land").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("2_Background/Land_" + UnityEngine.Random.Range(1,7));

    }


    // Use this for initialization
    void Start()
    {
        //Đổi mẫu nền
        GameObject.Find("BackgroundPic").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("2_Background/back_" + UnityEngine.Random.Range(1,6));



        // The counter is static, so it survives reloads. An interstitial is shown on every third
        // entry, when the counter steps 2, 3 and then reaches 4, after which it resets to 1.
        _numQuangCao++;
        if (_numQuangCao == 4)
        {
            GoogleAdmobMainCode.Quangcao_Intersititial();
            _numQuangCao = 1;
        }

    }

    //Function show button skill
    private void Function_LoadingButtonSkill()
    {
        // Only the first five names are checked even though the array holds 7. Each of those names
        // must have a matching "ButtonSkill1_" object that is active when this runs, because
        // GameObject.Find cannot find inactive objects.
        for (int a = 0; a < 5; a++)
        {
            // A skill is "use" only after it is bought; every exit path from a round resets these
            // keys to "no", so a purchase lasts one round.
            if (PlayerPrefs.GetString(_nameSkill[a]) == "use")
            {

                GameObject.Find("ButtonSkill1_" + _nameSkill[a]).SetActive(true);

                if (_nameSkill[a] == "luckyflowers")
                {
                    GameObject.Find("Code").GetComponent<SkillMainCode>().Skill_LuckyFlowers();
                }

                if (_nameSkill[a] == "goldwashg")
                {
                    GameObject.Find("Code").GetComponent<SkillMainCode>().Skill_GoldWashg();
                }

                if (_nameSkill[a] == "diamondwashg")
                {
                    GameObject.Find("Code").GetComponent<SkillMainCode>().Skill_DiamonWashg();
                }

                if (_nameSkill[a] == "zippersgod")
                {
                    GameObject.Find("Code").GetComponent<SkillMainCode>().Skill_ZipperGod();
                }

                if (_nameSkill[a] == "bookcollection")
                {
                    GameObject.Find("Code").GetComponent<SkillMainCode>().Skill_BookCollection();
                }

            }
            else
            {
                GameObject.Find("ButtonSkill1_" + _nameSkill[a]).SetActive(false);
            }
        }
    }



    // Update is called once per frame
    void Update()
    {

        //Show time
        Function_ShowTime();

    }

    //Function show đồng hồ
    public void Function_ShowTime()
    {
        
        // Time only runs after the target screen closes and the 0.5 s delay in
        // Funtion_CloseScreenTarget has passed.
        if (_allowStartGame == true)
        {
            _timeForEachLevel -= Time.deltaTime;
            if (_timeForEachLevel <= 0)
            {
                _allowStartGame = false;
            }

            if (_timeForEachLevel <= 10)
            {
                if (_playSoundClock == true)
                {
                    GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundClock);
                    _playSoundClock = false;
                }

                GameObject.Find("TextTimer").GetComponent<Text>().color = Color.red;

                // Alternates the label scale once per whole second in the last ten seconds, giving
                // a pulse.
                if ((int)_timeForEachLevel % 2 == 0)
                    GameObject.Find("TextTimer").transform.localScale = new Vector3(1, 1, 1);
                else
                    GameObject.Find("TextTimer").transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);


            }
            else
            {
                // Change matarial color PlayingTiem
                GameObject.Find("TextTimer").GetComponent<Text>().color = Color.white;
                // Re-arms the warning sound if the clock is ever pushed back above 10 seconds, for
                // example by a clock power-up.
                _playSoundClock = true;
            }


        }

        // This block runs every frame even when the timer is stopped. Once the time drops below 1
        // it re-shows the result screen on every frame; the _allowPlaySoundWin flag keeps the
        // sound from repeating.
        if ((int)_timeForEachLevel >= 10)
        {
            GameObject.Find("TextTimer").GetComponent<Text>().text = "00:" + ((int)_timeForEachLevel).ToString();
        }
        else
        {
            if ((int)_timeForEachLevel < 10 && (int)_timeForEachLevel >= 1)
            {
                GameObject.Find("TextTimer").GetComponent<Text>().text = "00:0" + ((int)_timeForEachLevel).ToString();
            }
            else
            {
                //Dung tay cau
                GameObject.Find("holder_0").GetComponent<Hooker>()._speedMove = 0;

				//Thiet lap thoi gian doi voi moi level
				_timeForEachLevel = 0;
                GameObject.Find("TextTimer").GetComponent<Text>().text = "00:0" + ((int)_timeForEachLevel).ToString();



                //---------------------------THÔNG BÁO KẾT QUẢ-----------------------//
				if (_scoreMain1Player >= float.Parse(GameObject.Find("ScoreTarget").GetComponent<Text>().text))
				{
					//hien thi man hinh chien thang
					Function_ShowScreen(ScreenWin);
				}
				else
				{
					//hien thi man hinh thua
					Function_ShowScreen(ScreenLose);
				}

                //---------------------------THÔNG BÁO KẾT QUẢ-----------------------//
            }

        }

    }

    // Input for 1 player
    public void Function_Input()
    {
        _hooker.GetComponent<Hooker>()._allowMoveHolder = true;
    }



    //========================================================KHAI BÁO CÁC FUNTION --KIỂU VOID--=========================//


    #region Load price xml file

    private void Function_LoadPrice()
    {
        XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
        xmlDoc.LoadXml(_xmlPrice.text); // load the file.
        XmlElement root = xmlDoc.DocumentElement;


        // Prices are matched by element name, so any element not listed here is ignored and any
        // missing price stays 0.
        for(int a = 0; a < root.ChildNodes.Count; a++)
        {
            XmlNode itemfile = root.ChildNodes[ a ];
            switch( itemfile.Name )
			{  

			case "Pre_animal":
				_priAnimal = float.Parse(itemfile.InnerText);
                Debug.Log(_priAnimal);
				break;
			case "Pre_animal_diamon":
				_priAnimalDiamond = float.Parse(itemfile.InnerText);
				break;
			case "Pre_Gold_1":
				_priGold1 = float.Parse(itemfile.InnerText);
				break;
			case "Pre_Gold_2":
				_priGold2 = float.Parse(itemfile.InnerText);
				break;
			case "Pre_Gold_3":
				_priGold3 = float.Parse(itemfile.InnerText);
				break;
			case "Pre_Gold_4":
				_priGold4 = float.Parse(itemfile.InnerText);
				break;
			case "Pre_Rock":
				_priRock = float.Parse(itemfile.InnerText);
				break;

			case "Pre_Rock_1":
				_priRock1 = float.Parse(itemfile.InnerText);
				break;
			case "Pre_Bone":
				_priBone = float.Parse(itemfile.InnerText);
				break;
			case "Pre_Box":
				_priBox = float.Parse(itemfile.InnerText);
				break;
			case "Pre_Diamon":
				_priDiamond = float.Parse(itemfile.InnerText);
				break;
			case "Pre_Skull":
				_priSkull = float.Parse(itemfile.InnerText);
				break;
			}
        }


    }


    #endregion
    #region Function calcu giá target

    //Function cộng công thức target vào 1 số to hơn 
    private void Function_CalTarget()
    {
        //get scoreroot from before
        _scoreRoot = PlayerPrefs.GetInt("ScoreRoot");

        //----------CAL MONEY TARGET------------//
        //Tính toán số điểm player cần đạt được trong map

        if (_scoreRoot == 0)
        {
            // A zero root means nothing has been saved yet, which is the first run or a cleared
            // PlayerPrefs, so the base is 600.
            _scoreRoot = 600;
        }




        //Dem so luong con item trong map neu map chua cash
        Function_FindTargetForEachItem("Pre_animal");
        Function_FindTargetForEachItem("Pre_animal_diamon");
        Function_FindTargetForEachItem("Pre_Gold_1");
        Function_FindTargetForEachItem("Pre_Gold_2");
        Function_FindTargetForEachItem("Pre_Gold_3");
        Function_FindTargetForEachItem("Pre_Gold_4");
        Function_FindTargetForEachItem("Pre_Rock");
        Function_FindTargetForEachItem("Pre_Rock_1");
        Function_FindTargetForEachItem("Pre_Bone");
        Function_FindTargetForEachItem("Pre_Box");

        //diamond
        Function_FindTargetForEachItem("Pre_Diamon");
        Function_FindTargetForEachItem("Pre_Skull");

        // The target is 88% of the value of every priced item on the map, truncated to a whole
        // number. For example, items worth 1000 in total give 880, and with a carried root of 600
        // the goal shown is 1480.
        _targetScore = _targetScore * 88f/100;
        _targetScore = (int)_targetScore;
        // The goal accumulates over levels because the saved root is added to. Only
        // Function_NextLevel saves _scoreRoot, so after a loss the same goal is rebuilt from the
        // previous root.
        _scoreRoot = _scoreRoot + (int)_targetScore;

        Debug.Log(_scoreRoot + "/" + _targetScore);

        //Show target
        //Hiển thị target khi chưa đóng pause
        GameObject.Find("TextTarget").GetComponent<Text>().text = _scoreRoot.ToString();
        GameObject.Find("ScoreTarget").GetComponent<Text>().text = _scoreRoot.ToString();

        // _targetScore is static and is summed with +=, so it must be cleared here or the next
        // scene's Awake would start from this level's total.
        _targetScore = 0;

    }


    //Function tìm mục tiêu mặc định theo từng vật phẩm trong map
    private void Function_FindTargetForEachItem(string name)
    {
        // Each pass counts one object and then renames it, so the next GameObject.Find returns a
        // different object with the same name. A map counts at most 81 objects of one name; any
        // more are ignored.
        for (int a = 0; a <= 80; a++)
        {
            GameObject obj = GameObject.Find(name);

            if (obj == null)
                break;

			//calcultor ScoreTarget
			switch (name)
			{

			case "Pre_animal":
				_targetScore += _priAnimal;
				break;
			case "Pre_animal_diamon":
                _targetScore += _priAnimalDiamond;
				break;
			case "Pre_Gold_1":
                _targetScore += _priGold1;
				break;
			case "Pre_Gold_2":
                _targetScore += _priGold2;
				break;
			case "Pre_Gold_3":
                _targetScore += _priGold3;
				break;
			case "Pre_Gold_4":
                _targetScore += _priGold4;
				break;
			case "Pre_Rock":
                _targetScore += _priRock;
				break;

			case "Pre_Rock_1":
                _targetScore += _priRock1;
				break;
			case "Pre_Bone":
                _targetScore += _priBone;
				break;
			case "Pre_Box":
                _targetScore += _priBox;
				break;
			case "Pre_Diamon":
                _targetScore += _priDiamond;
				break;
			case "Pre_Skull":
                _targetScore += _priSkull;
				break;
			}

            // Renaming is what stops the loop, because Find would otherwise keep returning the
            // same object. Any later code that looks these items up by their prefab name will no
            // longer find them.
            obj.name = name + 1;
        }
    }
    #endregion


    //Function close screen target
    public void Funtion_CloseScreenTarget()
    {
        //Audio
        GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundBeginScene);

        _ScreenTarget.SetActive(false);
        _ScreenFrame.SetActive(true);

        // The 0.5 s delay runs in scaled time, so it will not fire while Time.timeScale is 0.
        Invoke("Function_AllowStartGame", 0.5f);

    }


    //Function cho phép được chơi game
    private void Function_AllowStartGame()
    {
        _allowStartGame = true;
    }


    //Function hiển thị các loại màn hình
    public void Function_ShowScreen(GameObject ScreenGame)
    {
        // The switch matches the GameObject name, so renaming a screen in the scene silently skips
        // its audio and pause handling.
        ScreenGame.SetActive(true);

        switch (ScreenGame.name)
        {
            case "ScreenPause":
                //Load chuc nang pause game


                //Advance
                GoogleAdmobMainCode.Quangcao_Intersititial();

                //Pause mucsic
                GameObject.Find("Au_music(Clone)").GetComponent<AudioSource>().volume = 0;
                GameObject.Find("Au_sound(Clone)").GetComponent<AudioSource>().volume = 0;

                //Load trang thai on/off cua sound
                if (Menu_MainCode._controlSound == true)
                    GameObject.Find("ButtonSound").GetComponentInChildren<Text>().color = Color.white;
                else
                    GameObject.Find("ButtonSound").GetComponentInChildren<Text>().color = Color.gray;

                //Load trang thai on/off cua music
                if (Menu_MainCode._controlMusic == true)
                    GameObject.Find("ButtonMusic").GetComponentInChildren<Text>().color = Color.white;
                else
                    GameObject.Find("ButtonMusic").GetComponentInChildren<Text>().color = Color.gray;


                //--------------HẾT----------//

                //Time dừng
                Time.timeScale = 0;
                break;
            case "ScreenGameover":

                //Pause mucsic
                GameObject.Find("Au_music(Clone)").GetComponent<AudioSource>().volume = 0.1f;
                GameObject.Find("Au_sound(Clone)").GetComponent<AudioSource>().volume = 1;

                //Audio
                if (_allowPlaySoundWin == true)
                {
                    GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundLoser);
                    _allowPlaySoundWin = false;
                }

                //Time dừng
                Time.timeScale = 0;
                break;
            case "ScreenWin":
                //Pause mucsic
                GameObject.Find("Au_music(Clone)").GetComponent<AudioSource>().volume = 0.1f;
                GameObject.Find("Au_sound(Clone)").GetComponent<AudioSource>().volume = 1;

                //Audio
                if (_allowPlaySoundWin == true)
                {
                    GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundWinner);
                    _allowPlaySoundWin = false;
                }


                //Time dừng
                Time.timeScale = 0;

                break;
        }

    }


    //Screen click button chiến thắng - qua màn mới trong chế độ 1 player
    public void Function_NextLevel()
    {
        //Save scoreroot
        PlayerPrefs.SetInt("ScoreRoot", _scoreRoot);
        PlayerPrefs.Save();

        // The level is stored as a float, so comparisons such as == 51 rely on whole-number
        // increments.
        _numLevel += 1;

        PlayerPrefs.SetFloat("coin", _scoreMain1Player);
        PlayerPrefs.SetFloat("level", _numLevel);
        PlayerPrefs.Save();

        //Save trạng thái price cho button ở Scene Shop
        Shop_ButtonBuy._numBuy1 = 0;
        Shop_ButtonBuy._numBuy2 = 0;
        Shop_ButtonBuy._numBuy3 = 0;
        Shop_ButtonBuy._numBuy4 = 0;
        Shop_ButtonBuy._numBuy5 = 0;

        //trở lại button edit đang là "no" --không cho hiển thị
        PlayerPrefs.SetString("luckyflowers", "no" );
        PlayerPrefs.SetString("goldwashg", "no");
        PlayerPrefs.SetString("diamondwashg", "no");
        PlayerPrefs.SetString("zippersgod", "no");
        PlayerPrefs.SetString("bookcollection", "no");
        PlayerPrefs.Save();
        
        //Qua man update thong so tong quat
        Application.LoadLevel("Shop");

    }



    //Screen click button pause - cấp 1player
    public void Function_RePause(GameObject ScreenGame)
    {
        //Audio
        GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundButton);


        ScreenGame.SetActive(false);

        //Pause mucsic
        GameObject.Find("Au_music(Clone)").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Au_sound(Clone)").GetComponent<AudioSource>().volume = 1;
        Time.timeScale = 1;

    }

    //Screen click button gameover - cấp 1player
    public void Function_ResetGameOver()
    {
        //Audio
        GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundButton);


        //Chuẩn bị xóa edit và reset lại button đã mở mua
        //trở lại button edit đang là "no" --không cho hiển thị
        PlayerPrefs.SetString("luckyflowers", "no" );
        PlayerPrefs.SetString("goldwashg", "no");
        PlayerPrefs.SetString("diamondwashg", "no");
        PlayerPrefs.SetString("zippersgod", "no");
        PlayerPrefs.SetString("bookcollection", "no");
        PlayerPrefs.Save();


        //Qua man update thong so tong quat
        Application.LoadLevel("Shop");
    }

    //Screen click button menu gameover - 1player
    public void Function_MenuGameOver()
    {
        //Audio
        GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundButton);

        //Chuẩn bị xóa edit và reset lại button đã mở mua
        //trở lại button edit đang là "no" --không cho hiển thị
        PlayerPrefs.SetString("luckyflowers", "no");
        PlayerPrefs.SetString("goldwashg", "no");
        PlayerPrefs.SetString("diamondwashg", "no");
        PlayerPrefs.SetString("zippersgod", "no");
        PlayerPrefs.SetString("bookcollection", "no");
        PlayerPrefs.Save();


        Application.LoadLevel("Menu");
    }

    // ScreenClick Reset - load menu
    public void Function_Reset()
    {
        //Audio
        GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundButton);


        Application.LoadLevel("Shop");
    }

    //--------ESCAPE SCREEN - quay về màn hình trước đó
    public void Function_OpenScene( string nameScene )
    {
        //Audio
        GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundButton);


        Application.LoadLevel(nameScene);
    }
    //------------------------------------------------




    //Screen show button menugameover khi chơi xong level 50
    public void Function_ShowButtonNextLevel()
    {
        _buttonNextLevel.SetActive(true);
    }
}
