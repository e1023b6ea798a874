/*
 * Picks the trophy for the level timer. Start looks up this level's gold, silver and bronze limits
 * in seconds using the "LevelIDTIME" preference. Each frame, Update turns ParkingDestination's
 * minutes and seconds into whole seconds, compares them with those limits, and shows one trophy or
 * none. The tier is also stored in the static beatTimeCounter, and the silver and bronze tiers
 * write their limit into bestTime. All of this stops while levComptObj is active.
 */
using UnityEngine;
using UnityEngine.UI;
public class BeatTimeTrophy : MonoBehaviour
{

    ParkingDestination parkDestObj;
    public GameObject goldtrophy;
    public GameObject silvertrophy;
    public GameObject bronzetrophy;
    public Text bestTime;
    /// <summary>
    /// Indexed by the "LevelIDTIME" preference, so each array needs an entry at that index; values
    /// are whole seconds.
    /// </summary>
    public int[] goldTime, silverTime, bronzeTime;
    private int goldTM, silverTM, bronzeTM;
    /// <summary>
    /// Static, so shared by every instance: 1 gold, 2 silver, 3 bronze, 0 none.
    /// </summary>
    public static int beatTimeCounter;
    public GameObject levComptObj;
    // Use this for initialization
    void Start()
    {
        parkDestObj = FindObjectOfType<ParkingDestination>();

        goldTM = goldTime[PlayerPrefs.GetInt("LevelIDTIME")];
        silverTM = silverTime[PlayerPrefs.GetInt("LevelIDTIME")];
        bronzeTM = bronzeTime[PlayerPrefs.GetInt("LevelIDTIME")];
    }

    // Update is called once per frame
    void Update()
    {

        // The cast drops fractions: 1 minute 12.8 seconds gives 72.
        int s = (int)(parkDestObj.minutes * 60 + parkDestObj.seconds);
        // Once the level-complete object is active, the last trophy, text and counter stay as they
        // were.
        if (levComptObj.activeSelf != true)
        {
            // The gold tier leaves bestTime untouched.
            if (s <= goldTM)
            {
                goldtrophy.SetActive(true);
                silvertrophy.SetActive(false);
                bronzetrophy.SetActive(false);
                beatTimeCounter = 1;

            }
            else if (s > goldTM && s <= silverTM)
            {
                goldtrophy.SetActive(false);
                silvertrophy.SetActive(true);
                bronzetrophy.SetActive(false);
                
                // Formats the limit as minutes and seconds: 45 gives "00:45", 75 gives "1:15",
                // with minutes not zero-padded.
                if (silverTM < 60)
                    bestTime.text = "00:" + silverTM.ToString("00");
                else
                    bestTime.text = "" + silverTM / 60 + ":" + (silverTM % 60).ToString("00");
               beatTimeCounter = 2;
            }
            else if (s > silverTM && s <= bronzeTM)
            {
                goldtrophy.SetActive(false);
                silvertrophy.SetActive(false);
                bronzetrophy.SetActive(true);
                bestTime.text = "" + bronzeTM;
                if (bronzeTM < 60)
                    bestTime.text = "00:" + bronzeTM.ToString("00");
                else
                    bestTime.text = "" + bronzeTM / 60 + ":" + (bronzeTM % 60).ToString("00");
                beatTimeCounter = 3;

            }
            else if (s > bronzeTM)
            {
                goldtrophy.SetActive(false);
                silvertrophy.SetActive(false);
                bronzetrophy.SetActive(false);
                beatTimeCounter = 0;
            }
        }
    }
}
