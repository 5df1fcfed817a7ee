/*
 * Gives each of two players a limited stock of bombs. Each throw spawns a bomb at that player's
 * object and tags it with the opposing holder number. BoomMain reads that number to pick its
 * target.
 */
using UnityEngine;

public class BomSkillTo2Player : MonoBehaviour {

    public GameObject Pre_Bom;

    public Transform _holder1;
    public Transform _holder2;

    /// <summary>
    /// Float counters. They are decremented before the check, so each player gets exactly three
    /// throws.
    /// </summary>
    private float _numBom1 = 3;
    private float _numBom2 = 3;

    void Start() {
    }

    /// <summary>
    /// Trace: 3→2 throws and shows "2"; 2→1 throws and shows "1"; 1→0 throws the last bomb and
    /// hides the button. Later calls go below zero and do nothing.
    /// </summary>
    public void Function_ThrowBom_1() {
        
        _numBom1 -= 1;
        if (_numBom1 > 0) {

            // The value is set on the prefab before Instantiate, so the clone carries this holder
            // number into its Start.
            Pre_Bom.GetComponent<BoomMain>()._numOfHolder = 1;
            Instantiate(Pre_Bom, GameObject.Find("Pre_Player_1").transform.position, Quaternion.identity);

            GameObject.Find("ButtonSkill1_1").GetComponentInChildren<UnityEngine.UI.Text>().text = _numBom1.ToString();
        }
        else if (_numBom1 == 0)
        {
            Pre_Bom.GetComponent<BoomMain>()._numOfHolder = 1;
            Instantiate(Pre_Bom, GameObject.Find("Pre_Player_1").transform.position, Quaternion.identity);

            GameObject.Find("ButtonSkill1_1").SetActive(false);
        }
    }

    public void Function_ThrowBom_2() {

        _numBom2 -= 1;
        if (_numBom2 > 0)
        {

            Pre_Bom.GetComponent<BoomMain>()._numOfHolder = 2;
            Instantiate(Pre_Bom, GameObject.Find("Pre_Player_2").transform.position, Quaternion.identity);

            GameObject.Find("ButtonSkill2_1").GetComponentInChildren<UnityEngine.UI.Text>().text = _numBom2.ToString();
        }
        else if (_numBom2 == 0)
        {
            Pre_Bom.GetComponent<BoomMain>()._numOfHolder = 2;
            Instantiate(Pre_Bom, GameObject.Find("Pre_Player_2").transform.position, Quaternion.identity);

            GameObject.Find("ButtonSkill2_1").SetActive(false);
        }
    }


  
}
