/*
 * Drives the settings screen. Start loads the sound and music sliders, the control scheme and the
 * quality level from PlayerPrefs, and sets the matching toggle images. Update keeps the volumes
 * saved and applied. The public methods store a newly chosen control scheme or quality level.
 * "Controll" holds 1, 2 or 3, as written by the three ControllMenu methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour {

    public Slider soundvol;
    public Slider MusicvolSlider;
    public GameObject ArrowSteerON;
    public GameObject ArrowSteerOFF;

    public GameObject TiltON;
    public GameObject TiltOFF;

    public Image goodImg, bestImg, FantasticImg;
    public Color[] qualitycol;

    public AudioSource musicObj;

	public GameObject SteerBtnleft;
	public GameObject SteerBtnright;

	void Awake () {
	}

	void Start () {
        // A missing "Controll" key defaults to 2, the same value ControllMenuTouch stores.
        if (!PlayerPrefs.HasKey("Controll")) {
			PlayerPrefs.SetInt ("Controll", 2);
		} 
        soundvol.value = PlayerPrefs.GetFloat("SoundVol");
        MusicvolSlider.value = PlayerPrefs.GetFloat("MusicVol");
		// Value 1 matches neither branch and leaves the toggles as the scene set them.
		if (PlayerPrefs.GetInt ("Controll") == 2) {
			ArrowSteerOFF.SetActive (false);
			ArrowSteerON.SetActive (true);
			TiltOFF.SetActive (true);
			TiltON.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Controll") == 3) {
			ArrowSteerOFF.SetActive (true);
			ArrowSteerON.SetActive (false);
			TiltOFF.SetActive (false);
			TiltON.SetActive (true);
		}
		// A missing "Quality" key reads as 0, which is applied but highlights no button.
		SetQualityLevel (PlayerPrefs.GetInt ("Quality"));
    }

	void Update () {
		// Scene 0 saves the music volume every frame. Other scenes save the sound volume and apply
		// it to the listener every frame, and mute the music while "GMusic" is 1.
		if (SceneManager.GetActiveScene().buildIndex == 0) {
			setMusicVol();
		} else {
			PlayerPrefs.SetFloat("SoundVol", soundvol.value);
			AudioListener.volume = soundvol.value;
			if (musicObj != null)
				musicObj.mute = PlayerPrefs.GetInt ("GMusic") == 1;
		}
	}

	public void setSoundVol(){
		PlayerPrefs.SetFloat("SoundVol", soundvol.value);
	}

	public void setMusicVol(){
		PlayerPrefs.SetFloat("MusicVol", MusicvolSlider.value);
		if (musicObj != null)
			musicObj.volume=MusicvolSlider.value;
	}

	public void ControllMenuWheel()
	{

		// Shows both other toggles as off and leaves the steer buttons as they are.
		PlayerPrefs.SetInt ("Controll", 1);
		ArrowSteerOFF.SetActive (true);
		ArrowSteerON.SetActive (false);
		TiltOFF.SetActive (true);
		TiltON.SetActive (false);



	}
	public void ControllMenuTouch()
	{
		PlayerPrefs.SetInt ("Controll", 2);
		// Both buttons must be assigned for either to be changed.
		if (SteerBtnleft != null && SteerBtnright != null)
		{
			SteerBtnleft.SetActive(true);
			SteerBtnright.SetActive(true);
		}

		ArrowSteerOFF.SetActive (false);
		ArrowSteerON.SetActive (true);
		TiltOFF.SetActive (true);
		TiltON.SetActive (false);
	}
	public void ControllMenuTilt()
	{
		PlayerPrefs.SetInt ("Controll", 3);
		if (SteerBtnleft != null && SteerBtnright != null)
		{
			SteerBtnleft.SetActive(false);
			SteerBtnright.SetActive(false);
		}

		ArrowSteerOFF.SetActive (true);
		ArrowSteerON.SetActive (false);
		TiltOFF.SetActive (false);
		TiltON.SetActive (true);
	}
	public void SetQualityLevel(int id)
	{
		PlayerPrefs.SetInt ("Quality", id);
		// Passing false tells Unity not to apply expensive changes such as anti-aliasing at once.
		QualitySettings.SetQualityLevel (id,false);
		// Only levels 2, 3 and 5 have buttons. The chosen one turns yellow and the others take
		// their colors from qualitycol, which needs three entries; other ids leave the colors
		// unchanged.
		if (id == 2) {
			goodImg.color =Color.yellow;
			bestImg.color = qualitycol [1];
			FantasticImg.color = qualitycol [2];
		}
		if (id == 3) {
			goodImg.color =qualitycol[0];
			bestImg.color = Color.yellow ;
			FantasticImg.color = qualitycol [2];
		}
		if (id == 5) {
			goodImg.color =qualitycol[0];
			bestImg.color = qualitycol [1];
			FantasticImg.color =Color.yellow ;
		}
	}

}
