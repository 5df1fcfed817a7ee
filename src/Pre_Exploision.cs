/*
 * Plays the boom sound when spawned and destroys objects that enter its trigger.
 */
using UnityEngine;

public class Pre_Exploision : MonoBehaviour {

	void Start () {
		GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (
			GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundBoom);
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// These four names are left untouched; any other object entering the trigger is destroyed.
		if (other.gameObject.name == "LeTrai"||other.gameObject.name=="holder_1"||other.gameObject.name=="holder_2"||
		    other.gameObject.name=="holder_0") {
		} else {
			Destroy (other.gameObject);
		}
	}
}
