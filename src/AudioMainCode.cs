/*
 * Keeps one music player alive across scene loads, starts a random track silently and fades it in.
 * Update adds 0.01 volume per frame, so volume reaches 1 after about 100 frames.
 */
using UnityEngine;

public class AudioMainCode : MonoBehaviour {

    public AudioClip [] _music = new AudioClip[3];

    void Start () {

        DontDestroyOnLoad(gameObject);
	}
	
	public void Function_PlayMusic () {

        GetComponent<AudioSource>().Stop();
        // The integer overload excludes the upper bound, so index is 0, 1 or 2.
        int number = Random.Range(0, 3);
        GetComponent<AudioSource>().clip = _music[number];
        // Starting at zero lets Update fade the new track in.
        GetComponent<AudioSource>().volume = 0.0f; 
        GetComponent<AudioSource>().Play();
	}
	void Update () {
        if (GetComponent<AudioSource>().volume <1.0f)
        {
            GetComponent<AudioSource>().volume += 0.01f; 
        }
	}
}
