/*
 * Runs the level clock, the finish trigger and the reward screen, and picks its behaviour from
 * PlayerPrefs keys such as "Mode", "LevelIDTIME", "LevelID" and "CarID". Start sets up the clock
 * fields. Each frame, Update either counts the clock up with TimeUp or down with TimeDown, always
 * advances TotalTime, and drains slowDownFillImg against MaxTime. When an object tagged "Player"
 * enters the trigger, OnTriggerEnter calls showBonus to work out and bank the reward, opens the
 * completion menu, freezes time, and stores progress and achievements. For count-up time levels,
 * min1/sec1 first hold the target time, and showBonus then overwrites them with the margin left.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;

public class ParkingDestination : MonoBehaviour {
    public GameObject TimerCountMen;
    public Text CountDownText;
    public MeshRenderer ParkRenderer;
    public GameObject Controller;
    public Text bestTime;
    public Text CollistionCountText;
    public GameObject LevComptMenu;
    /// <summary>
    /// Live clock seconds. The Inspector value is the level's time limit, and TimeUp/TimeDown then
    /// move it by Time.deltaTime, so it carries a fraction.
    /// </summary>
    public float seconds;
    /// <summary>
    /// Whole minutes of the live clock. TimeUp and TimeDown carry or borrow them against seconds.
    /// </summary>
    public float minutes;
    public Text[] levcp;
    public GameObject[] stars;
    /// <summary>
    /// Reward worked out in showBonus or showDoubleReward. Those methods add it to the stored
    /// "Tcoins" and show it in totalBonusTxt.
    /// </summary>
    private int totalBonus;
    public GameObject[] trophyObj;
    [HideInInspector]
    public int CollisionCount;
    /// <summary>
    /// Base cash for the level. showBonus sets it from the level id, and LevelComptBonus adds to
    /// it.
    /// </summary>
    private int bonusCash;
    public BikeControl mycarController;
    /// <summary>
    /// Latch set to 1 after the countdown failure fires, so the fail panel is opened only once.
    /// </summary>
    public int tcounter = 0;

    private float endTime = 0;
    public Text distTravelTxt;
    public Text damageTxt;
    public Text rewardsTxt;
    public Text totalBonusTxt;
    /// <summary>
    /// Elapsed play time from TotalTime, kept apart from the level clock. In countdown levels
    /// showBonus shows it as the travel time.
    /// </summary>
    float totalMin;
    float totalSec;
    [HideInInspector]
    public float min1;
    [HideInInspector]
    public float sec1;

    public Text TravellTimeMsg;
    public Text TimeBonusMsg;
    public Text distancetextMsg;
    public Text damagetextMsg;
    public GameObject finishedObj;

    [HideInInspector]
    public float MaxTime;
    /// <summary>
    /// Seconds counted towards MaxTime for the progress bar. setProgressTimer resets it.
    /// </summary>
    private float ActiveTime;
    public Text besttime;
    public Text yourtime;
    public Text yourtimeMsg;
    /// <summary>
    /// Bar that empties as ActiveTime nears MaxTime, turning yellow at half and red at a fifth.
    /// </summary>
    public Image slowDownFillImg;
    public int levelspeed;
    /// <summary>
    /// Display that TimeUp and TimeDown write the clock to.
    /// </summary>
    public Text _text;

    // Use this for initialization
    void Start () {
       	
        // In mode 2 the Inspector clock is the time limit, so it is kept as min1/sec1 and as
        // MaxTime in seconds; for example, 1 minute 30 seconds gives MaxTime 90. Every other mode
        // starts the clock at 0:00.
        if (PlayerPrefs.GetInt("Mode") != 2) {
            minutes = 0;
            seconds = 0;
        } else {
            min1 = minutes;
            sec1 = seconds;
            MaxTime = (minutes * 60) + seconds;
        }
        // Default allowance. CarID 0, 1, 2, 3 and 5 override it, and any other id, such as 4,
        // keeps 3.
        CollisionCount = 3;
		
		mycarController = FindObjectOfType<BikeControl>();

        if (PlayerPrefs.GetInt("CarID") == 0) {
            CollisionCount = 10;
        }
        else if (PlayerPrefs.GetInt("CarID") == 1) {
            CollisionCount = 2;
        }
        else if (PlayerPrefs.GetInt("CarID") == 2) {
            CollisionCount = 3;
        }
        else if (PlayerPrefs.GetInt("CarID") == 3) {
            CollisionCount = 5;
        }
        else if (PlayerPrefs.GetInt("CarID") == 5) {
            CollisionCount = 7;
        }
        // Shows the limit with a leading "0" on the minutes, and another on seconds below 10; for
        // example, 1 and 5 give "01:05".
        if (seconds < 10) {
            if (besttime != null) {
                besttime.text = "0" + minutes + ":0" + seconds;
            }
        }
        else {
            if (besttime != null) {
                besttime.text = "0" + minutes + ":" + seconds;
            }
        }
        // Only levels 10 to 19 keep the Inspector time to count down from. The rest reset to 0:00
        // so that TimeUp counts up.
        if (PlayerPrefs.GetInt("LevelIDTIME") < 10 || PlayerPrefs.GetInt("LevelIDTIME") > 19) {
            minutes = 0;
            seconds = 0;
        }
        Debug.Log("top speed :" + min1 + ":" + sec1);
    }


    // Update is called once per frame
    void Update() {
        // In mode 2 the level id picks the clock direction: below 10 counts up, 10 to 19 counts
        // down, and 20 and above counts up.
        if (PlayerPrefs.GetInt("Mode") == 2) {

            // On a count-up level where BeatTimeTrophy.beatTimeCounter is 0, the fail panel opens
            // and the game freezes through timeScale 0 and a paused AudioListener. This check runs
            // again every frame while the condition holds.
            if (BeatTimeTrophy.beatTimeCounter == 0) {
                if (PlayerPrefs.GetInt("LevelIDTIME") < 10) {
                    LevelManager.StaticInstance.levFailedObj.SetActive(true);
                    LevelManager.StaticInstance.Controller.SetActive(false);
                    Time.timeScale = 0f;
                    AudioListener.pause = true;
                }
            }
            if (PlayerPrefs.GetInt("LevelIDTIME") < 10)
                TimeUp();
            else if (PlayerPrefs.GetInt("LevelIDTIME") >= 10 && PlayerPrefs.GetInt("LevelIDTIME") < 20) {
                TimeDown();
                // TimeDown clamps the clock at 0:00, so this exact test can be met. tcounter makes
                // the failure run only once.
                if (minutes == 0f && seconds <= 0f && tcounter == 0) {
                    LevelManager.StaticInstance.levFailedObj.SetActive(true);
                    Controller.SetActive(false);
                    Time.timeScale = 0f;
                    AudioListener.pause = true;
                    tcounter = 1;
                }
            }
            else
                TimeUp();
        }
        else
            TimeUp();

        // When the completion menu is open and the first SoundController source has finished
        // playing, all audio is paused.
        if (LevComptMenu.activeSelf == true && SoundController.Static.audioSources[0].isPlaying == false) {
            AudioListener.pause = true;
        }
        // Elapsed time is accumulated every frame, whatever the mode.
        TotalTime();
        if (LevelManager.StaticInstance.isReadytoGo == true)
        {
            if (LevelManager.StaticInstance.pauseMenuObj.activeSelf == false && LevelManager.StaticInstance.levcomptObj.activeSelf == false && LevelManager.StaticInstance.levFailedObj.activeSelf == false)
            {
                // The bar advances only while no pause, completion or fail panel is open, and only
                // for mode 2 levels up to 19.
                if (PlayerPrefs.GetInt("Mode") == 2 && PlayerPrefs.GetInt("LevelIDTIME") <= 19)
                {
                   ActiveTime += Time.deltaTime;
					
                    // time is the fraction used, and the fill is 1 minus that fraction. With
                    // MaxTime 90, 45 seconds gives 0.5 (yellow), and 72 seconds gives 0.2 (red).
                    // Nothing here turns it green again; setProgressTimer does that.
                    float time = ActiveTime / MaxTime;
                    slowDownFillImg.fillAmount = Mathf.Lerp(0f, 1f, 1f - time);
                    if (slowDownFillImg.fillAmount <= 0.5f && slowDownFillImg.fillAmount > 0.2f) {
                        slowDownFillImg.color = Color.yellow;
                    } else if (slowDownFillImg.fillAmount <= 0.2f)
                    {
                        slowDownFillImg.color = Color.red;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Banks the distance, fills the result labels for the current mode and level range, works out
    /// totalBonus and adds it to "Tcoins". showDoubleReward later reuses bonusCash, totalBonus and
    /// min1/sec1 as this method leaves them.
    /// </summary>
    public void showBonus()
    {
        // Distance is read from the BikeControl found in Start, truncated to whole units.
        PlayerPrefs.SetInt("Distance",(int) mycarController.distanceTravelled);
        if (PlayerPrefs.GetInt("Mode") == 1) {
            distTravelTxt.text = "" + PlayerPrefs.GetInt("Distance") + " M";
            distancetextMsg.text = "Travel Distance ";
        }
        if (PlayerPrefs.GetInt("Mode") == 2) {
            if (PlayerPrefs.GetInt("LevelIDTIME") > 9 && PlayerPrefs.GetInt("LevelIDTIME") < 20)
            {
                distancetextMsg.text = "Travel Time ";
                string ms;
                string ss;
                // Formats the TotalTime values as mm:ss; for example, totalMin 2 and totalSec 7.6
                // give "02:07".
                if (totalMin < 10)
                {
                    ms = "0" + totalMin.ToString();
                }
                else
                    ms = totalMin.ToString();

                if (totalSec < 10)
                {
                    ss = "0" + Mathf.FloorToInt(totalSec).ToString();
                }
                else
                    ss = Mathf.FloorToInt(totalSec).ToString();

                distTravelTxt.text = ms + ":" + ss;
            }

            else if (PlayerPrefs.GetInt("LevelIDTIME") > 19) {
                // Speed levels show the stored "tspeed" value instead of a time.
                distTravelTxt.text = "" + PlayerPrefs.GetInt("tspeed");
                distancetextMsg.text = "Total Speed ";
            } else {
                // On count-up levels, min1/sec1 still hold the target here and are shown
                // zero-padded as the best time.
                if (min1 < 10 && sec1 < 10) {
                    distTravelTxt.text = "0" + (int)min1 + ":0" + (int)sec1;
                } else if (min1 >= 10 && sec1 < 10) {
                    distTravelTxt.text = "" + (int)min1 + ":0" + (int)sec1;
                } else if (min1 < 10 && sec1 >= 10) {
                    distTravelTxt.text = "0" + (int)min1 + ":" + (int)sec1;
                } else if (min1 >= 10 && sec1 >= 10) {
                    distTravelTxt.text = "" + (int)min1 + ":" + (int)sec1;
                }
                distancetextMsg.text = "Best Time ";
                if (yourtimeMsg != null) {
                    yourtimeMsg.text = "Your Time ";
                }
                if (yourtime != null)
                {
                    // Margin left is the target minus the clock, in whole seconds and never below
                    // 0. A target of 1:30 and a clock of 1:05 give 25, so min1 becomes 0 and sec1
                    // becomes 25. The bonus below then uses that margin. If yourtime is null,
                    // min1/sec1 stay at the target.
                    float left = Mathf.Max(0, (int)min1 * 60 + (int)sec1 - (int)minutes * 60 - (int)seconds);
                    min1 = Mathf.Floor(left / 60);
                    sec1 = left % 60;

                    if (minutes < 10 && seconds < 10)
                    {
                        yourtime.text = "0" + (int)minutes + ":0" + (int)seconds;
                    }
                    else if (minutes >= 10 && seconds < 10)
                    {
                        yourtime.text = "" + (int)minutes + ":0" + (int)seconds;
                    }
                    else if (minutes < 10 && seconds >= 10)
                    {
                        yourtime.text = "0" + (int)minutes + ":" + (int)seconds;
                    }
                    else if (minutes >= 10 && seconds >= 10)
                    {
                        yourtime.text = "" + (int)minutes + ":" + (int)seconds;
                    }
                }
            }
        }

        if (PlayerPrefs.GetInt("LevelIDTIME") == 0) {
            // Level 0 gives 1000. Every other level gives 500 per level id plus 1000, so level 4
            // gives 3000.
            bonusCash = ((PlayerPrefs.GetInt("LevelIDTIME") + 1) * 1000);
            damagetextMsg.text = "Bonus Time ";
        } else {
            bonusCash = ((PlayerPrefs.GetInt("LevelIDTIME")) * 500) + 1000;
        }

        rewardsTxt.text = "$ " + bonusCash;

        if (PlayerPrefs.GetInt("Mode") == 1) {
            damageTxt.text = "$ " + PlayerPrefs.GetInt("Damage");
            // Mode 1 subtracts the stored "Damage", so the total can fall below zero.
            totalBonus = bonusCash - PlayerPrefs.GetInt("Damage");
            damageTxt.color = Color.red;
            TimeBonusMsg.text = "Damage Cost ";
        }

        if (PlayerPrefs.GetInt("Mode") == 2) {
            if (PlayerPrefs.GetInt("LevelIDTIME") > 9 && PlayerPrefs.GetInt("LevelIDTIME") < 20){
                // Countdown levels pay 20 per second left on the clock, truncated after the
                // multiply; 45.7 seconds left adds 914.
                totalBonus = bonusCash + (int)(((minutes * 60) + seconds) * 20);
                damageTxt.text = "$ " + ((int)(((minutes * 60) + seconds) * 20));
                damagetextMsg.text = "Time Bonus ";

            }
            else if (PlayerPrefs.GetInt("LevelIDTIME") > 19)
            {
                damageTxt.text = "$ " + (PlayerPrefs.GetInt("tspeed") * 20);
                damagetextMsg.text = "Speed Bonus ";
                // Speed levels pay 20 per unit of "tspeed".
                totalBonus = bonusCash + (PlayerPrefs.GetInt("tspeed")*20);
            }
            else
            {
                // Count-up levels pay 100 per second of margin; 25 seconds adds 2500. In modes
                // other than 1 and 2, totalBonus keeps whatever value it already had.
                totalBonus = bonusCash + (int)(((min1 * 60) + sec1) * 100);
                damageTxt.text = "$ " + (int)(Mathf.Abs((min1 * 60) + sec1) * 100);
                damagetextMsg.text = "Time Bonus ";
            }

            damageTxt.color = Color.green;
        }

        totalBonusTxt.text = "$ " + totalBonus;
        // Adds the total to the running coin balance.
        PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins")+totalBonus);
    }

    /// <summary>
    /// Resets the progress bar to measure against the clock as it is now. Call it after
    /// minutes/seconds hold the limit.
    /// </summary>
    public void setProgressTimer()
    {
        MaxTime = (minutes * 60) + seconds;
        ActiveTime = 0f;
        slowDownFillImg.color = Color.green;
    }

    /// <summary>
    /// Finish trigger. Modes other than 3 complete or fail the level, and mode 3 moves to the next
    /// scene.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (PlayerPrefs.GetInt("Mode") != 3) {
            // The check that LevComptMenu is inactive stops a second entry from completing the
            // level again.
            if (LevComptMenu != null && other.gameObject.tag == "Player" && LevComptMenu.activeSelf == false) {
                // && binds before ||, so this passes when the counter is 1 to 3 on a level below
                // 10, or on any level above 9 whatever the counter. Every other case goes to the
                // fail panel.
                if ((BeatTimeTrophy.beatTimeCounter == 1 || BeatTimeTrophy.beatTimeCounter == 2 || BeatTimeTrophy.beatTimeCounter == 3) && PlayerPrefs.GetInt("LevelIDTIME") < 10 || PlayerPrefs.GetInt("LevelIDTIME") > 9) {
                    showBonus();
                    LevComptMenu.SetActive(true);
                    Controller.SetActive(false);
                    if (PlayerPrefs.GetInt("Mode") == 1)
                    {
                        // Unlocks the next level only when the level played is the highest one
                        // unlocked; LevelID 4 with LevelNum 5 raises LevelNum to 6.
                        if (PlayerPrefs.GetInt("LevelID") + 1 == PlayerPrefs.GetInt("LevelNum"))
                        {
                            PlayerPrefs.SetInt("LevelNum", (PlayerPrefs.GetInt("LevelNum") + 1));
                        }
                    }
                    else if (PlayerPrefs.GetInt("Mode") == 2)
                    {
                        if (PlayerPrefs.GetInt("LevCount") + 1 == PlayerPrefs.GetInt("LevelNumTM"))
                        {
                            PlayerPrefs.SetInt("LevelNumTM", (PlayerPrefs.GetInt("LevelNumTM") + 1));
                        }
                    }
                    if (PlayerPrefs.GetInt("LevelIDTIME") < 10) {
                        // The counter is 1-based: counter 1 shows trophyObj[0]. Levels 10 and
                        // above always show trophyObj[0].
                        trophyObj[(BeatTimeTrophy.beatTimeCounter - 1)].SetActive(true);
                    }
                    else {
                        trophyObj[0].SetActive(true);
                    }
                    // Stores the counter under "Lev" plus the level id, for that level's record.
                    PlayerPrefs.SetInt("Lev" + PlayerPrefs.GetInt("LevelIDTIME"), BeatTimeTrophy.beatTimeCounter);
                    // With timeScale 0, Time.deltaTime is 0, so the timers in Update stop moving.
                    Time.timeScale = 0f;
                    PlayerPrefs.SetInt("Distance", (int) mycarController.distanceTravelled);
                    // Adds this run's distance to the lifetime total.
                    PlayerPrefs.SetInt("TravelledDistance", PlayerPrefs.GetInt("TravelledDistance") + PlayerPrefs.GetInt("Distance"));
                    SoundController.Static.PlayLevlComptSound();
                    
                    if (PlayerPrefs.GetInt("Mode") == 1)
                    {
                        // Hides the child of finishedObj at the level's index, so finishedObj
                        // needs at least that many children.
                        this.finishedObj.transform.GetChild(PlayerPrefs.GetInt("LevelID")).gameObject.SetActive(false);
                    }
                    if (PlayerPrefs.GetInt("Mode") == 2)
                    {
                        this.finishedObj.transform.GetChild(PlayerPrefs.GetInt("LevelIDTIME")).gameObject.SetActive(false);
                    }
                    if (BeatTimeTrophy.beatTimeCounter == 1)
                    {
                        if(Social.localUser.authenticated)
                            Social.ReportProgress("ACHIEVEMENT_ID_1", 100, (bool success) => { });
						// Counts runs finished with counter 1. Once the count reaches 3, the next
						// achievement is reported on every later completion.
						PlayerPrefs.SetInt("trophy", PlayerPrefs.GetInt("trophy") + 1);
                    }
					if(PlayerPrefs.GetInt("trophy") >=3)
					{
							if(Social.localUser.authenticated)
								Social.ReportProgress("ACHIEVEMENT_ID_2", 100, (bool success) => { });
					}
                    // Achievements are reported only when Social.localUser is authenticated, and
                    // the callbacks ignore the result.
                    if(Social.localUser.authenticated && PlayerPrefs.GetInt("LevelIDTIME") >= 24)
                        Social.ReportProgress("ACHIEVEMENT_ID_3", 100, (bool success) => { });

                    if (Social.localUser.authenticated && PlayerPrefs.GetInt("LevelIDTIME") >= 14 && PlayerPrefs.GetInt("LevelIDTIME") < 20)
                        Social.ReportProgress("ACHIEVEMENT_ID_4", 100, (bool success) => { });

                    if (Social.localUser.authenticated && PlayerPrefs.GetInt("LevelIDTIME") >= 4 && PlayerPrefs.GetInt("LevelIDTIME") < 10)
                        Social.ReportProgress("ACHIEVEMENT_ID_5", 100, (bool success) => { });
                
                } else {
                    LevelManager.StaticInstance.levFailedObj.SetActive(true);
                    LevelManager.StaticInstance.Controller.SetActive(false);
                    Time.timeScale = 0f;
                    AudioListener.pause = true;
                }
            }
        } else if (other.gameObject.tag == "Player") {
            // Cycles scenes by build index, 1 to 2 to 3 and back to 1. The lines after still run
            // in this call, because LoadScene finishes on the next frame.
            if (SceneManager.GetActiveScene().buildIndex == 1){
                SceneManager.LoadScene(2);
            }
            else if (SceneManager.GetActiveScene().buildIndex == 2){
                SceneManager.LoadScene(3);
            }
            else if (SceneManager.GetActiveScene().buildIndex == 3){
                SceneManager.LoadScene(1);
            }
            PlayerPrefs.SetInt("Distance", (int)mycarController.distanceTravelled);
            showBonus();
        }
    }

    /// <summary>
    /// Countdown step, skipped until LevelManager is ready and while the completion menu is open.
    /// When seconds reach zero, a minute is borrowed and seconds go to 59; at 0:00 the clock stays
    /// at zero.
    /// </summary>
    public void TimeDown() {        
        if (LevelManager.StaticInstance.isReadytoGo == true && LevComptMenu.activeSelf == false){
            if (seconds <= 0f) {
                if (minutes > 0f)
                {
                    seconds = 59;
                    minutes -= 1;
                } else {
                    seconds = 0;
                    minutes = 0;
                }
                // "f0" prints the minutes with no padding and "00" pads the seconds, so 1 and 59
                // show as "1:59".
                _text.text = minutes.ToString("f0") + ":" + seconds.ToString("00");
            } else {
                seconds -= Time.deltaTime;
                string ms;
                string ss;
                if (minutes < 10) {
                    ms = "0" + minutes.ToString();
                } else
                    ms = minutes.ToString();
                // Below 10 the floored seconds get a leading zero; 7.8 shows as "07".
                if (seconds < 10) {
                    ss = "0" + Mathf.FloorToInt(seconds).ToString();
                } else
                    ss = Mathf.FloorToInt(seconds).ToString();

                _text.text = ms + ":" + ss;
            }
        }
    }

    /// <summary>
    /// Count-up step with the same guards as TimeDown.
    /// </summary>
    public void TimeUp() {
        
        if (LevelManager.StaticInstance.isReadytoGo == true && LevComptMenu.activeSelf == false) {
            // Carry at 60 keeps the overshoot: 60.02 seconds plus a 0.016 frame becomes 0.036, and
            // minutes rise by one.
            if (seconds >= 60) {
                seconds += Time.deltaTime - 60;
                minutes += 1;
                _text.text = minutes.ToString("f0") + ":0" + seconds.ToString("f0");
            } else {
                seconds += Time.deltaTime;
                string ms;
                string ss;
                if (minutes < 10) {
                    ms = "0" + minutes.ToString();
                } else
                    ms = minutes.ToString();
                if (seconds < 10) {
                    ss = "0" + Mathf.FloorToInt(seconds).ToString();
                } else
                    ss = Mathf.FloorToInt(seconds).ToString();

                _text.text = ms + ":" + ss;
            }
        }
    }

    /// <summary>
    /// Accumulates elapsed time while LevelManager is ready, carrying at 60 the same way TimeUp
    /// does. It ignores the completion menu, but with timeScale 0 it adds nothing.
    /// </summary>
    public void TotalTime()
    {
        if (LevelManager.StaticInstance.isReadytoGo == true)
        {
            if (totalSec >= 60)
            {
                totalSec += Time.deltaTime - 60;
                totalMin += 1;
            }
            else
            {
                totalSec += Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Reads the best time stored for the current LevelID. The locals shadow the fields, and
    /// missing keys read as 0, giving "00:00".
    /// </summary>
    string ReadBestTime() {
        float minutes = 0;
        float seconds = 0;
        minutes = PlayerPrefs.GetFloat("CarMinutes" + PlayerPrefs.GetInt("LevelID").ToString());
        seconds = PlayerPrefs.GetFloat("CarSeconds" + PlayerPrefs.GetInt("LevelID").ToString());
        string d1 = minutes.ToString();
        string d2 = Mathf.Floor(seconds).ToString();
        if (minutes < 10) {
            d1 = "0" + minutes.ToString();
        }
        if (seconds < 10) {
            d2 = "0" + Mathf.Floor(seconds).ToString();
        }

        return "Best Time       : " + d1 + ":" + d2;
    }

    /// <summary>
    /// Formats the live clock the same way TimeUp does.
    /// </summary>
    string ReadCurrentTIme() {
        string ms;
        string ss;

        if (minutes < 10) {
            ms = "0" + minutes.ToString();
        } else
            ms = minutes.ToString();
        if (seconds < 10) {
            ss = "0" + Mathf.FloorToInt(seconds).ToString();
        } else
            ss = Mathf.FloorToInt(seconds).ToString();

        return "CurrentTime : " + ms + ":" + ss;
    }

    /// <summary>
    /// Rates the clock in stars under "Level" plus LevelID. Up to 1:00 gives 3, up to 1:30 gives 2,
    /// up to 1:59 or exactly 2:00 gives 1, and 2 minutes with any seconds above 0 gives 0. For
    /// example, 1:20 gives 2.
    /// </summary>
    public void StarBonus() {
        if (minutes == 1 && seconds == 0) {
            PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("LevelID"), 3);
        } else if (minutes == 0 && seconds <= 59) {
            PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("LevelID"), 3);
        } else if (minutes == 1 && seconds <= 30) {
            PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("LevelID"), 2);
        } else if (minutes == 1 && seconds <= 59) {
            PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("LevelID"), 1);
        } else if (minutes == 2 && seconds == 0) {
            PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("LevelID"), 1);
        } else if (minutes >= 2 && seconds > 0f) {
            PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("LevelID"), 0);
        }
    }

    public void LevelComptBonus() {

        // The first completion stores both parts. After that, the seconds are replaced when the
        // minutes match and the seconds are lower, and both are replaced when the minutes are
        // lower.
        if (!PlayerPrefs.HasKey("CarMinutes" + PlayerPrefs.GetInt("LevelID").ToString())) {
            PlayerPrefs.SetFloat("CarMinutes" + PlayerPrefs.GetInt("LevelID").ToString(), minutes);
        }
        if (!PlayerPrefs.HasKey("CarSeconds" + PlayerPrefs.GetInt("LevelID").ToString())) {
            PlayerPrefs.SetFloat("CarSeconds" + PlayerPrefs.GetInt("LevelID").ToString(), seconds);
        } else {
            if (PlayerPrefs.GetFloat("CarMinutes" + PlayerPrefs.GetInt("LevelID").ToString()) == minutes) {
                if (PlayerPrefs.GetFloat("CarSeconds" + PlayerPrefs.GetInt("LevelID").ToString()) != seconds) {
                    if (PlayerPrefs.GetFloat("CarSeconds" + PlayerPrefs.GetInt("LevelID").ToString()) > seconds) {
                        PlayerPrefs.SetFloat("CarSeconds" + PlayerPrefs.GetInt("LevelID").ToString(), seconds);
                    }
                }
            }
            if (PlayerPrefs.GetFloat("CarMinutes" + PlayerPrefs.GetInt("LevelID").ToString()) > minutes) {
                PlayerPrefs.SetFloat("CarMinutes" + PlayerPrefs.GetInt("LevelID").ToString(), minutes);
                PlayerPrefs.SetFloat("CarSeconds" + PlayerPrefs.GetInt("LevelID").ToString(), seconds);
            }
        }
        
        // Adds 10 for a rating of 2 or more, 10 more for a clock of one minute or less, and then
        // 50, 75 or 100 by LevelID tier; ids of 20 and above get no tier bonus. LevelID 12 at 0:45
        // with 3 stars adds 95.
        if (PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelID")) >= 2) {
            bonusCash += 10;
        }
        if (minutes == 1 && seconds == 0) {
            bonusCash += 10;
        } else
      if (minutes == 0 && seconds <= 59) {
            bonusCash += 10;
        }
        if (PlayerPrefs.GetInt("LevelID") < 10) {
            bonusCash += 50;
        } else if (PlayerPrefs.GetInt("LevelID") >= 10 && PlayerPrefs.GetInt("LevelID") < 15) {
            bonusCash += 75;
        }
        else if (PlayerPrefs.GetInt("LevelID") >= 15 && PlayerPrefs.GetInt("LevelID") < 20) {
            bonusCash += 100;
        }
        PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins")+ bonusCash);
    }

    /// <summary>
    /// Shows the star object that matches the stored rating: 3 shows stars[0], 2 shows stars[1] and
    /// 1 shows stars[2]. A rating of 0 deactivates stars[3].
    /// </summary>
    public void showLevelComptAchievment() {
        if (PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelID")) == 3) {
            stars[0].SetActive(true);
        } else if (PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelID")) == 2) {
            stars[1].SetActive(true);
        } else if (PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelID")) == 1) {
            stars[2].SetActive(true);
        } else if (PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelID")) == 0) {
            stars[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelID")) >= 2) {
            // levcp[0] shows $10 for a rating of 2 or more, and levcp[1] shows $10 only for a
            // rating of 3.
            levcp[0].text = "$ 10";
        } else {
            levcp[0].text = "$ 0";
        }
        if (PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelID")) == 3) {
            levcp[1].text = "$ 10";
        } else {
            levcp[1].text = "$ 0";
        }
        if (PlayerPrefs.GetInt("LevelID") < 10) {
            levcp[2].text = "$ 50";
        } else if (PlayerPrefs.GetInt("LevelID") >= 10 && PlayerPrefs.GetInt("LevelID") < 15) {
            levcp[2].text = "$ 75";
        }
        else if (PlayerPrefs.GetInt("LevelID") >= 15 && PlayerPrefs.GetInt("LevelID") < 20) {
            levcp[2].text = "$ 100";
        }
        // Shows bonusCash as it stands after any LevelComptBonus additions.
        levcp[3].text = "$ " + bonusCash;
    }

    /// <summary>
    /// Marks the amounts "X 2" and shows twice totalBonus, then adds totalBonus to "Tcoins" once
    /// more. After showBonus has run, the stored balance has gained 2 × totalBonus in all. In mode
    /// 1, totalBonus stays as showBonus left it.
    /// </summary>
    public void showDoubleReward()
    {
        rewardsTxt.text = "$ " + bonusCash + " X 2";

        if (PlayerPrefs.GetInt("Mode") == 2)
        {
            if (PlayerPrefs.GetInt("LevelIDTIME") > 9 && PlayerPrefs.GetInt("LevelIDTIME") < 20)
            {
                totalBonus = bonusCash + (int)(((minutes * 60) + seconds) * 20);
                damageTxt.text = "$ " + ((int)(((minutes * 60) + seconds) * 20)) + " X 2";
            }

            else if (PlayerPrefs.GetInt("LevelIDTIME") > 19)
            {
                damageTxt.text = "$ " + (PlayerPrefs.GetInt("tspeed") * 20) + " X 2";
                totalBonus = bonusCash + (PlayerPrefs.GetInt("tspeed") * 20);
            }
            else
            {
                // Uses min1/sec1 as showBonus left them, which may already be the margin rather
                // than the target.
                totalBonus = bonusCash + (int)(((min1 * 60) + sec1) * 100);
                damageTxt.text = "$ " + (int)(Mathf.Abs((min1 * 60) + sec1) * 100) + " X 2";
            }
        }

        totalBonusTxt.text = "$ " + totalBonus * 2;
        PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + totalBonus);
    }
}
