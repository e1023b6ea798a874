/*
 * Shows a failure message on LevCrTxt chosen by the stored LevelIDTIME, in bands of ten. Below 10
 * (negatives included) it gives the "time's up" text, 10–19 the "not fast enough" text and 20–29
 * the "maintain speed" text. At 30 or more the text is left as it is. Start sets it once and
 * Update repeats the check every frame, so a changed level ID shows at once; for example, 15 gives
 * the second message.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCrashTxt : MonoBehaviour
{
    public Text LevCrTxt;

    private void Start()
    {
        if (PlayerPrefs.GetInt("LevelIDTIME") < 10)
        {
            LevCrTxt.text = "Uh Oh! Looks like your time’s up!";
        }
        else if (PlayerPrefs.GetInt("LevelIDTIME") > 9 && PlayerPrefs.GetInt("LevelIDTIME") < 20)
        {
            LevCrTxt.text = "Oops! You weren’t fast enough!";
        }
        else if (PlayerPrefs.GetInt("LevelIDTIME") > 19 && PlayerPrefs.GetInt("LevelIDTIME") < 30)
        {
            LevCrTxt.text = "Oh No! You didn’t maintain speed!";
        }
    }

    private void Update()
    {
        if (PlayerPrefs.GetInt("LevelIDTIME") < 10)
        {
            LevCrTxt.text = "Uh Oh! Looks like your time’s up!";
        }
        else if (PlayerPrefs.GetInt("LevelIDTIME") > 9 && PlayerPrefs.GetInt("LevelIDTIME") < 20)
        {
            LevCrTxt.text = "Oops! You weren’t fast enough!";
        }
        else if (PlayerPrefs.GetInt("LevelIDTIME") > 19 && PlayerPrefs.GetInt("LevelIDTIME") < 30)
        {
            LevCrTxt.text = "Oh No! You didn’t maintain speed!";
        }
    }
}
