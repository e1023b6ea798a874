/*
 * Runs a speed trap. After a two-second delay, Start finds the player's BikeControl and the
 * ParkingDestination and moves each marker in checkptList onto its matching checkpos. When the
 * player enters the trigger at or above the level's required speed, the truncated speed is added
 * to the "tspeed" preference, this trap's marker turns green and LevelManager's speed panels show
 * it. Below that speed, the failed menu opens after 0.2 seconds. The trap's tag, speed1 to speed3,
 * picks both the marker index and the speederObj child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SpeedTraps : MonoBehaviour {
    /// <summary>
    /// Blocks a second recording from the same trap after a passing hit.
    /// </summary>
    bool CanCollid;
    public Transform[] checkptList;
    public RectTransform BikerUI;
    public Transform[] checkpos;
    ParkingDestination parkDestObj;
    [HideInInspector]
    public BikeControl PlayerSrObj;

    int coutner;
    // Use this for initialization
    IEnumerator Start()
    {
        // OnTriggerEnter uses PlayerSrObj and parkDestObj, so it relies on this delay having
        // passed.
        yield return new WaitForSeconds(2);
        PlayerSrObj = FindObjectOfType<BikeControl>();
        // checkpos needs at least as many entries as checkptList.
        for (var a = 0; a <checkptList.Length; a++)
        {
            checkptList[a].position = checkpos[a].position;
        }
        parkDestObj = FindObjectOfType<ParkingDestination>();
    }

    // Update is called once per frame
    void Update () {
		
	}
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player")
        {
            // A slow pass fails the level even after this trap has recorded a pass, because this
            // check comes before CanCollid.
            if (PlayerSrObj.Racespeed >= parkDestObj.levelspeed)
            {
                if (CanCollid != true)
                {
                    CanCollid = true;
                    // Truncated: 87.9 gives 87.
                    int spd = (int)PlayerSrObj.Racespeed;
                    if (this.gameObject.tag == "speed1")
                    {
                        // A running total over the traps: passes at 80 and then 95 give 175.
                        PlayerPrefs.SetInt("tspeed", PlayerPrefs.GetInt("tspeed") + spd);
                        checkptList[0].GetComponent<Image>().color = Color.green;
                        if (LevelManager.StaticInstance.speederObj != null)
                        {
                            // speederObj child 0, 1 or 2 matches speed1, speed2 or speed3, and its
                            // second child holds the readout text.
                            LevelManager.StaticInstance.speederObj.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "" + spd + " km/h";
                            LevelManager.StaticInstance.speederObj.transform.GetChild(0).gameObject.SetActive(true);
                        }
                    }
                    else if (this.gameObject.tag == "speed2")
                    {
                        PlayerPrefs.SetInt("tspeed", PlayerPrefs.GetInt("tspeed") + spd);
                        checkptList[1].GetComponent<Image>().color = Color.green;
                        if (LevelManager.StaticInstance.speederObj != null)
                        {
                            LevelManager.StaticInstance.speederObj.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "" + spd + " km/h";
                            LevelManager.StaticInstance.speederObj.transform.GetChild(1).gameObject.SetActive(true);
                        }
                    }
                    else if (this.gameObject.tag == "speed3")
                    {
                        PlayerPrefs.SetInt("tspeed", PlayerPrefs.GetInt("tspeed") + spd);
                        checkptList[2].GetComponent<Image>().color = Color.green;
                        if (LevelManager.StaticInstance.speederObj != null)
                        {
                            LevelManager.StaticInstance.speederObj.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = "" + spd + " km/h";
                            LevelManager.StaticInstance.speederObj.transform.GetChild(2).gameObject.SetActive(true);
                        }
                    }
                    if (LevelManager.StaticInstance.totalspeedText != null)
                    {
                        LevelManager.StaticInstance.totalspeedText.text = "" + PlayerPrefs.GetInt("tspeed");
                    }

                 
                    if (LevelManager.StaticInstance.speedshowObj != null)
                    {
                        LevelManager.StaticInstance.speedshowObj.transform.GetChild(1).GetComponent<Text>().text = "" + spd + " km/h";
                        LevelManager.StaticInstance.speedshowObj.SetActive(true);
                        LevelManager.StaticInstance.speedshowObj.GetComponent<DOTweenAnimation>().DORestart(false);

                        // The trap's parent is hidden only when the speed popup exists; HideSpeed
                        // then hides the popup three seconds later.
                        transform.parent.gameObject.SetActive(false);
                        Invoke("HideSpeed", 3.0f);
                    }

                }
            }
            else
            {
                // Shown 0.2 seconds after the slow pass.
                Invoke("leveFailedMenu", 0.2f);

            }
        }
    }
    IEnumerator CanCollids()
    {
        yield return new WaitForSeconds(3.0f);
        LevelManager.StaticInstance.speedshowObj.SetActive(false);
        CanCollid = false;
    }


   public void leveFailedMenu()
    {
        // Hides the trap, shows the failed panel, hides the controller, and freezes time and audio
        // the same way EnergyBarSR.showCrashes does.
        transform.parent.gameObject.SetActive(false);
        LevelManager.StaticInstance.levFailedObj.SetActive(true);
        LevelManager.StaticInstance.Controller.SetActive(false);
        Time.timeScale = 0;
        AudioListener.pause = true;
    }
    public void HideSpeed()
    {
        LevelManager.StaticInstance.speedshowObj.SetActive(false);
    }
}
