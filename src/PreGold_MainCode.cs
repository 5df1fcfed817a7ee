/*
 * Raises each item's _giaTri at Start by a percentage bonus chosen by the object's name.
 */
using UnityEngine;

public class PreGold_MainCode : MonoBehaviour {

	public bool VatCan;
	public float _giaTri;
	public float _persentSpeed;
	public float _hesoScore;
	void Start()
	{
		if (name == "Pre_Gold_1" || name == "Pre_Gold_2" || name == "Pre_Gold_3" || name == "Pre_Gold_4") {
			_hesoScore = Gameplay_1playerMainCode._hesoGold;
		} else if (name == "Pre_Diamon") {
			_hesoScore = Gameplay_1playerMainCode._hesoDiamond;
		} else if (name == "Pre_Bone"||name =="Pre_Skull") {
			_hesoScore = Gameplay_1playerMainCode._hesoBone;
		}
		// Example: _giaTri 100 with _hesoScore 20 becomes 100 + 100 * 20 / 100 = 120. Names not
		// listed keep the serialized _hesoScore.
		_giaTri = _giaTri + _giaTri * _hesoScore / 100;
	}
}
