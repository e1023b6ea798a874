/*
 * When the object tagged Player enters this trigger, it shows the failed panel and hides the
 * controls. After half a second it freezes time and destroys the BikeControl object found at
 * Start.
 */
using UnityEngine;

public class LevelCrashed : MonoBehaviour
{
    public GameObject levelFailed;

    public BikeControl mycarController;

    public GameObject controllObj;

    private void Start()
    {
        mycarController = FindObjectOfType<BikeControl>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            levelFailed.SetActive(true);
            controllObj.SetActive(false);
            // Invoke runs on scaled time, so the delay has to finish before timeScale is set to
            // zero.
            Invoke("showPromptDelay", 0.5f);
            Debug.Log("Crashed : " + gameObject.name);
        }
    }

    private void showPromptDelay()
    {
        Time.timeScale = 0f;
        Destroy(mycarController.gameObject);
    }
}
