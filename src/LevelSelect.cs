/*
 * Drives the level-select screen. Start hides lock icons and shows trophies from the saved
 * progress of the current mode. LoadLevel saves the chosen level ID and starts loading the scene
 * for its ten-level group. Level mode and time mode keep separate progress and ID keys.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class LevelSelect : MonoBehaviour {

	public GameObject[] Locks;
	public GameObject[] LevTrophys;
	public GameObject loadingObj;
	int temp;

	public GameObject[] trophy;
	public Text[] bestTime;

	void Awake () {
		
		
	}
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("Mode") == 1) { // for levels mode
			temp=PlayerPrefs.GetInt("LevelNum");
			// Hides Locks[i] for each i below the saved count, so LevelNum 3 unlocks entries 0, 1
			// and 2. The last pass, where i equals temp, does nothing.
			for (int i=0; i <= temp; i++) {
				if(temp>i)
				{
					Locks[i].SetActive(false);

				}
			}
		} else if (PlayerPrefs.GetInt ("Mode") == 2) { // for time mode
			temp=PlayerPrefs.GetInt("LevelNumTM");
			for (int i=0; i <= temp; i++) {
				if(temp>i)
				{
					Locks[i].SetActive(false);
				}
			}

			// Trophy markers appear for the first temp minus 1 levels, so a LevelNumTM of 3 shows
			// entries 0 and 1.
			for (int i=0; i <temp-1; i++) {
				if(temp>i)
				{
					LevTrophys[i].SetActive(true);
				}
			}
			Debug.Log("trophycount :"+PlayerPrefs.GetInt ("Lev" + 0));
			
			for(int i=0; i<10;i++)
			{
				// Lev0 to Lev9 hold a tier of 1 to 3 that picks child 0 to 2, and any other value
				// shows nothing.
				if(PlayerPrefs.GetInt("Lev"+i)==1)
				{
					trophy[i].transform.GetChild(0).gameObject.SetActive(true);

				}else if(PlayerPrefs.GetInt("Lev"+i)==2)
				{
					trophy[i].transform.GetChild(1).gameObject.SetActive(true);
				}else if(PlayerPrefs.GetInt("Lev"+i)==3)
				{
					trophy[i].transform.GetChild(2).gameObject.SetActive(true);
				}
				
			}
		}

		
	}

	//Load specific levels
	public void LoadLevel(int id)
	{
		if (PlayerPrefs.GetInt ("Mode") == 1) { // for level mode
			PlayerPrefs.SetInt("LevelID",id);
			loadingObj.SetActive(true);
			if(id<10)
			{
				// Random.Range with int arguments excludes the maximum, so these calls always
				// return 1, 3 and 5.
				SceneManager.LoadSceneAsync(Random.Range (1,2));
			} 
			else if(id>=10 && id<20)
			{
				SceneManager.LoadSceneAsync(Random.Range (3,4));
			}
			else if(id>=20)
			{
				SceneManager.LoadSceneAsync(Random.Range (5,6));
			}
			
		}else if(PlayerPrefs.GetInt ("Mode") == 2)
		{
			PlayerPrefs.SetInt("LevelIDTIME",id);
			loadingObj.SetActive(true);
			if(id<10)
			{
				SceneManager.LoadSceneAsync(1);
			} 
			else if(id>=10 && id<20)
			{
				SceneManager.LoadSceneAsync(2);
			}
			else if(id>=20) 
			{
				SceneManager.LoadSceneAsync(3);
			}
		}
	}
	public void LevCounter(int counter)
	{
		PlayerPrefs.SetInt("LevCount",counter);
	}
}
