/*
 * A two-page tutorial. Each Next press plays the button sound and raises a counter that starts at
 * 1. At 2 it swaps the background and relabels the button "Menu"; at 3 it loads MENU.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tut_mainCode : MonoBehaviour 
{
private int _numBack = 1;
public Sprite _background1;
public Sprite _background2;

	void Start()
	{
		// The font size scales with the screen, e.g. height 1080 gives 54.
		GameObject.Find("ButtonNext").GetComponentInChildren<Text>().fontSize = Screen.height/20;
	}


	public void Function_ButtonNext()
	{
		GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>().Audio_PlaySound(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundButton);
	
		
		_numBack = _numBack+1;
		if(_numBack ==2)
		{
			GameObject.Find("Background").GetComponent<Image>().sprite = _background2;
			GameObject.Find("ButtonNext").GetComponentInChildren<Text>().text = "Menu";
		}
		else if(_numBack == 3)
		{
			Application.LoadLevel("MENU");
			
			
		}
		
	}
	
	public void Function_Destroy()
	{
		Destroy(gameObject);
	}

}
