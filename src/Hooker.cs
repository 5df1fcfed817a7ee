/*
 * Drives a hook that swings between two Z rotations until _allowMoveHolder is set, then shoots
 * toward _dichPosition while drawing a rope from its anchor. A trigger hit ends the outward phase,
 * records the caught item's value, scales the pull speed by the item's percent and destroys the
 * item. Once the hook is back at its anchor, it resolves any random gift and adds the score to the
 * total chosen by _NUMBER_PLAYER. It then restores speeds and the timer and hides the item icons.
 * Static fields such as _hesoSpeedMove and the gift bounds are shared with other classes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hooker : MonoBehaviour {

	/// <summary>
	/// Working rotation speed; it is zeroed while the hook extends and restored from
	/// _setSpeedRoration when the hook gets back.
	/// </summary>
	private float _speedRotation;
	public float _setSpeedRoration;
	public float _minRotation;
	public float _maxRotation;
	private Quaternion _dich;
	public float _speedMove;
	public float _setSpeedMove;
	public Transform _dichPosition;
	/// <summary>
	/// Picks the Pre_Player_N animator and the score total: 1 and 2 feed the two-player scores, and
	/// 0 feeds the single-player score and the level target check.
	/// </summary>
	public float _NUMBER_PLAYER;
	private Vector3 _oldPosition;
	public float _score;
	/// <summary>
	/// Percent bonus applied once to the move speed in Start.
	/// </summary>
	public static float _hesoSpeedMove=0;
	public GameObject _Group;
	/// <summary>
	/// Parallel to IconPic: a caught object whose name is at index i lights icon i, so IconPic
	/// needs at least as many entries as this array.
	/// </summary>
	public string[] GroupNameItems= new string[13];
	public GameObject[] IconPic = new GameObject[13];
	public GameObject[] _randGift = new GameObject[14];
	/// <summary>
	/// Bounds for gift case 1; integer Random.Range excludes the maximum, so the defaults give 50
	/// to 99.
	/// </summary>
	public static float _minRandom=50;
	public static float _maxRandom=100;
	public Sprite _holker;
	public Sprite _holkerUp;

	public GameObject _buttonGold;
	public GameObject _buttonDiamon;
	public GameObject _buttonTime;
	public GameObject _buttonZip;
	public GameObject _buttonFire;

	/// <summary>
	/// Set to "yes" when a random pocket is caught, resolved and reset to "no" once the hook
	/// returns.
	/// </summary>
	private string _randomPocket="no";//trang thai random
	public bool _allowMoveHolder;
	/// <summary>
	/// Seconds the hook keeps extending before it retracts; _timeToReturn counts this down each
	/// moving frame.
	/// </summary>
	public float _setTimeToReturn;
	private float _timeToReturn;

	public GameObject Pre_Exploistion;

	public GameObject _textScoreEffect;

	public GameObject _shaGold1;
	public GameObject _shaGold2;
	public GameObject _shaGold3;
	public GameObject _shaGold4;
	public GameObject _shaDiamond;
	public GameObject _shaTnt;
	public GameObject _shaBone;
	public GameObject _shaBox;
	public GameObject _shakull;
	public GameObject _shaRock;
	public GameObject _shaRock1;
	// Use this for initialization
	void Start () {
		GetComponent<SpriteRenderer> ().sprite = _holker;
		// Example: _setSpeedMove 5 with _hesoSpeedMove 20 gives 5 + 5*20/100 = 6.
		_setSpeedMove = _setSpeedMove+_setSpeedMove*_hesoSpeedMove/100;
		_speedMove = _setSpeedMove;
		_speedRotation = _setSpeedRoration;
		// The first swing heads for the minimum angle.
		_dich = Quaternion.Euler (new Vector3(0,0,_minRotation));
		// The anchor: the rope's start point and the spot whose arrival ends a retraction.
		_oldPosition = transform.position;
		_timeToReturn = _setTimeToReturn;
		_score = 0;
	}



	// Update is called once per frame
	void Update () {

		// Swinging and moving never happen in the same frame.
		if (_allowMoveHolder == false) {
			Function_Rotation();

		} else {

			Function_Move();
		}
	}

	void Function_Rotation(){
		// The target flips once the hook reaches a limit; rotations are compared, not euler
		// angles, so a negative limit (read back as 0..360) still matches.
		if (Quaternion.Angle (transform.rotation, Quaternion.Euler (new Vector3 (0, 0, _minRotation))) == 0) {
			_dich = Quaternion.Euler (new Vector3 (0, 0, _maxRotation));
		} else {
			if(Quaternion.Angle(transform.rotation, Quaternion.Euler(new Vector3(0,0,_maxRotation))) == 0){
				
				_dich = Quaternion.Euler(new Vector3(0,0,_minRotation));
			}
		}
		// RotateTowards moves at most deltaTime*speed degrees and lands exactly on the target, so
		// the Angle == 0 checks above become true. Example: speed 60 at 0.02 s is 1.2 degrees per
		// frame.
		transform.rotation = Quaternion.RotateTowards (transform.rotation, _dich, Time.deltaTime * _speedRotation);
	}

	void Function_Move(){
		// The rope is redrawn every moving frame, from the anchor to the hook.
		GetComponent<LineRenderer> ().SetVertexCount(2);
		GetComponent<LineRenderer> ().SetPosition (0,_oldPosition);
		GetComponent<LineRenderer> ().SetPosition (1, transform.position);
		GetComponent<LineRenderer> ().SetWidth(0.05f,0.05f);
		//trên la qua trinh cam dai du
		GameObject.Find ("Pre_Player_" + _NUMBER_PLAYER.ToString ()).GetComponent<Animator> ().SetBool("keo",true);

		// A trigger hit sets this to 0, so retraction starts on the next frame.
		_timeToReturn -= Time.deltaTime;
		if (_timeToReturn > 0) {
			_speedRotation=0;
			//khi gap vat the
			transform.position = Vector3.MoveTowards (transform.position, _dichPosition.position, Time.deltaTime * _speedMove);

		} else {
			//khi khong gap vat the
			transform.position = Vector3.MoveTowards (transform.position, _oldPosition, Time.deltaTime * _speedMove);

		//function return
		if (transform.position == _oldPosition) {
			// Reached because MoveTowards snaps exactly onto the target once it is within one
			// step.
			GetComponent<SpriteRenderer> ().sprite=_holker;
			GameObject.Find ("Pre_Player_" + _NUMBER_PLAYER.ToString ()).GetComponent<Animator> ().SetBool("keo",false);
			// finish process cam dai du
			_speedMove = _setSpeedMove;
			_speedRotation = _setSpeedRoration;
			_allowMoveHolder = false;
			_timeToReturn = _setTimeToReturn;
			//function random

			if(_randomPocket=="yes"){
				
				// The integer overload excludes 7, so cases 1 to 6 are equally likely and the
				// default case is never hit.
				int _giftCase=Random.Range(1,7);
				switch(_giftCase){
				case 1:
					_score =Random.Range((int)_minRandom,(int)_maxRandom);
					break;
				case 2:
					// GameObject.Find only returns active objects, so a found button means this
					// skill is already active and the gift falls back to 100 points.
					if((GameObject.Find("ButtonSkill1_goldwashg"))==null){
						GameObject.Find ("Au_sound(Clone)").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundGift);
						GameObject.Find ("Pre_Player_" + _NUMBER_PLAYER.ToString ()).GetComponent<Animator> ().SetBool("win",true);
						// Later gold catches gain 40 percent through the bonus formula in
						// OnTriggerEnter2D.
						Gameplay_1playerMainCode._hesoGold=40;
						_buttonGold.SetActive(true);
					}
					else{
						_score =100;
					}
					break;
				case 3:
					if((GameObject.Find("ButtonSkill1_diamondwashg"))==null){
						GameObject.Find ("Au_sound(Clone)").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundGift);
						GameObject.Find ("Pre_Player_" + _NUMBER_PLAYER.ToString ()).GetComponent<Animator> ().SetBool("win",true);
						Gameplay_1playerMainCode._hesoDiamond=50;
						_buttonDiamon.SetActive(true);
					}
					else{
						_score =100;
					}
					break;
				case 4:
					if((GameObject.Find("ButtonSkill1_firecrakers"))==null){
						GameObject.Find ("Au_sound(Clone)").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundGift);
						GameObject.Find ("Pre_Player_" + _NUMBER_PLAYER.ToString ()).GetComponent<Animator> ().SetBool("win",true);
						Shop_ButtonBuy._numBoom++;
						_buttonFire.SetActive(true);
					}
					else{
						_score =100;
					}
					break;
				case 5:
					if((GameObject.Find("ButtonSkill1_zippersgod"))==null){
						GameObject.Find ("Au_sound(Clone)").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundGift);
						GameObject.Find ("Pre_Player_" + _NUMBER_PLAYER.ToString ()).GetComponent<Animator> ().SetBool("win",true);
						// Example: 6 becomes 8.4. _speedMove was already restored above, so the
						// boost takes effect on the next shot.
						_setSpeedMove=_setSpeedMove+_setSpeedMove*40/100;
						_buttonZip.SetActive(true);
					}
					else{
						_score =100;
					}
					break;
				case 6:
					if((GameObject.Find("ButtonSkill1_clocktime"))==null){
						GameObject.Find ("Au_sound(Clone)").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundGift);
						GameObject.Find ("Pre_Player_" + _NUMBER_PLAYER.ToString ()).GetComponent<Animator> ().SetBool("win",true);
						Shop_ButtonBuy._numClock++;
						_buttonTime.SetActive(true);
					}
					else{
						_score =100;
					}
					break;
				default:
					break;
				}

				_randomPocket="no";
			}
			//function random
			if (_NUMBER_PLAYER == 1) {
				// The try lets a hook without an assigned _Group carry on scoring.
				try{
					_Group.SetActive(true);
				}
				catch{
				
				
				
				}

				if(_score>0){
					GameObject.Find ("Au_sound(Clone)").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundCoin, 0.5f);
					_textScoreEffect.SetActive(true);
					_textScoreEffect.GetComponent<Text>().text="$  "+_score.ToString();
				}
				// At 300 or more, the laugh sound and the win animation play on top of the coin
				// effect.
				if(_score >=300){
					GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundLaught);
					GameObject.Find ("Pre_Player_1").GetComponent<Animator>().SetBool("win",true);
				}
				Gameplay_MainCode._scorePlayer1 += _score;
				// Cleared so the same catch is never added twice.
				_score = 0;
				GameObject.Find("Score_1").GetComponent<Text>().text = Gameplay_MainCode._scorePlayer1.ToString();
			} else {
				if (_NUMBER_PLAYER == 2) {
					
					try{
						_Group.SetActive(true);
					}
					catch{
						
						
						
					}

					if(_score>0){
						GameObject.Find ("Au_sound(Clone)").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundCoin, 0.5f);
						_textScoreEffect.SetActive(true);
						_textScoreEffect.GetComponent<Text>().text="$  "+_score.ToString();
					}
					if(_score >=300){
						GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundLaught);
						GameObject.Find ("Pre_Player_2").GetComponent<Animator> ().SetBool("win",true);
					}
					Gameplay_MainCode._scorePlayer2 += _score;
					_score = 0;
					GameObject.Find("Score_2").GetComponent<Text>().text = Gameplay_MainCode._scorePlayer2.ToString();
				} else {
					if(_NUMBER_PLAYER==0){
						try{
							_Group.SetActive(true);
						}
						catch{
							
							
							
						}

						if(_score>0){
							GameObject.Find ("Au_sound(Clone)").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundCoin, 0.5f);
							_textScoreEffect.SetActive(true);
							_textScoreEffect.GetComponent<Text>().text="$ "+_score.ToString();						}
						if(_score >=300){
							GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundLaught);
							GameObject.Find ("Pre_Player_0").GetComponent<Animator> ().SetBool("win",true);
						}
						Gameplay_1playerMainCode._scoreMain1Player+=_score;
						_score =0;
						GameObject.Find("Score").GetComponent<Text>().text=Gameplay_1playerMainCode._scoreMain1Player.ToString();
						// ScoreTarget's text is parsed as the goal. Example: with a target of 650,
						// a total of 700 shows the next-level button.
						if(Gameplay_1playerMainCode._scoreMain1Player >= float.Parse (GameObject.Find("ScoreTarget").GetComponent<Text>().text)){
							GameObject.Find("Code").GetComponent<Gameplay_1playerMainCode>().Function_ShowButtonNextLevel();



						}
					}
				}
			}
			//active item

			for(int i=0;i<GroupNameItems.Length;i++){
				// Clears whichever icon the last catch lit.
				IconPic[i].SetActive(false);
			}
		}
		}

	}

	float _alpha=0;
	void OnTriggerEnter2D(Collider2D other){
		// Hitting LeTrai forces retraction without catching anything.
		if (other.gameObject.name == "LeTrai") {
			_timeToReturn = 0;
		} else {
			//them hieu ung gai TNT

			if(other.gameObject.name=="Pre_Tnt" || other.gameObject.name=="Pre_Tnt1"){
				Instantiate(_shaTnt,other.transform.position,Quaternion.identity);
				Instantiate(Pre_Exploistion,other.transform.position,Quaternion.identity);
			}
			else if (_timeToReturn > 0) {

				GetComponent<SpriteRenderer> ().sprite=_holkerUp;
				_timeToReturn = 0;
				// Only the first matching name lights its icon.
				for (int i=0;i<GroupNameItems.Length;i++){
					if(other.gameObject.name==GroupNameItems[i]){
						IconPic[i].SetActive(true);
						break;
					}
				}

				try{

					// No value is set here; the random pocket's reward is decided when the hook
					// returns.
					if(other.gameObject.name==("Pre_Random") || other.gameObject.name==("Pre_Random(Clone)")){
						_randomPocket="yes";
					}else{
						// An object without PreGold_MainCode throws here, and the catch below
						// skips all scoring and effects for it.
						_score = other.GetComponent<PreGold_MainCode>()._giaTri;
						if(other.gameObject.name=="Pre_Gold_1"|| other.gameObject.name=="Pre_Gold_2"|| other.gameObject.name=="Pre_Gold_3" || other.gameObject.name=="Pre_Gold_4"|| other.gameObject.name=="Pre_Gold_11"|| other.gameObject.name=="Pre_Gold_21"|| other.gameObject.name=="Pre_Gold_31" || other.gameObject.name=="Pre_Gold_41"){
							if(other.gameObject.name=="Pre_Gold_1"|| other.gameObject.name == "Pre_Gold_11"){
								Instantiate(_shaGold1,other.transform.position,Quaternion.identity);
							}else{
								if(other.gameObject.name=="Pre_Gold_2"|| other.gameObject.name == "Pre_Gold_21"){
									Instantiate(_shaGold2,other.transform.position,Quaternion.identity);
								}else{
									if(other.gameObject.name=="Pre_Gold_3" || other.gameObject.name == "Pre_Gold_31"){
										Instantiate(_shaGold3,other.transform.position,Quaternion.identity);
									}else{
										if(other.gameObject.name=="Pre_Gold_4" || other.gameObject.name == "Pre_Gold_41"){
											Instantiate(_shaGold4,other.transform.position,Quaternion.identity);
										}
									}
								}
							}
							// The base is truncated to int before the percent: 250 with _hesoGold
							// 40 gives 250 + 10000/100 = 350, and 55 gives 55 + 2200/100 = 77.
							_score = _score+(int)_score*Gameplay_1playerMainCode._hesoGold/100;
							// 300 or more plays the high-score sound, 50 to 299 the normal one,
							// and below 50 none.
							if(_score>=300){
								GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundHightScore);
							}
							else{
								if(_score>=50 & _score<300){
									GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundNomarScore);
								}
							}

						}else{
							if(other.gameObject.name=="Pre_Diamon" || other.gameObject.name=="Pre_Diamon1"){
								Instantiate(_shaDiamond,other.transform.position,Quaternion.identity);
								// Diamonds use the same formula with _hesoDiamond.
								_score = _score+(int)_score*Gameplay_1playerMainCode._hesoDiamond/100;
								GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundHightScore);
							}else{
								if (other.gameObject.name=="Pre_Skull"|| other.gameObject.name=="Pre_Skull1"|| other.gameObject.name=="Pre_Box"|| other.gameObject.name=="Pre_Box1"||other.gameObject.name=="Pre_Bone" || other.gameObject.name=="Pre_Bone1"||other.gameObject.name=="Pre_Rock_1"|| other.gameObject.name=="Pre_Rock_11"||other.gameObject.name=="Pre_Rock"|| other.gameObject.name=="Pre_Rock1"){
									if(other.gameObject.name=="Pre_Skull"|| other.gameObject.name=="Pre_Skull1"){
										Instantiate(_shakull,other.transform.position,Quaternion.identity);
									}
									else{
										if(other.gameObject.name=="Pre_Box"|| other.gameObject.name=="Pre_Box1"){
											Instantiate(_shaBox,other.transform.position,Quaternion.identity);
										}else{
											if(other.gameObject.name=="Pre_Bone" || other.gameObject.name=="Pre_Bone1"){
												Instantiate(_shaBone,other.transform.position,Quaternion.identity);
											}else{
												if(other.gameObject.name=="Pre_Rock_1"||other.gameObject.name=="Pre_Rock_11"){
													Instantiate(_shaRock1,other.transform.position,Quaternion.identity);
												}else{
													if(other.gameObject.name=="Pre_Rock"|| other.gameObject.name=="Pre_Rock1"){
														Instantiate(_shaRock,other.transform.position,Quaternion.identity);
													}
												}
											}
										}
									}
									// Junk items also add the _hesoDiamond bonus, on top of the
									// low-score sound.
									_score = _score+(int)_score*Gameplay_1playerMainCode._hesoDiamond/100;
									GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundLowScore);
								}


							}


						}



					}
				}
				catch{
				}
				try{
					// Pull speed becomes a percentage of the current speed: 6 with _persentSpeed
					// 50 gives 3. Objects without the component leave the speed unchanged.
					_speedMove = _speedMove*other.GetComponent<PreGold_MainCode>()._persentSpeed/100;
				}
				catch{
				}

				// Explosion clones and the two hook objects are never destroyed by a catch.
				if(other.gameObject.name !="Pre_EXPLOISION(Clone)" && other.gameObject.name != "holder_1"  && other.gameObject.name != "holder_2"){
					Destroy(other.gameObject);
}
			}

		}
	}


	}
