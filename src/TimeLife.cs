/*
 * Event handlers for the two-player mode. They start play, read player names with defaults, and
 * advance rounds until a final screen compares the _tySo scores. Before reloading, they reset
 * _starBoard cells to "lose". Pause handling uses Time.timeScale alongside the music and sound
 * toggles.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeLife : MonoBehaviour
{

public GameObject _ScreenKQ;
public GameObject _ScreenFinal;

	public void Function_SoundBegin()
	{
		GameObject.Find("Au_sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundBeginScene);
	}

	public void Function_Destroy()
	{
		Destroy(gameObject);
	}




	public void Function_ShowSceen(GameObject Go)
	{
		Go.SetActive(true);
	}

	public void Function_StartGame()
	{
		// Sets the start flag on the Gameplay_MainCode attached to the "Code" object.
		GameObject.Find("Code").GetComponent<Gameplay_MainCode>()._starGame = true;
	}


	
	public void Function_ShowNamePlayer()
	{
		Gameplay_MainCode._namePlayer1 = GameObject.Find("NameYou").GetComponent<InputField>().text;
		Gameplay_MainCode._namePlayer2 = GameObject.Find("NameYourFriend").GetComponent<InputField>().text;
		
		// The name is first copied from its field and then replaced with a default if the field is
		// empty.
		if(GameObject.Find("NameYou").GetComponent<InputField>().text== string.Empty)
		{
			Gameplay_MainCode._namePlayer1 = "Player 01";
		}
		if(GameObject.Find("NameYourFriend").GetComponent<InputField>().text== string.Empty)
		{
			Gameplay_MainCode._namePlayer2 = "Player 02";
		}

		
		GameObject.Find("TextNamePlayer1").GetComponent<Text>().text = Gameplay_MainCode._namePlayer1;
		GameObject.Find("TextNamePlayer2").GetComponent<Text>().text = Gameplay_MainCode._namePlayer2;
		
	}
	

	public void Function_NextRound()
	{

		// Incremented before the check, so finishing round 5 makes it 6 and shows the final
		// screen. Any other value reloads the gameplay scene for the next round.
		Gameplay_Load._numberOfRound++;
		
		if(Gameplay_Load._numberOfRound == 6)
		{
			GameObject.Find("Au_sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("Au_sound(Clone)").GetComponent<Audio_SoundCode>()._soundWinFinal);
			_ScreenKQ.SetActive(false);
			_ScreenFinal.SetActive(true);

			GameObject.Find("FTiso2").GetComponent<Text>().text = Gameplay_MainCode._tySo2.ToString();
			GameObject.Find("FTiso1").GetComponent<Text>().text = Gameplay_MainCode._tySo1.ToString();
			
			GameObject.Find("FinalNamePlayer1").GetComponent<Text>().text = Gameplay_MainCode._namePlayer1;
			GameObject.Find("FinalNamePlayer2").GetComponent<Text>().text = Gameplay_MainCode._namePlayer2;
			
			// The higher score wins, and equal scores produce the two-winner message.
			if(Gameplay_MainCode._tySo2 > Gameplay_MainCode._tySo1)
			{
				GameObject.Find("Congration").GetComponent<Text>().text = "Congratulations!  "+Gameplay_MainCode._namePlayer2+", you are winner!";
			}
			
			else if (Gameplay_MainCode._tySo2 < Gameplay_MainCode._tySo1)
			{
				GameObject.Find("Congration").GetComponent<Text>().text ="Congratulations!  "+ Gameplay_MainCode._namePlayer1+", you are winner!";
			}
			
			else
			{
				GameObject.Find("Congration").GetComponent<Text>().text = "Wow, we have 2 winners!";
			}
			
		}
		else
		{
			Application.LoadLevel("Gameplay_2Player");

		}

	}
	
	public void Function_Replay()
	{
		for(int i =0; i <=1;i++)
		{
			// Rows 0–1 are the players and columns run from the current round minus 1 up to 4. For
			// example, round 3 resets columns 2–4 and keeps 0–1.
			for(int j = Gameplay_Load._numberOfRound-1; j<=4;j++)
			{
				Gameplay_MainCode._starBoard[i,j]="lose";
			}	
		}

		Application.LoadLevel("Gameplay_2Player");
	}
	
	
	public void Function_ReplayAll()
	{
		for(int i =0; i <=1;i++)
		{
			for(int j = 0; j<=4;j++)
			{
				Gameplay_MainCode._starBoard[i,j]="lose";
			}	
		}
		// Resets all 10 cells and starts again from round 1.
		Gameplay_Load._numberOfRound = 1;

		Application.LoadLevel("Gameplay_2Player");
			
	}


	public void Function_OpenScene(string name)
	{
		for(int i =0; i <=1;i++)
		{
			for(int j = 0; j<=4;j++)
			{
				Gameplay_MainCode._starBoard[i,j]="lose";
			}	
		}
		Gameplay_Load._numberOfRound = 1;

			Application.LoadLevel(name);
	}


	//PAUSE
	public void Function_Repause(GameObject screenPause)
	{
		// Restores normal time after Function_Pause froze it.
		Time.timeScale=1;
		screenPause.SetActive(false);
	}
	
	public void Function_Pause(GameObject screenPause)
	{
		screenPause.SetActive(true);

		if(Menu_MainCode._controlSound)
		{
			GameObject.Find("ButtonSound").GetComponentInChildren<Text>().color = Color.white;
		}
		else
		{
			GameObject.Find("ButtonSound").GetComponentInChildren<Text>().color = Color.gray;
		}
		
		if(Menu_MainCode._controlMusic)
		{
			GameObject.Find("ButtonMusic").GetComponentInChildren<Text>().color = Color.white;
		}
		else
		{
			GameObject.Find("ButtonMusic").GetComponentInChildren<Text>().color = Color.gray;
		}


		
		// Freezes scaled time last, after the label colours have been set to the current audio
		// state.
		Time.timeScale=0;
		
	}

	public void Function_OnOffMusic()
	{
		Menu_MainCode.Function_ControlMusic();
		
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
