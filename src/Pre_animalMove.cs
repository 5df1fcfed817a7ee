/*
 * Moves an object sideways at a random speed, faces it in its direction and reverses when it
 * touches LeTrai.
 */
using UnityEngine;

public class Pre_animalMove : MonoBehaviour {

	public float _speed;
	bool _RightReturn=true;
	void Start () {
		// Example: _speed 5 becomes a random value between 1 and 9, that is, plus or minus 80
		// percent.
		_speed = Random.Range (_speed - (_speed * 0.8f), _speed + (_speed * 0.8f));
		// The integer Range excludes its upper bound, so swing is 1 or 2, an even chance for each
		// direction.
		int swing = Random.Range (1, 3);
		if (swing==1) {
			_RightReturn = true;
		} else {
			_RightReturn = false;
		}
	}
	void Update(){
		Function_Move ();
	}
	void Function_Move()
	{
		if (_RightReturn) {
			transform.position += Vector3.right * Time.deltaTime * _speed;
			transform.eulerAngles = new Vector3 (0, 0, 0);
		} else {
			transform.position += Vector3.left * Time.deltaTime * _speed;
			// Rotating 180 degrees on Y mirrors the object to face left.
			transform.eulerAngles = new Vector3(0,180,0);
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.name == "LeTrai") {
			_RightReturn=!_RightReturn;
		}
	}
}
