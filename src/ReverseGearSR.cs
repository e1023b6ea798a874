/*
 * Toggles a shared reverse-gear flag from a UI button and swaps the button's sprite: gearSP[1]
 * while reverse is on and gearSP[0] while it is off. Presses are ignored while LevelManager
 * reports the pause menu, level complete or level failed. showReverse and showReverseButton do the
 * same thing. Start finds the BikeControl object and caches its Rigidbody.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ReverseGearSR : MonoBehaviour {

    /// <summary>
    /// Static, so every instance sees one value, and it keeps that value across scene loads unless
    /// something resets it.
    /// </summary>
    public static bool isReverseGear;
    public Sprite[] gearSP;
    public GameObject playerObj;
    Rigidbody rigid;

    // Use this for initialization
    void Start() {
        playerObj = FindObjectOfType<BikeControl>().gameObject;       
        rigid = playerObj.GetComponent<Rigidbody>();
    }

    public void showReverse()
    {
        // gearSP needs at least two sprites, and the object needs a Button component.
        if (LevelManager.StaticInstance.isPauseMenu == false && LevelManager.StaticInstance.isLevelComplete == false && LevelManager.StaticInstance.isLevelFailed == false)
        {
            if (isReverseGear == false)
            {
                gameObject.GetComponent<Button>().image.sprite = gearSP[1];
                isReverseGear = true;

            }

            else
            {
                gameObject.GetComponent<Button>().image.sprite = gearSP[0];
                isReverseGear = false;

            }
        }
    }

    public void showReverseButton()
    {
        if (LevelManager.StaticInstance.isPauseMenu == false && LevelManager.StaticInstance.isLevelComplete == false && LevelManager.StaticInstance.isLevelFailed == false)
        {
            if (isReverseGear == false)
            {
                gameObject.GetComponent<Button>().image.sprite = gearSP[1];
                isReverseGear = true;
            }

            else
            {
                gameObject.GetComponent<Button>().image.sprite = gearSP[0];
                isReverseGear = false;

            }
        }
    }
}
