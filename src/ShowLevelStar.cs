/*
 * Shows one of four star objects for the level numbered index, based on the rating stored under
 * "Level" plus index. Rating 3 shows Stars[0], 2 shows Stars[1], 1 shows Stars[2] and 0 shows
 * Stars[3]; the other three are hidden each time. A missing key reads as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowLevelStar : MonoBehaviour {

    public GameObject[] Stars;
    public int index;
	// Use this for initialization
	void Start () {
        // Only the pass where i equals index acts. An index outside 0 to 19, or a stored rating
        // outside 0 to 3, leaves the stars as they were set in the scene.
        for (int i = 0; i < 20; i++)
        {
            if (PlayerPrefs.GetInt("Level" + i) == 3 && i == index)
            {
                Stars[0].SetActive(true);
                Stars[1].SetActive(false);
                Stars[2].SetActive(false);
                Stars[3].SetActive(false);
            }

            else if(PlayerPrefs.GetInt("Level" + i) == 2 && i == index)
            {
                Stars[0].SetActive(false);
                Stars[1].SetActive(true);
                Stars[2].SetActive(false);
                Stars[3].SetActive(false);
            }

            else if (PlayerPrefs.GetInt("Level" + i) == 1 && i == index)
            {
                Stars[0].SetActive(false);
                Stars[1].SetActive(false);
                Stars[2].SetActive(true);
                Stars[3].SetActive(false);
            }

            else if(PlayerPrefs.GetInt("Level" + i) == 0 && i == index)
            {
                Stars[0].SetActive(false);
                Stars[1].SetActive(false);
                Stars[2].SetActive(false);
                Stars[3].SetActive(true);
            }
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
