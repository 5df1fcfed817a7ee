/*
 * Flies a spinning bomb to the holder named by _numOfHolder, then resolves the hit. It spawns an
 * explosion, zeroes that holder's Hooker score, hides its group, resets its sprite, doubles its
 * speed and destroys itself.
 */
using UnityEngine;

public class BoomMain : MonoBehaviour {

    private Transform _dich;
    public float _numOfHolder;


    public GameObject EX_Ploistion;

	void Start () {
        // With _numOfHolder 2, the float prints as "2", so the lookup is "holder_2".
        _dich = GameObject.Find("holder_"+_numOfHolder.ToString()).transform;
    }

	void Update () {
        transform.position = Vector3.MoveTowards(transform.position, _dich.position, 30*Time.deltaTime);
        transform.eulerAngles = transform.eulerAngles + new Vector3(0, 0, 10);
        // MoveTowards lands exactly on the target once the remaining distance fits in one step, so
        // this equality does fire.
        if (transform.position == _dich.position) {

            Instantiate(EX_Ploistion, transform.position, Quaternion.identity);
            GameObject.Find("holder_"+_numOfHolder.ToString()).GetComponent<Hooker>()._score = 0;
            // If "Group_N" is not found, the exception skips the sprite and speed changes. The
            // bomb is still destroyed.
            try {
                GameObject.Find("Group_" + _numOfHolder.ToString()).SetActive(false);
                GameObject.Find("holder_" + _numOfHolder.ToString()).GetComponent<SpriteRenderer>().sprite = GameObject.Find("holder_" + _numOfHolder.ToString()).GetComponent<Hooker>()._holker;
                GameObject.Find("holder_" + _numOfHolder.ToString()).GetComponent<Hooker>()._speedMove = GameObject.Find("holder_" + _numOfHolder.ToString()).GetComponent<Hooker>()._setSpeedMove*2;
            }
            catch {

            }
            Destroy(gameObject);

        }
    }

}
