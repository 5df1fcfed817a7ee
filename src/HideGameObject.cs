/*
 * Lets any caller deactivate this component's GameObject through one public method.
 */
using UnityEngine;

public class HideGameObject : MonoBehaviour {

	public void Function_Hide(){
		gameObject.SetActive (false);
	}
}
