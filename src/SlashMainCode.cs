/*
 * Start replaces any existing music and sound objects with a fresh sound object.
 * Function_OpenScene spawns the music object first and then loads the named level.
 */
using UnityEngine;

public class SlashMainCode : MonoBehaviour {
	public GameObject au_Music;
	public GameObject au_Sound;

	void Start()
	{
		try
		{
			Destroy(GameObject.Find("Au_music(Clone)"));
			Destroy(GameObject.Find("Au_sound(Clone)"));
			
			Instantiate(au_Sound,Vector3.zero,Quaternion.identity);
			
		}catch{}
	}


	public void Function_OpenScene(string name)
	{
			Instantiate(au_Music,Vector3.zero,Quaternion.identity);
			Application.LoadLevel(name);
	}

}
