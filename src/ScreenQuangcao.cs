/*
 * Counts _time down each frame and loads the Menu scene once it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenQuangcao : MonoBehaviour {
	public float _time;
	void Update () {
		_time -= Time.deltaTime;
		if (_time <= 0) {
			Application.LoadLevel ("Menu");
		}
	}
	public void Function_openLink(string _link)
	{
		Application.OpenURL (_link);
	}
}
