/*
 * Runs one riding level. On scene load it reads the saved mode and level IDs from PlayerPrefs and
 * turns on the matching track, level object, finish marker, car and challenge props. It then
 * places the bike at its spawn point and fills in the HUD text. Each frame it handles the Escape
 * key, refreshes the distance, checkpoint and speed readouts, and copies the pause, complete and
 * failed panel states into public flags. Button handlers pause and resume through Time.timeScale
 * and AudioListener.pause, and the next, retry and home handlers add the elapsed seconds to the
 * saved play time before loading another scene. Static fields carry ad flags and a retry counter
 * across those reloads, and Start uses them up on the next load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms.GameCenter;

public class LevelManager : MonoBehaviour {

	/// <summary>
	/// Assigned only while null, so the first LevelManager to run Awake keeps it. The minimap reads
	/// spawn and end points through it.
	/// </summary>
	public static LevelManager StaticInstance;
	/// <summary>
	/// Indexed by level ID (LevelID or LevelIDTIME) to give each level's spawn transform. EndPos
	/// and AllLevels use the same index.
	/// </summary>
	public Transform[] PlayerPos;
	public Transform[] EndPos;
	public GameObject[] AllLevels;
	/// <summary>
	/// Indexed by the saved CarID. Awake activates only the chosen entry.
	/// </summary>
	public GameObject[] AllCars;
	[HideInInspector]
	public Transform playerCar;
	public GameObject levcomptObj;
	public GameObject pauseMenuObj;
	public GameObject levFailedObj;
	[HideInInspector]
	public bool isPauseMenu;
	[HideInInspector]
	public bool isLevelComplete;
	[HideInInspector]
	public bool isLevelFailed;
	[HideInInspector]
	public BikeControl  PlayerSrObj;

	public GameObject soundMenuObj;
	public DOTweenAnimation pauseAnim;
	public DOTweenAnimation soundAnim;
	public UnityEngine.UI.Text LevelNoText;

	

	public GameObject track1;
	public GameObject track2;
	public GameObject obstacles;

	public GameObject Controller;

	public UnityEngine.UI.Text DistanceTxt;

	public bool isReadytoGo;
	public bool isSeatBeltON;
	public DOTweenAnimation SeatBeltAnim;
	public DOTweenAnimation startEngineAnim;
	public UnityEngine.UI.Image startEnBtnImg;
	public Sprite startEnBtnSprite;

	public GameObject FreemodeStand;
	/// <summary>
	/// Static, so it keeps counting retries across scene reloads. RetryLev increments it, and
	/// RetryLev or Start shows an ad and resets it once it reaches 2.
	/// </summary>
	public static int counter;

	public GameObject loadingObj;


	public GameObject healthObj;

	/// <summary>
	/// Time.time captured in Awake. The next, retry and home handlers add Time.time minus this
	/// value to the saved TimeSpend.
	/// </summary>
	float startTime;


	public GameObject finishedObj;

	public UnityEngine.UI.Text energytext;
	public Transform timetrap;
	public Transform speedrap;
	public GameObject speederObj,speedshowObj;
	public UnityEngine.UI.Text totalspeedText;

	public UnityEngine.UI.Text totalChkPoint;
	public UnityEngine.UI.Text currentChkPoint;
	/// <summary>
	/// Update copies this public counter into currentChkPoint every frame.
	/// </summary>
	public int currentChkCounter;
	public UnityEngine.UI.Text objectivetext;

	public GameObject SteerBtnleft,SteerBtnright,brakeObj;
	/// <summary>
	/// Empty object created in Start that remembers the brake button's starting position.
	/// </summary>
	GameObject brakeposObj;

	/// <summary>
	/// Set when leaving from the level-complete panel and read in the next scene's Start to show
	/// one interstitial. They are static so they survive the scene load.
	/// </summary>
	public static bool isFromLevelComptNext;
	public static bool isFromLevelComptRetry;
	public static bool isFromLevelComptHome;


	public ParkingDestination parkFinishedObj;
	public GameObject doublerewardObj;

	void Awake()
	{
		// Audio stays paused until LetsPlayNow, startEngineButton or ResumeMenu unpauses it.
		AudioListener.pause = true;
		
		if (StaticInstance == null) {
			StaticInstance = this;
		}


		//Mode of Game
		if (PlayerPrefs.GetInt ("Mode") == 1) { // for levels mode
			// Level IDs 5 to 9, 15 to 19 and 25 and up use the second track with obstacles, and
			// all others use the first. For example, LevelID 7 gives track2 and 12 gives track1.
			if ((PlayerPrefs.GetInt ("LevelID") > 4 && PlayerPrefs.GetInt ("LevelID") < 10) ||
			    (PlayerPrefs.GetInt ("LevelID") > 14 && PlayerPrefs.GetInt ("LevelID") < 20) ||
			    (PlayerPrefs.GetInt ("LevelID") > 24)) {
				track1.SetActive (false);
				track2.SetActive (true);
				obstacles.SetActive(true);
				
			} else {
				track2.SetActive (false);
				obstacles.SetActive (false);
				track1.SetActive (true);
			}
		} else if (PlayerPrefs.GetInt ("Mode") == 2) { // for time mode
			// Same split as level mode, keyed by LevelIDTIME instead.
			if ((PlayerPrefs.GetInt ("LevelIDTIME") > 4 && PlayerPrefs.GetInt ("LevelIDTIME") < 10) ||
			    (PlayerPrefs.GetInt ("LevelIDTIME") > 14 && PlayerPrefs.GetInt ("LevelIDTIME") < 20) ||
			    (PlayerPrefs.GetInt ("LevelIDTIME") > 24)) {
				track1.SetActive (false);
				track2.SetActive (true);
				obstacles.SetActive(true);
			} else {
				track2.SetActive (false);
				obstacles.SetActive (false);
				track1.SetActive (true);
			}
			//Time Trap
			if(PlayerPrefs.GetInt ("LevelIDTIME") >9 && PlayerPrefs.GetInt ("LevelIDTIME") <20 && timetrap!=null)
			{
				// Checkpoint-trap challenges are IDs 10 to 19, and the child index is the ID minus
				// 10, so ID 13 enables child 3. The trap therefore needs ten children.
				timetrap.GetChild(PlayerPrefs.GetInt ("LevelIDTIME")-10).gameObject.SetActive (true);
			}
			if(PlayerPrefs.GetInt ("LevelIDTIME") >19 && PlayerPrefs.GetInt ("LevelIDTIME") <30 && speedrap!=null)
			{
				// Speed challenges are IDs 20 to 29, mapped the same way, so ID 24 enables
				// speedrap child 4.
				speedrap.GetChild(PlayerPrefs.GetInt ("LevelIDTIME")-20).gameObject.SetActive (true);
			}
			
		}

		//Hide the Health Bar in free mode

		if (PlayerPrefs.GetInt ("Mode") == 3) { // for the free mode
			healthObj.SetActive (false);
		}

		// Everything is switched off first so that only the selected level stays active, whatever
		// was left enabled in the scene.
		for (int i =0; i < AllLevels.Length; i++) {
			AllLevels [i].SetActive (false);
		}

		for (int i =0; i < AllLevels.Length; i++) {
			// This loop indexes EndPos with AllLevels.Length, so EndPos needs at least as many
			// entries as AllLevels.
			EndPos [i].gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Mode") == 1) { // for level mode
			// In free mode (3) neither branch runs, so no level or end marker is switched on. The
			// saved IDs must lie inside the array bounds.
			AllLevels [PlayerPrefs.GetInt ("LevelID")].SetActive (true);
			EndPos [PlayerPrefs.GetInt ("LevelID")].gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("Mode") == 2) { // for time mode
			AllLevels [PlayerPrefs.GetInt ("LevelIDTIME")].SetActive (true);
			EndPos [PlayerPrefs.GetInt ("LevelIDTIME")].gameObject.SetActive (true);
		}
		// The car is chosen in every mode, free mode included.
		AllCars [PlayerPrefs.GetInt ("CarID")].SetActive (true);

		ReverseGearSR.isReverseGear = false;
		// PlayerPrefs.GetFloat returns 0 for an unset key, so the volume is silent until a
		// SoundVol value has been saved.
		AudioListener.volume = PlayerPrefs.GetFloat ("SoundVol");

		startTime = Time.time;

		// Resets the speed-challenge value that Update shows once LevelIDTIME is above 19.
		PlayerPrefs.SetInt("tspeed",0);
	}

	// Use this for initialization
	void Start () {
		// A BikeControl must exist in the scene when Start runs, because its transform is read
		// straight from the search result.
		playerCar = FindObjectOfType<BikeControl>().transform;
		PlayerSrObj = FindObjectOfType<BikeControl> ();
		parkFinishedObj = FindObjectOfType<ParkingDestination> ();
		//This is for the inter ad on Reward Buttons
		if (isFromLevelComptRetry) {
			adMobManager.myAdmobInstance.ShowInterAdNext();
			isFromLevelComptRetry = false;
		}
		if (isFromLevelComptNext) {
			adMobManager.myAdmobInstance.ShowInterAdNext();
			isFromLevelComptNext = false;
		}
		isFromLevelComptHome = false;
		//generates the bike at level start positions	
		if (PlayerPrefs.GetInt ("Mode") == 1) { // for level mode

			if(playerCar!=null)
			{
				playerCar.position = PlayerPos[PlayerPrefs.GetInt("LevelID")].position;
		        // Copies the spawn point's full rotation through its Euler angles.
		        playerCar.rotation = Quaternion.Euler(PlayerPos[PlayerPrefs.GetInt("LevelID")].eulerAngles.x,PlayerPos[PlayerPrefs.GetInt("LevelID")].eulerAngles.y,PlayerPos[PlayerPrefs.GetInt("LevelID")].eulerAngles.z);
			}
			
			FreemodeStand.SetActive (false);
			// Level mode labels the bar ENERGY and time mode labels it FUEL. Free mode keeps
			// whatever text the scene already has.
			energytext.text = "ENERGY";
		} else if (PlayerPrefs.GetInt ("Mode") == 2) { // for time mode
			if(playerCar!=null)
			{
				playerCar.position = PlayerPos[PlayerPrefs.GetInt("LevelIDTIME")].position;
				playerCar.rotation = Quaternion.Euler(PlayerPos[PlayerPrefs.GetInt("LevelIDTIME")].eulerAngles.x,PlayerPos[PlayerPrefs.GetInt("LevelIDTIME")].eulerAngles.y,PlayerPos[PlayerPrefs.GetInt("LevelIDTIME")].eulerAngles.z);
			}
			
			FreemodeStand.SetActive (false);
			energytext.text = "FUEL";
		}

		//Finish Mission Tab
		if (PlayerPrefs.GetInt ("Mode") == 1) { // for level mode
			// finishedObj has one child per level, picked by the same ID as the level.
			finishedObj.transform.GetChild(PlayerPrefs.GetInt("LevelID")).gameObject.SetActive(true);
		} else if (PlayerPrefs.GetInt ("Mode") == 2) { // for time mode
			finishedObj.transform.GetChild(PlayerPrefs.GetInt("LevelIDTIME")).gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt ("Mode") == 1) { // for level mode
			// The shown number is the ID plus one, zero-padded below ten. LevelID 3 shows STAGE -
			// 04 and LevelID 9 shows STAGE - 10.
			if(PlayerPrefs.GetInt ("LevelID") < 9){
				LevelNoText.text="STAGE - "+ "0"+(PlayerPrefs.GetInt ("LevelID")+1).ToString(); 
			}else {
				LevelNoText.text="STAGE - "+"" +(PlayerPrefs.GetInt ("LevelID")+1).ToString(); 
			}
		} else if (PlayerPrefs.GetInt ("Mode") == 2) { // for time mode
			if(PlayerPrefs.GetInt ("LevelIDTIME")<9){
				LevelNoText.text="STAGE - "+ "0"+(PlayerPrefs.GetInt ("LevelIDTIME")+1).ToString(); 
			}else {
				LevelNoText.text="STAGE - "+ ""+(PlayerPrefs.GetInt ("LevelIDTIME")+1).ToString(); 
			}
		}

		// The checkpoint total is the trap child's own child count, so 4 children show 4.
		if(timetrap!=null && totalChkPoint!=null && PlayerPrefs.GetInt ("Mode") == 2 && PlayerPrefs.GetInt ("LevelIDTIME") >9 && PlayerPrefs.GetInt ("LevelIDTIME") <20)
			totalChkPoint.text=""+(timetrap.GetChild(PlayerPrefs.GetInt ("LevelIDTIME")-10).childCount);

		if(objectivetext!=null)
		{
			// Chooses the objective by LevelIDTIME in every mode: 0 to 9 race the clock, 10 to 19
			// are checkpoints, 20 and up are speed. An unset key reads as 0 and gives the first
			// text.
			if(PlayerPrefs.GetInt ("LevelIDTIME")<10)
			{
				objectivetext.text="Race Against the Clock! \nReach the finish line before your time is up!\n";

			}else if(PlayerPrefs.GetInt ("LevelIDTIME")>9 && PlayerPrefs.GetInt ("LevelIDTIME")<20)
			{
				objectivetext.text="Ride fast to gain time at every checkpoint!";
			}else if(PlayerPrefs.GetInt ("LevelIDTIME") >19 )
			{
				objectivetext.text="Maintain your Bike Speed to Clear the Level Successfully!";
			}

			

		}


		// Keeps the brake button's starting position so Update can move it back when the steering
		// buttons are shown again. Without steer buttons (Controll not 2), the brake takes the
		// left steer button's place.
		brakeposObj=new GameObject();
		brakeposObj.transform.position=brakeObj.transform.position;
		if(PlayerPrefs.GetInt("Controll")!=2){
			SteerBtnleft.SetActive(false);
			SteerBtnright.SetActive(false);
			brakeObj.transform.position=SteerBtnleft.transform.position;
		}
		
		
		//achievements for travelled distance
		if(Social.localUser.authenticated && PlayerPrefs.GetInt("TravelledDistance")>=10000)
		{
			// Each achievement is reported at 100 percent every time Start runs with its threshold
			// met, and the callbacks ignore the result.
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_DISTANCE_1",100f, (bool success) => {
			});
		}
		if(UnityEngine.Social.localUser.authenticated && PlayerPrefs.GetInt("TravelledDistance")>=20000)
		{
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_DISTANCE_2",100f, (bool success) => {
			});
		}
		
		//this is for when u clear certain no. of levels 
		if(UnityEngine.Social.localUser.authenticated && PlayerPrefs.GetInt("LevCount")>=10)
		{
			
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVELS_1",100f, (bool success) => {
			});
		}
		if(UnityEngine.Social.localUser.authenticated && PlayerPrefs.GetInt("LevCount")>=20)
		{
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVELS_2",100f, (bool success) => {
			});
		}
		if(UnityEngine.Social.localUser.authenticated && PlayerPrefs.GetInt("LevCount")>=29)
		{
			
			
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVELS_3",100f, (bool success) => {
			});
		}

		// Shows an ad when the static retry counter has reached 2, then resets it. The ads key set
		// here is cleared to 0 by Update on the next frame.
		if(counter>=2){
			PlayerPrefs.SetInt("ads",counter);
			chart_Ads.chart_AdsInstance.ShowAds();
			counter=0;
		}

	}

	// Update is called once per frame
	void Update () {

		//input functions to handle pause menu
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape closes the sound menu first, then resumes from pause, and pauses only when
			// neither the complete nor the failed panel is open.
			if (soundMenuObj.activeSelf)
				OptionMenu ();
			else if (pauseMenuObj.activeSelf)
				ResumeMenu ();
			else if (!levcomptObj.activeSelf && !levFailedObj.activeSelf)
				PauseMenu1 ();
		}

		// Runs even while timeScale is 0, so the distance text stays current during pause.
		ShowDisGear ();
		//reset the ads counter
		if(PlayerPrefs.GetInt("ads")>=1)
		{
			PlayerPrefs.SetInt("ads",0);
		}

		if(currentChkPoint!=null)
			currentChkPoint.text=""+currentChkCounter;

		// Reapplied every frame so a ControllMenu toggle takes effect at once. Mode 2 shows the
		// steer buttons and returns the brake to its saved spot.
		if(PlayerPrefs.GetInt("Controll")==2){
			SteerBtnleft.SetActive(true);
			SteerBtnright.SetActive(true);
			brakeObj.transform.position=brakeposObj.transform.position;
		}else{
			SteerBtnleft.SetActive(false);
			SteerBtnright.SetActive(false);
			brakeObj.transform.position=SteerBtnleft.transform.position;
		}

		// Speed Challenge
		if(PlayerPrefs.GetInt ("LevelIDTIME") >19 )
		{
			// Runs in every mode once LevelIDTIME is above 19, so totalspeedText must be assigned
			// then.
			totalspeedText.text=""+PlayerPrefs.GetInt("tspeed");
		}
		// Derived from panel visibility each frame, so these flags follow the panels without
		// separate bookkeeping.
		isPauseMenu = pauseMenuObj.activeSelf;
		isLevelComplete = levcomptObj.activeSelf;
		isLevelFailed = levFailedObj.activeSelf;

	}
	/// <summary>
	/// Asks the parking destination found in Start to show its doubled reward, then opens the
	/// double-reward panel.
	/// </summary>
	public void DoubleReward()
	{
		parkFinishedObj.showDoubleReward ();
		doublerewardObj.SetActive (true);

	}
	/// <summary>
	/// Advances the saved level ID, adds this run's time to TimeSpend and loads the scene for the
	/// new ID. When called from the complete panel, it also marks an interstitial as due.
	/// </summary>
	public void NextLev()
	{
		//increment for levels

		if(PlayerPrefs.GetInt("Mode")==1)
		{
			// In level mode the ID goes up by one below 29; the last level, 29, wraps to 0.
			if(PlayerPrefs.GetInt("LevelID")<29)
				PlayerPrefs.SetInt("LevelID", PlayerPrefs.GetInt("LevelID")+1);
		    else
		       PlayerPrefs.SetInt("LevelID", 0 );
		}//For Time Mode
		else if(PlayerPrefs.GetInt("Mode")==2)
		{
			// Time mode steps through the three ten-level groups with the same last digit: 3 goes
			// to 13, 13 to 23, and 23 back to 3. IDs above 29 reset to 0.
			if(PlayerPrefs.GetInt("LevelIDTIME")<=29)
			{
				if(PlayerPrefs.GetInt("LevelIDTIME")<20)
				{
					PlayerPrefs.SetInt("LevelIDTIME", PlayerPrefs.GetInt("LevelIDTIME")+10 );
				}else
				{
					PlayerPrefs.SetInt("LevelIDTIME", PlayerPrefs.GetInt("LevelIDTIME")-20 );
				}
			}
		    else
		       PlayerPrefs.SetInt("LevelIDTIME", 0 );

			//for achievement incrementing upon level complete in time mode
			PlayerPrefs.SetInt ("LevCount",PlayerPrefs.GetInt ("LevCount")+1);		
		}
		PlayerPrefs.SetFloat ("TimeSpend", PlayerPrefs.GetFloat ("TimeSpend") + (Time.time - startTime));
		//ADMOB Up Counter when nxt lev
		if (levcomptObj != null) {
			if(levcomptObj.activeSelf){
				isFromLevelComptNext=true;
			}
			
		}
		// timeScale is global and outlives the scene load, so it is restored here in case the game
		// was paused.
		Time.timeScale = 1f;
		if (levcomptObj != null) {
			levcomptObj.SetActive (false);
		}
		loadingObj.SetActive (true);
		SoundController.Static.playBackSound ();
		//loading the scene on next level
		if(PlayerPrefs.GetInt("LevelIDTIME")<10)
		{
			SceneManager.LoadScene(1);
		}else if(PlayerPrefs.GetInt("LevelIDTIME")>9 && PlayerPrefs.GetInt("LevelIDTIME")<20 )
		{
			SceneManager.LoadScene(2);
		}else if(PlayerPrefs.GetInt("LevelIDTIME")>19 )
		{
			SceneManager.LoadScene(3);
		}
	}

	/// <summary>
	/// Reloads the scene for the current IDs without changing them.
	/// </summary>
	public void RetryLev()
	{
		Time.timeScale = 1f;
		//ADMOB upcount when retry
		if (levcomptObj != null && levcomptObj.activeSelf) {
			isFromLevelComptRetry=true;
		}else{
			// Retries made outside the complete panel count toward an ad. Every second one shows
			// it and resets the counter, and Update clears the ads key again.
			counter++;
			if(counter>=2){
				PlayerPrefs.SetInt("ads",counter);
				chart_Ads.chart_AdsInstance.ShowAds();
				counter=0;
			} 

		}
		if (levcomptObj != null) {
			levcomptObj.SetActive (false);
		}
		loadingObj.SetActive (true);
		SoundController.Static.playBackSound ();
		// Time is saved before the load, because startTime restarts in the new scene's Awake.
		PlayerPrefs.SetFloat ("TimeSpend", PlayerPrefs.GetFloat ("TimeSpend") + (Time.time - startTime));
		//loading the scene on next level
		if(PlayerPrefs.GetInt("LevelIDTIME")<10)
		{
			SceneManager.LoadScene(1);
		}else if(PlayerPrefs.GetInt("LevelIDTIME")>9 && PlayerPrefs.GetInt("LevelIDTIME")<20 )
		{
			SceneManager.LoadScene(2);
		}else if(PlayerPrefs.GetInt("LevelIDTIME")>19 )
		{
			SceneManager.LoadScene(3);
		}
	}

	/// <summary>
	/// Sets isReadytoGo so pausing works, lifts the audio pause from Awake, enables the controls
	/// and hides the objective panel by disabling the text's parent.
	/// </summary>
	public void LetsPlayNow()
	{
		isReadytoGo = true;
		AudioListener.pause = false;
		Controller.SetActive (true);
		if(objectivetext!=null)
			objectivetext.transform.parent.gameObject.SetActive (false);
	}

	//Clear or failed which ever comes first back to home
	public void BacktoHome()
	{
		// Restores timeScale first, since a frozen value would carry into the menu scene.
		Time.timeScale = 1f;
		isFromLevelComptHome = true;

		SoundController.Static.playBackSound ();
		//if level complete  save the time spend in level
		if (levcomptObj.activeSelf) {

			PlayerPrefs.SetFloat ("TimeSpend", PlayerPrefs.GetFloat ("TimeSpend") + (Time.time - startTime));
		
		}
		//if lev failed save the time spend in lev 
		if (levFailedObj.activeSelf) {
			PlayerPrefs.SetFloat ("TimeSpend", PlayerPrefs.GetFloat ("TimeSpend") + (Time.time - startTime));
		}
		//scene manager then goes back to MAINMENU(0)
		SceneManager.LoadScene (0);
	}

	//Back to home from Pause menu
	public void PausetoHome()
	{
		Time.timeScale = 1f;
		isFromLevelComptHome = true;
		SoundController.Static.playBackSound ();
		//if level complete or paused save the time spend in level
		if (levcomptObj.activeSelf || pauseMenuObj.activeSelf) {
			PlayerPrefs.SetFloat ("TimeSpend", PlayerPrefs.GetFloat ("TimeSpend") + (Time.time - startTime));
		}
		//if lev failed save the time spend in lev 
		if (levFailedObj.activeSelf) {
			PlayerPrefs.SetFloat ("TimeSpend", PlayerPrefs.GetFloat ("TimeSpend") + (Time.time - startTime));
		}
		//scene manager then goes back to MAINMENU(0)
		SceneManager.LoadScene (0);
	}

	//PauseMenu Resume level
	public void ResumeMenu()
	{
		Time.timeScale = 1f;
		pauseMenuObj.SetActive (false);
		Controller.SetActive (true);
		
		// Reapplies the saved SoundVol so any volume saved while paused takes effect.
		AudioListener.volume = PlayerPrefs.GetFloat ("SoundVol");
		// Plays the pause panel tween backwards to undo the DORestart in PauseMenu1.
		pauseAnim.DOPlayBackwards ();
		AudioListener.pause = false;
		SoundController.Static.PlayButtonClickSound ();
	
}

	//PauseMenu1
	public void PauseMenu1()
	{
		// Pausing is ignored until LetsPlayNow or startEngineButton sets isReadytoGo.
		if (isReadytoGo) {

			pauseMenuObj.SetActive (true);
			Controller.SetActive (false);
			pauseAnim.DORestart (false);	
			
			SoundController.Static.PlayButtonClickSound ();
			// A timeScale of 0 freezes time-driven movement, but Update still runs, so Escape can
			// resume.
			Time.timeScale = 0f;
			AudioListener.pause = true;
		}
	}

	//Game Music off
	public void gameSoundToOFF()
	{
		// GMusic and VSound store 1 for off and 0 for on.
		PlayerPrefs.SetInt ("GMusic",1);
		SoundController.Static.PlayButtonClickSound ();
	}
	//Game MUsic on
	public void gameSoundToON()
	{
		PlayerPrefs.SetInt ("GMusic",0);
		SoundController.Static.PlayButtonClickSound ();
	}

	//vehicles Sound off
	public void vehicleSoundToOFF()
	{
		PlayerPrefs.SetInt ("VSound",1);
		SoundController.Static.PlayButtonClickSound ();
	}
	//vehicles Sound on
	public void vehicleSoundToON()
	{
		PlayerPrefs.SetInt ("VSound",0);
		SoundController.Static.PlayButtonClickSound ();
	}

	/// <summary>
	/// Toggles the sound panel, playing its tween forward on open and backward on close. With no
	/// panel assigned, only the click sound plays.
	/// </summary>
	public void OptionMenu()
	{
		if (soundMenuObj != null) {
			if (soundMenuObj.activeSelf) {
				soundMenuObj.SetActive (false);
				soundAnim.DOPlayBackwards();
			} else {
				soundMenuObj.SetActive (true);
				soundAnim.DORestart (false);
			}

		}
		SoundController.Static.PlayButtonClickSound ();

	}


	/// <summary>
	/// Swaps the control scheme between 1 and 2. Any other value, including 0 for an unset key, is
	/// left as is, so Update keeps hiding the steer buttons.
	/// </summary>
	public void ControllMenu(){

		if (PlayerPrefs.GetInt ("Controll") == 1) {
			PlayerPrefs.SetInt ("Controll", 2);
		} else if (PlayerPrefs.GetInt ("Controll") == 2) {
			PlayerPrefs.SetInt ("Controll", 1);
		} 
		SoundController.Static.PlayButtonClickSound ();
	}
	public void ControllAnimMenu()
	{
	}
	//Start Engine press
	public void startEngineButton()
	{
		// Also marks the level ready, so pausing works after this just as after LetsPlayNow.
		isReadytoGo = true;
		//change sprite
		startEnBtnImg.sprite = startEnBtnSprite;
		// Killing the tween and resetting the scale to 1 stops the button wherever it was in its
		// animation.
		startEngineAnim.DOKill ();
		startEngineAnim.gameObject.transform.localScale = new Vector3 (1, 1, 1);
		SoundController.Static.playBackSound ();
		Time.timeScale = 1f;
		AudioListener.pause = false;
		SoundController.Static.PlayStartEngineSound();
	}

	//Seat Belt On
	public void SeatBeltButton()
	{
		isSeatBeltON = true;
		// Stops the belt button's tween and sets its scale back to 1, as startEngineButton does.
		SeatBeltAnim.DOKill ();
		SeatBeltAnim.gameObject.transform.localScale = new Vector3 (1, 1, 1);
		SoundController.Static.playBackSound ();
	}

	public void ShowDisGear()
	{
		// Truncates the distance to whole metres, so 123.9 shows as 123 M.
		DistanceTxt.text = "" + (int)PlayerSrObj.distanceTravelled + " M";
	}



}
