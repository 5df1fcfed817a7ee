/*
 * Holds editor-assigned sound clips that callers pass back into Audio_PlaySound.
 */
using UnityEngine;

public class Audio_SoundCode : MonoBehaviour {

    public AudioClip _soundButton;
    public AudioClip _soundBuyTC;
    public AudioClip _soundCoin;
    public AudioClip _soundBeginScene;
    public AudioClip _soundHightScore;
    public AudioClip _soundLowScore;
    public AudioClip _soundNomarScore;
    public AudioClip _soundPull;
    public AudioClip _soundWinner;
    public AudioClip _soundLoser;
    public AudioClip _soundBoom;
    public AudioClip _soundLaught;
    public AudioClip _soundWinRound;
    public AudioClip _soundWinFinal;
    public AudioClip _soundComboTimer;
    public AudioClip _soundGift;
    public AudioClip _soundBuyCoin;
    public AudioClip _soundClock;

    /// <summary>
    /// PlayOneShot leaves the AudioSource's own clip untouched, so several effects can overlap
    /// without cutting each other off.
    /// </summary>
    public void Audio_PlaySound (AudioClip _audio) {

        GetComponent<AudioSource>().PlayOneShot(_audio);
	}
	
	
}
