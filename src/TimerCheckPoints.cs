/*
 * Adds time to the level timer at checkpoints. Start seeds ParkingDestination's minutes and
 * seconds with Stmin and Stsec, and records that start as min1, sec1 and MaxTime. When the player
 * enters the trigger, it adds min and sec, refreshes the timer display, counts the checkpoint on
 * LevelManager and hides the checkpoint. Every instance's Start writes the same timer, so the last
 * one to run sets the start time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class TimerCheckPoints : MonoBehaviour {
    public float min;
    public float sec;
    public ParkingDestination parkTimerObj;
    public bool CanCollid;
  public  float Stmin;
    public float Stsec;
    // Use this for initialization
    void Start () {
        parkTimerObj = FindObjectOfType<ParkingDestination>();
        parkTimerObj.minutes = Stmin;
        parkTimerObj.seconds = Stsec;
        parkTimerObj.min1 = parkTimerObj.minutes;
        parkTimerObj.sec1 = parkTimerObj.seconds;
        // MaxTime is in seconds: 2 minutes 30 gives 150.
        parkTimerObj.MaxTime = parkTimerObj.minutes * 60 + parkTimerObj.seconds;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (CanCollid != true)
            {

                // Whole minutes of the seconds are carried: 50 + 20 gives 1:10.
                parkTimerObj.minutes = parkTimerObj.minutes + min + Mathf.Floor((parkTimerObj.seconds + sec) / 60);
                parkTimerObj.seconds = (parkTimerObj.seconds + sec) % 60;
                 CanCollid = true;
                // CanCollid stays set for three seconds, so a second trigger in that time adds
                // nothing.
                Invoke("canCollides", 3.0f);
                // Called after the new minutes and seconds are written, so the display uses them.
                parkTimerObj.setProgressTimer();
                LevelManager.StaticInstance.currentChkCounter++;
                if (LevelManager.StaticInstance.speedshowObj != null)
                {
                    // Shows the total added: min 1 and sec 15 give "+ 75 Seconds".
                    LevelManager.StaticInstance.speedshowObj.transform.GetChild(1).GetComponent<Text>().text = "+ " + (min * 60 + sec) + " Seconds";
                    LevelManager.StaticInstance.speedshowObj.SetActive(true);
                    LevelManager.StaticInstance.speedshowObj.GetComponent<DOTweenAnimation>().DORestart(false);

                    transform.parent.gameObject.SetActive(false);
                    Invoke("HideSpeed", 3.0f);
                }
               
                
                // The checkpoint is hidden whether or not the popup exists.
                transform.parent.gameObject.SetActive(false);
            }
        }
    }
    IEnumerator CanCollids()
    {
        yield return new WaitForSeconds(3.0f);
        CanCollid = false;
    }

    public void canCollides()
    {
        CanCollid = false;
    }

    public void HideSpeed()
    {
        LevelManager.StaticInstance.speedshowObj.SetActive(false);
    }
}
