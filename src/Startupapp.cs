using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
/// <summary>
/// Steps through a start-up countdown. Each star callback shows the next counter object and hides
/// this one, while onGOCompt clears the static isStartupShow flag and hides this one without
/// showing another.
/// </summary>
public class Startupapp : MonoBehaviour {
    public static bool isStartupShow;
    public GameObject newxtcounterObj;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void onStar3Compt()
    {
        newxtcounterObj.SetActive(true);
        gameObject.SetActive(false);
    }
    public void onStar2Compt()
    {
        newxtcounterObj.SetActive(true);
        gameObject.SetActive(false);
    }
    public void onStar1Compt()
    {
        newxtcounterObj.SetActive(true);
        gameObject.SetActive(false);
    }
    public void onGOCompt()
    {
        isStartupShow=false;
        
        gameObject.SetActive(false);
    }
}
