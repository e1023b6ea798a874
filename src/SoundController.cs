/*
 * Plays one-shot interface and vehicle clips through the first AudioSource, and other code reaches
 * it through the static Static reference set in Start. Each Play method passes its clip to
 * swithAudioSources; the engine and horn clips are skipped when "VSound" is 1.
 */
using UnityEngine;
using DG.Tweening;
public class SoundController : MonoBehaviour {

	public AudioClip BtnSound, BackSound, EngineSound, LevComptSound, HornSound;

	/// <summary>
	/// Null until Start runs on an instance; if several instances start, the last one is kept.
	/// </summary>
	public static SoundController Static;
	public AudioSource[] audioSources;

	void Start () {
		Static = this;
	}

	void Update () {
	}

	public void PlayButtonClickSound()
	{            
		audioSources [0].Stop ();
		swithAudioSources (BtnSound);

	}
	public void playBackSound()
	{
		audioSources [0].Stop ();
		swithAudioSources (BackSound);
	}

	public void PlayStartEngineSound () {
		if (PlayerPrefs.GetInt ("VSound") != 1)
       		swithAudioSources (EngineSound);
	}

    public void PlayLevlComptSound(){
        swithAudioSources(LevComptSound);
	}
    public void PlayHornSound()
    {
        if (PlayerPrefs.GetInt("VSound") != 1)
            swithAudioSources(HornSound);
        
    }
    public void PlayStarsSound()
    {
        swithAudioSources(BtnSound);

    }
	/// <summary>
	/// Does nothing while AudioListener.pause is set. Otherwise it stops the source if it is
	/// playing and then starts the clip, so audioSources needs at least one entry.
	/// </summary>
	void swithAudioSources (AudioClip clip) {
		if (!AudioListener.pause) {
			if (audioSources [0].isPlaying) {
				audioSources [0].Stop ();
				audioSources [0].PlayOneShot (clip);
			} else {
				audioSources [0].PlayOneShot (clip);
			}
		}
    }
}
