/*
 * Gameplay skill actions. Passive skills set static multipliers on Hooker and
 * Gameplay_1playerMainCode, and SopMainCode.Start resets them to 0. Consumable skills spend the
 * counts held in Shop_ButtonBuy and save them to "bom" or "clock". The settings buttons toggle
 * audio through Menu_MainCode and recolour their labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillMainCode : MonoBehaviour 
{
	public GameObject _boom;
	

	public void Skill_LuckyFlowers()
	{
		//Hooker ---> random
		Hooker._minRandom = 50;
		// Sets Hooker's random range to 50–500.
		Hooker._maxRandom = 500;
	}

	public void Skill_Firecrackers()
	{
		// Works only while a firecracker is owned. It spawns the bomb, lowers the count, updates
		// the button label, hides the button at 0, and saves the count so the shop shows the same
		// number.
		if(Shop_ButtonBuy._numBoom>0)
		{
			Instantiate(_boom, GameObject.Find("BoomStartMove").transform.position, Quaternion.identity);
			
			Shop_ButtonBuy._numBoom--;
			
			
			GameObject.Find("ButtonSkill1_firecrakers").GetComponentInChildren<Text>().text =Shop_ButtonBuy._numBoom.ToString();
			
			if(Shop_ButtonBuy._numBoom == 0)
			{
				GameObject.Find("ButtonSkill1_firecrakers").SetActive(false);
			}
			
			PlayerPrefs.SetFloat("bom",Shop_ButtonBuy._numBoom);
			PlayerPrefs.Save();
		}
	}
	
	public void Skill_Clocktime()
	{
		if(Shop_ButtonBuy._numClock>0)
		{
			GameObject.Find("BoardL").GetComponent<Animator>().enabled = true;
			GameObject.Find("Au_sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundComboTimer);
			
			// Adds 15 to the level timer.
			Gameplay_1playerMainCode._timeForEachLevel += 15;
			
			Shop_ButtonBuy._numClock --;
			
			
			GameObject.Find("ButtonSkill1_clocktime").GetComponentInChildren<Text>().text =Shop_ButtonBuy._numClock.ToString();
			
			if(Shop_ButtonBuy._numClock == 0)
			{
				GameObject.Find("ButtonSkill1_clocktime").SetActive(false);
			}
			
			PlayerPrefs.SetFloat("clock",Shop_ButtonBuy._numClock);
			PlayerPrefs.Save();
			
			
			// After 1.2 seconds Function_Mute stops the whole sound AudioSource. This cuts off the
			// timer clip and anything else playing on that source.
			Invoke("Function_Mute",1.2f);
		}
	}

	void Function_Mute()
	{
		GameObject.Find("Au_sound(Clone)").GetComponent<AudioSource>().Stop();

	}

	public void Skill_GoldWashg()
	{
		Gameplay_1playerMainCode._hesoGold = 80;
	}

	public void Skill_DiamonWashg()
	{
		Gameplay_1playerMainCode._hesoDiamond = 50;
	}
	
	public void Skill_ZipperGod()
	{
		Hooker._hesoSpeedMove = 40;
	}

	public void Skill_BookCollection()
	{
		Gameplay_1playerMainCode._hesoBone = 100;
	}

	public void Function_ThaBom()
	{
		Instantiate(_boom, GameObject.Find("BoomStartMove").transform.position, Quaternion.identity);

	}

	public void Function_NemBom()
	{
		GameObject.Find("Pre_Player_0").GetComponent<Animator>().SetBool("nem",true);
	}


	//Setting
	public void Function_OnOffMusic()
	{
		Menu_MainCode.Function_ControlMusic();

		// The state is read after toggling: a white label means on, gray means off.
		if(Menu_MainCode._controlMusic)
		{
			GameObject.Find("ButtonMusic").GetComponentInChildren<Text>().color = Color.white;
		}
		else
		{
			GameObject.Find("ButtonMusic").GetComponentInChildren<Text>().color = Color.gray;
		}
	}

	public void Function_OnOffSound()
	{
		Menu_MainCode.Function_ControlSound();
		
		if(Menu_MainCode._controlSound)
		{
			GameObject.Find("ButtonSound").GetComponentInChildren<Text>().color = Color.white;
		}
		else
		{
			GameObject.Find("ButtonSound").GetComponentInChildren<Text>().color = Color.gray;
		}
	}


}
