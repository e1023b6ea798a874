/*
 * Tracks collision damage on a fill bar. A collision, counted at most once per three seconds,
 * takes 1/CollisionCount off the bar's fill. LevFailedShow then stores a "Damage" preference
 * chosen by how full the bar is and by the level number. Once the fill reaches zero, showCrashes
 * opens the failed panel and freezes the game. The level number comes from "LevelID" in mode 1 and
 * from "LevelIDTIME" in mode 2, and the collision count comes from ParkingDestination.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class EnergyBarSR : MonoBehaviour
{

    public Image progressBarImg;
    /// <summary>
    /// True while hits are ignored; set on a counted hit and cleared three seconds later by
    /// CanCollids.
    /// </summary>
    bool CanCollid;
    public BikeControl plarerCar;
    // Use this for initialization
    void Start()
    {
    }
    void Update()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        if (!CanCollid)
        {
            CanCollid = true;
            // With CollisionCount 4, each hit removes 0.25, so the fourth hit empties the bar.
            // Image.fillAmount is held to the 0 to 1 range, so the fill never drops below zero.
            progressBarImg.fillAmount -= 1f / FindObjectOfType<ParkingDestination>().CollisionCount;
            // Damage is rewritten on every counted hit, not only when the bar empties, so it
            // always matches the latest fill.
            LevFailedShow();
            // WaitForSeconds follows scaled time, so once showCrashes sets Time.timeScale to 0
            // this wait does not finish and later hits stay ignored.
            StartCoroutine(CanCollids());
        }
    }

    IEnumerator CanCollids()
    {
        yield return new WaitForSeconds(3.0f);
        CanCollid = false;
    }
    /// <summary>
    /// Both modes use the same damage table; only the preference holding the level number differs.
    /// Rows are fill bands (0.75 and up, 0.5 to 0.75, 0.25 to 0.5, below 0.25) and columns are
    /// level bands of five, with values growing as the bar empties or the level rises. Level
    /// numbers of 30 or more, and modes other than 1 and 2, leave Damage as it was; negative level
    /// numbers fall into the first column.
    /// </summary>
    public void LevFailedShow()
    {
        
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            if (progressBarImg.fillAmount >= 0.75)
            {
                if (PlayerPrefs.GetInt("LevelID") < 5)
                    PlayerPrefs.SetInt("Damage", 200);
                else if (PlayerPrefs.GetInt("LevelID") >= 5 && PlayerPrefs.GetInt("LevelID") < 10)
                    PlayerPrefs.SetInt("Damage", 400);
                else if (PlayerPrefs.GetInt("LevelID") >= 10 && PlayerPrefs.GetInt("LevelID") < 15)
                    PlayerPrefs.SetInt("Damage", 800);
                else if (PlayerPrefs.GetInt("LevelID") >= 15 && PlayerPrefs.GetInt("LevelID") < 20)
                    PlayerPrefs.SetInt("Damage", 1000);
                else if (PlayerPrefs.GetInt("LevelID") >= 20 && PlayerPrefs.GetInt("LevelID") < 25)
                    PlayerPrefs.SetInt("Damage", 3000);
                else if (PlayerPrefs.GetInt("LevelID") >= 25 && PlayerPrefs.GetInt("LevelID") < 30)
                    PlayerPrefs.SetInt("Damage", 6000);
            }

            else if (progressBarImg.fillAmount >= 0.5 && progressBarImg.fillAmount < 0.75)
            {
                // Example: mode 1, LevelID 7, fill 0.6 lands here and stores 800.
                if (PlayerPrefs.GetInt("LevelID") < 5)
                    PlayerPrefs.SetInt("Damage", 400);
                else if (PlayerPrefs.GetInt("LevelID") >= 5 && PlayerPrefs.GetInt("LevelID") < 10)
                    PlayerPrefs.SetInt("Damage", 800);
                else if (PlayerPrefs.GetInt("LevelID") >= 10 && PlayerPrefs.GetInt("LevelID") < 15)
                    PlayerPrefs.SetInt("Damage", 1000);
                else if (PlayerPrefs.GetInt("LevelID") >= 15 && PlayerPrefs.GetInt("LevelID") < 20)
                    PlayerPrefs.SetInt("Damage", 3000);
                else if (PlayerPrefs.GetInt("LevelID") >= 20 && PlayerPrefs.GetInt("LevelID") < 25)
                    PlayerPrefs.SetInt("Damage", 6000);
                else if (PlayerPrefs.GetInt("LevelID") >= 25 && PlayerPrefs.GetInt("LevelID") < 30)
                    PlayerPrefs.SetInt("Damage", 12000);
            }

            else if (progressBarImg.fillAmount >= .25 && progressBarImg.fillAmount < 0.5)
            {
                if (PlayerPrefs.GetInt("LevelID") < 5)
                    PlayerPrefs.SetInt("Damage", 600);
                else if (PlayerPrefs.GetInt("LevelID") >= 5 && PlayerPrefs.GetInt("LevelID") < 10)
                    PlayerPrefs.SetInt("Damage", 1000);
                else if (PlayerPrefs.GetInt("LevelID") >= 10 && PlayerPrefs.GetInt("LevelID") < 15)
                    PlayerPrefs.SetInt("Damage", 3000);
                else if (PlayerPrefs.GetInt("LevelID") >= 15 && PlayerPrefs.GetInt("LevelID") < 20)
                    PlayerPrefs.SetInt("Damage", 5000);
                else if (PlayerPrefs.GetInt("LevelID") >= 20 && PlayerPrefs.GetInt("LevelID") < 25)
                    PlayerPrefs.SetInt("Damage", 9000);
                else if (PlayerPrefs.GetInt("LevelID") >= 25 && PlayerPrefs.GetInt("LevelID") < 30)
                    PlayerPrefs.SetInt("Damage", 20000);
            }

            else if (progressBarImg.fillAmount < 0.25)
            {
                // An empty bar also lands in this band, so the hit that empties it stores the
                // highest value for the level, for example 2000 for LevelID 7.
                if (PlayerPrefs.GetInt("LevelID") < 5)
                    PlayerPrefs.SetInt("Damage", 800);
                else if (PlayerPrefs.GetInt("LevelID") >= 5 && PlayerPrefs.GetInt("LevelID") < 10)
                    PlayerPrefs.SetInt("Damage", 2000);
                else if (PlayerPrefs.GetInt("LevelID") >= 10 && PlayerPrefs.GetInt("LevelID") < 15)
                    PlayerPrefs.SetInt("Damage", 3000);
                else if (PlayerPrefs.GetInt("LevelID") >= 15 && PlayerPrefs.GetInt("LevelID") < 20)
                    PlayerPrefs.SetInt("Damage", 6000);
                else if (PlayerPrefs.GetInt("LevelID") >= 20 && PlayerPrefs.GetInt("LevelID") < 25)
                    PlayerPrefs.SetInt("Damage", 12000);
                else if (PlayerPrefs.GetInt("LevelID") >= 25 && PlayerPrefs.GetInt("LevelID") < 30)
                    PlayerPrefs.SetInt("Damage", 20000);
                Debug.Log("less than .25 >" + progressBarImg.fillAmount);
            }
        }
        else if (PlayerPrefs.GetInt("Mode") == 2)
        {
            // Same values as mode 1, keyed by the time-mode level number.
            if (progressBarImg.fillAmount >= 0.75)
            {
                if (PlayerPrefs.GetInt("LevelIDTIME") < 5)
                    PlayerPrefs.SetInt("Damage", 200);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 5 && PlayerPrefs.GetInt("LevelIDTIME") < 10)
                    PlayerPrefs.SetInt("Damage", 400);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 10 && PlayerPrefs.GetInt("LevelIDTIME") < 15)
                    PlayerPrefs.SetInt("Damage", 800);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 15 && PlayerPrefs.GetInt("LevelIDTIME") < 20)
                    PlayerPrefs.SetInt("Damage", 1000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 20 && PlayerPrefs.GetInt("LevelIDTIME") < 25)
                    PlayerPrefs.SetInt("Damage", 3000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 25 && PlayerPrefs.GetInt("LevelIDTIME") < 30)
                    PlayerPrefs.SetInt("Damage", 6000);
            }

            else if (progressBarImg.fillAmount >= 0.5 && progressBarImg.fillAmount < 0.75)
            {
                if (PlayerPrefs.GetInt("LevelIDTIME") < 5)
                    PlayerPrefs.SetInt("Damage", 400);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 5 && PlayerPrefs.GetInt("LevelIDTIME") < 10)
                    PlayerPrefs.SetInt("Damage", 800);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 10 && PlayerPrefs.GetInt("LevelIDTIME") < 15)
                    PlayerPrefs.SetInt("Damage", 1000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 15 && PlayerPrefs.GetInt("LevelIDTIME") < 20)
                    PlayerPrefs.SetInt("Damage", 3000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 20 && PlayerPrefs.GetInt("LevelIDTIME") < 25)
                    PlayerPrefs.SetInt("Damage", 6000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 25 && PlayerPrefs.GetInt("LevelIDTIME") < 30)
                    PlayerPrefs.SetInt("Damage", 12000);
            }

            else if (progressBarImg.fillAmount >= .25 && progressBarImg.fillAmount < 0.5)
            {
                if (PlayerPrefs.GetInt("LevelIDTIME") < 5)
                    PlayerPrefs.SetInt("Damage", 600);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 5 && PlayerPrefs.GetInt("LevelIDTIME") < 10)
                    PlayerPrefs.SetInt("Damage", 1000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 10 && PlayerPrefs.GetInt("LevelIDTIME") < 15)
                    PlayerPrefs.SetInt("Damage", 3000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 15 && PlayerPrefs.GetInt("LevelIDTIME") < 20)
                    PlayerPrefs.SetInt("Damage", 5000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 20 && PlayerPrefs.GetInt("LevelIDTIME") < 25)
                    PlayerPrefs.SetInt("Damage", 9000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 25 && PlayerPrefs.GetInt("LevelIDTIME") < 30)
                    PlayerPrefs.SetInt("Damage", 20000);
            }

            else if (progressBarImg.fillAmount < 0.25)
            {
                if (PlayerPrefs.GetInt("LevelIDTIME") < 5)
                    PlayerPrefs.SetInt("Damage", 800);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 5 && PlayerPrefs.GetInt("LevelIDTIME") < 10)
                    PlayerPrefs.SetInt("Damage", 2000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 10 && PlayerPrefs.GetInt("LevelIDTIME") < 15)
                    PlayerPrefs.SetInt("Damage", 3000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 15 && PlayerPrefs.GetInt("LevelIDTIME") < 20)
                    PlayerPrefs.SetInt("Damage", 6000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 20 && PlayerPrefs.GetInt("LevelIDTIME") < 25)
                    PlayerPrefs.SetInt("Damage", 12000);
                else if (PlayerPrefs.GetInt("LevelIDTIME") >= 25 && PlayerPrefs.GetInt("LevelIDTIME") < 30)
                    PlayerPrefs.SetInt("Damage", 20000);
            }

        }
        // This check runs after Damage is stored, so the last value is already saved when the
        // failed panel is scheduled.
        if (progressBarImg.fillAmount <= 0)
	{ StartCoroutine (showCrashes ());

		}

    }

    public IEnumerator showCrashes(){
        // The panel appears two seconds after the bar empties; this wait runs on scaled time,
        // before timeScale is set to 0.
        yield return new WaitForSeconds(2.0f);
        LevelManager.StaticInstance.levFailedObj.SetActive(true);
        LevelManager.StaticInstance.Controller.SetActive(false);
        // Freezing timeScale and pausing the listener stops gameplay and sound; SoundController
        // also skips clips while AudioListener.pause is set.
        Time.timeScale = 0;
        AudioListener.pause = true;
		PlayerPrefs.SetInt ("energy",0);
	}
}
