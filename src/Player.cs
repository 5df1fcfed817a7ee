/*
 * Clears the Animator's "win" flag and plays the pull sound through the shared sound object.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public void Function_SetAnimationToIdel(){
		GetComponent<Animator>().SetBool("win",false);
	}
	//sound code
	public void Audio_SoundPull(){
		GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ().Audio_PlaySound (
			GameObject.Find ("Au_sound(Clone)").GetComponent<Audio_SoundCode> ()._soundPull);
	}
}
