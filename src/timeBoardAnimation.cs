/*
 * Switches off the Animator on this component's own GameObject.
 */
using UnityEngine;

public class timeBoardAnimation : MonoBehaviour 
{
	public void Function_NoAnimation()
	{
		GetComponent<Animator>().enabled = false;
	}

}
