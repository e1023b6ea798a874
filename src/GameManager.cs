/*
 * Runs the main menu scene. On first launch it fills PlayerPrefs with default settings and
 * progress. Its public methods switch between the home, car selection, mode, timed level and
 * garage panels, using DOTween show and hide animations, and they buy and select vehicles from the
 * stored coin total. Update sends the Escape key to those same methods: it closes overlays first,
 * then steps back through the panels, and finally opens the exit menu. PlayerPrefs holds the
 * shared state (Tcoins, CarID, BusBuy, TruckBuy, name), which Start reads, VehicleSel changes and
 * Update redraws every frame. Google Play Games sign-in provides the player name and profile
 * picture, with a guest greeting and a default sprite as fallback.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Names the menu panels; the navigation methods record the panel they open in HomeMode.
    /// </summary>
    public enum MenuMode
    {
        MainMenu,
        CarSelection,
        LevelSelection,
        ModeSelection,
        Garage
    }

    [HideInInspector]
    public bool isLevelCompleted;

    public GameObject exitMenuObj;

    public GameObject cashStoreObj;

    public GameObject soundMenuObj;

    public GameObject MainMenuObj;

    public GameObject SelectionMenuObj;

    public GameObject ModeObj;

    public GameObject LevelPageObjTIME;

    public GameObject GarageObj;

    public DOTweenAnimation[] homeAnim;

    public DOTweenAnimation[] carSelAnim;

    public DOTweenAnimation[] levelAnimTIME;

    public DOTweenAnimation[] modeAnim;

    public DOTweenAnimation exitAnim;

    public DOTweenAnimation soundAnim;

    public DOTweenAnimation[] GarageAnim;

    public DOTweenAnimation cashStoreAnim;

    public Text TotalCoins;

    public Text ModeCoinsTxt;

    public Text FreeModeCoinsTxt;

    public Text GarageCoinsTxt;

    /// <summary>
    /// Switched off when BusBuy is 1, both at Start and right after the purchase in VehicleSel.
    /// </summary>
    public GameObject[] tohideObjsBus2;

    /// <summary>
    /// Switched off when TruckBuy is 1, in the same two places as tohideObjsBus2.
    /// </summary>
    public GameObject[] tohideObjsTruck;

    /// <summary>
    /// Sel1, Sel2 and Sel3 mark vehicles 0, 1 and 2. When CarID is 0, 1 or 2, exactly one is
    /// active; any other CarID leaves them as they are.
    /// </summary>
    public GameObject Sel1;

    public GameObject Sel2;

    public GameObject Sel3;

    public GameObject InfomenuObj;

    public DOTweenAnimation infoMenuAnim;

    public string UserName;

    public Text userTxtHome;

    public Text userTxtSelection;

    public Text userTxtPlayMode;

    public Text userTxtFreemode;

    public Text userTxtGarageMode;

    public Text userTxtLev1;

    public Text userTxtLev2;

    public Image profileIMG;

    public Image profileIMG2;

    public Image profileIMG4;

    public Image profileIMG5;

    public Image profileIMG6;

    public Sprite profileSP;

    /// <summary>
    /// Sprite made from the last downloaded profile texture; null until downloadImg reaches its
    /// Sprite.Create step.
    /// </summary>
    private Sprite image;

    public Image exitBg;

    public Sprite[] exitSp;

    public GameObject logo1;

    public GameObject BgImg1;

    public GameObject BgImg2;

    public GameObject BgImg3;

    public GameObject BgImg4;

    public GameObject BgImg5;

    public Text infoVrTxt;

    /// <summary>
    /// Panel that the last navigation call opened.
    /// </summary>
    public MenuMode HomeMode;

    /// <summary>
    /// Written only to the Coins key on first run. The Tcoins balance that purchases spend starts
    /// at a literal 200.
    /// </summary>
    public int startingScore = 200;

    /// <summary>
    /// Width and height passed to Screen.SetResolution in Awake, in full screen.
    /// </summary>
    public int xx = 1280;

    public int yy = 720;

    /// <summary>
    /// Runs before Start, so every PlayerPrefs key that Start reads already has its first-run
    /// value.
    /// </summary>
    private void Awake()
    {
        Screen.SetResolution(xx, yy, true);
        // Fixes the camera aspect whatever the real screen shape is; 1280 / 720 ≈ 1.7778 matches
        // the default xx and yy.
        Camera.main.aspect = 1.77777779f;
        if (!PlayerPrefs.HasKey("Controll"))
        {
            PlayerPrefs.SetInt("Controll", 2);
        }
        // Keeps only 2 or 3 as the stored control scheme; a missing key reads as 0 and becomes 2.
        if (PlayerPrefs.GetInt("Controll") != 2 && PlayerPrefs.GetInt("Controll") != 3)
        {
            PlayerPrefs.SetInt("Controll", 2);
        }
        // Any stored FirstRun other than 3, including the 0 of a fresh install, resets levels,
        // coins, the owned default car, volumes and quality, then sets 3 so the reset happens
        // once.
        if (PlayerPrefs.GetInt("FirstRun") != 3)
        {
            PlayerPrefs.SetInt("FirstRun", 3);
            PlayerPrefs.SetInt("LevelNum", 1);
            PlayerPrefs.SetInt("LevelNumTM", 1);
            PlayerPrefs.SetInt("Controll", 2);
            BeatTimeTrophy.beatTimeCounter = 0;
            PlayerPrefs.SetInt("Car0", 3);
            PlayerPrefs.SetInt("Tcoins", 200);
            PlayerPrefs.SetFloat("SoundVol", 1f);
            PlayerPrefs.SetFloat("MusicVol", 1f);
            PlayerPrefs.SetInt("Quality", 2);
            PlayerPrefs.SetInt("Coins", startingScore);
        }
        // Clears any pause left by a level, such as the zero timeScale set by LevelCrashed, so
        // menu tweens and sounds run.
        AudioListener.pause = false;
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Draws the coin totals, consumes the level-return flags, starts sign-in, shows the saved or
    /// guest name, marks the chosen vehicle and hides already-bought vehicle objects.
    /// </summary>
    private void Start()
    {
        TotalCoins.text = "" + PlayerPrefs.GetInt("Tcoins");
        ModeCoinsTxt.text = "" + PlayerPrefs.GetInt("Tcoins");
        FreeModeCoinsTxt.text = "" + PlayerPrefs.GetInt("Tcoins");
        GarageCoinsTxt.text = "" + PlayerPrefs.GetInt("Tcoins");
        infoVrTxt.text = Application.version + " Version";
        // These LevelManager flags come from the level-complete screen and are cleared here so
        // they affect only one menu visit.
        LevelManager.isFromLevelComptRetry = false;
        BeatTimeTrophy.beatTimeCounter = 0;
        // After a return home from a completed level, a chart_Ads ad is shown once, then the flag
        // is reset.
        if (LevelManager.isFromLevelComptHome)
        {
            chart_Ads.chart_AdsInstance.ShowAds();
            LevelManager.isFromLevelComptHome = false;
        }
        LevelManager.isFromLevelComptNext = false;
        GooglePlayGames.PlayGamesPlatform.Activate();
        // The callback stores the platform user name and fetches the avatar without checking
        // success. The Update guest check replaces the name again when no one is signed in.
        Social.localUser.Authenticate(delegate(bool success)
        {
            userTxtHome.text = Social.localUser.userName;
            userTxtSelection.text = Social.localUser.userName;
            userTxtPlayMode.text = Social.localUser.userName;
            PlayerPrefs.SetString("name", Social.localUser.userName);
            UserName = PlayerPrefs.GetString("name");
            StartCoroutine(downloadImg());
        });
        // Shows the name saved last session, or the guest greeting, until sign-in reports back.
        if (PlayerPrefs.GetString("name") == string.Empty)
        {
            userTxtHome.text = "Welcome Guest";
            userTxtSelection.text = "Welcome Guest";
            userTxtPlayMode.text = "Welcome Guest";
            UserName = "Welcome Guest";
        }
        else
        {
            userTxtHome.text = PlayerPrefs.GetString("name");
            userTxtSelection.text = PlayerPrefs.GetString("name");
            userTxtPlayMode.text = PlayerPrefs.GetString("name");
            UserName = PlayerPrefs.GetString("name");
        }
        // A CarID of 0, 1 or 2 turns on the matching marker and off the other two.
        if (PlayerPrefs.GetInt("CarID") == 0)
        {
            Sel1.SetActive(true);
            Sel2.SetActive(false);
            Sel3.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CarID") == 1)
        {
            Sel1.SetActive(false);
            Sel2.SetActive(true);
            Sel3.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CarID") == 2)
        {
            Sel1.SetActive(false);
            Sel2.SetActive(false);
            Sel3.SetActive(true);
        }
        // BusBuy and TruckBuy are set to 1 only by VehicleSel, so owned vehicles stay unlocked
        // across launches.
        if (PlayerPrefs.GetInt("BusBuy") == 1)
        {
            for (int i = 0; i < tohideObjsBus2.Length; i++)
            {
                tohideObjsBus2[i].SetActive(false);
            }
        }
        if (PlayerPrefs.GetInt("TruckBuy") == 1)
        {
            for (int j = 0; j < tohideObjsTruck.Length; j++)
            {
                tohideObjsTruck[j].SetActive(false);
            }
        }
        // Runs the avatar download once even if the sign-in callback never fires; when nobody is
        // authenticated it ends with the default sprite.
        StartCoroutine(downloadImg());
    }

    /// <summary>
    /// Each frame it handles Escape, then redraws coins and the user name from PlayerPrefs and
    /// UserName.
    /// </summary>
    private void Update()
    {
        // The order matters: overlays (cash store, sound, exit, info, garage) close before the
        // underlying panel steps back, so one press undoes only the topmost layer.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (cashStoreObj.activeSelf)
            {
                CashStoreHide();
            }
            else if (soundMenuObj.activeSelf)
            {
                OptionMenu();
            }
            else if (exitMenuObj.activeSelf)
            {
                cancelMenu();
            }
            else if (InfomenuObj.activeSelf)
            {
                InfoMenu();
            }
            else if (GarageObj.activeSelf)
            {
                GaragetoBackMenu();
            }
            else if (SelectionMenuObj.activeSelf)
            {
                SeltoHomeMenu();
            }
            else if (ModeObj.activeSelf)
            {
                ModetoSelMenu();
            }
            else if (LevelPageObjTIME.activeSelf)
            {
                LevelTIMEtoSelMenu();
            }
            else
            {
                exitMenuObj.SetActive(true);
                exitAnim.DORestart();
                MainMenuObj.SetActive(false);
            }
        }
        // Redrawn every frame, so a purchase in VehicleSel shows on all four labels at once.
        TotalCoins.text = "" + PlayerPrefs.GetInt("Tcoins");
        ModeCoinsTxt.text = "" + PlayerPrefs.GetInt("Tcoins");
        FreeModeCoinsTxt.text = "" + PlayerPrefs.GetInt("Tcoins");
        GarageCoinsTxt.text = "" + PlayerPrefs.GetInt("Tcoins");
        // Falls back to the guest greeting and default sprite whenever the platform reports no
        // signed-in user, which overrides the name saved in Start.
        if (!Social.localUser.authenticated)
        {
            UserName = "Welcome Guest";
            profileIMG.sprite = profileSP;
            profileIMG2.sprite = profileSP;
        }
        userTxtHome.text = UserName;
        userTxtSelection.text = UserName;
        userTxtPlayMode.text = UserName;
    }

    /// <summary>
    /// Downloads the platform profile picture into a sprite for profileIMG and profileIMG2, or uses
    /// profileSP when not authenticated or when no sprite could be made.
    /// </summary>
    private IEnumerator downloadImg()
    {
        // A 1x1 placeholder; LoadImageIntoTexture resizes it to the downloaded image.
        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(GooglePlayGames.PlayGamesPlatform.Activate().GetUserImageUrl());
        yield return www;
        if (www != null && Social.localUser.authenticated)
        {
            Debug.Log("Downloading12345...");
            www.LoadImageIntoTexture(texture);
        }
        else
        {
            Debug.Log("Downloading5555555...");
        }
        if (texture != null)
        {
            // Pivot (0.5, 0.5) centres the sprite. If no image was loaded, this wraps the 1x1
            // placeholder.
            image = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
        // Authentication is checked again because sign-in may have changed during the download.
        if (image != null && Social.localUser.authenticated)
        {
            profileIMG.sprite = image;
            profileIMG2.sprite = image;
        }
        else
        {
            profileIMG.sprite = profileSP;
            profileIMG2.sprite = profileSP;
        }
    }

    /// <summary>
    /// index is a build-settings scene index.
    /// </summary>
    public void LoadLevel(int index)
    {
        SceneManager.LoadScene(index);
    }

    /// <summary>
    /// Picks a random exit background and shows an exit interstitial before opening the exit menu
    /// over the hidden main menu; the click sound plays even when exitMenuObj is null.
    /// </summary>
    public void ExitMenu()
    {
        if (exitMenuObj != null)
        {
            SetExitAds();
            adMobManager.myAdmobInstance.ShowInterAdExit();
            exitMenuObj.SetActive(true);
            exitAnim.DORestart();
            MainMenuObj.SetActive(false);
        }
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Shows one of the five exit backgrounds at random and hides the other four.
    /// </summary>
    public void SetExitAds()
    {
        // Integer Random.Range excludes the upper bound, so num is 1 to 5 and each value selects
        // exactly one BgImg.
        int num = UnityEngine.Random.Range(1, 6);
        print("rang" + num);
        if (num == 1)
        {
            BgImg1.SetActive(true);
            BgImg2.SetActive(false);
            BgImg3.SetActive(false);
            BgImg4.SetActive(false);
            BgImg5.SetActive(false);
        }
        if (num == 2)
        {
            BgImg2.SetActive(true);
            BgImg1.SetActive(false);
            BgImg3.SetActive(false);
            BgImg4.SetActive(false);
            BgImg5.SetActive(false);
        }
        if (num == 3)
        {
            BgImg3.SetActive(true);
            BgImg1.SetActive(false);
            BgImg2.SetActive(false);
            BgImg4.SetActive(false);
            BgImg5.SetActive(false);
        }
        if (num == 4)
        {
            BgImg4.SetActive(true);
            BgImg3.SetActive(false);
            BgImg2.SetActive(false);
            BgImg1.SetActive(false);
            BgImg5.SetActive(false);
        }
        if (num == 5)
        {
            BgImg5.SetActive(true);
            BgImg3.SetActive(false);
            BgImg1.SetActive(false);
            BgImg2.SetActive(false);
            BgImg4.SetActive(false);
        }
    }

    /// <summary>
    /// Stores the chosen mode for the scene loaded later; nothing else happens here.
    /// </summary>
    public void SetMode(int mode)
    {
        PlayerPrefs.SetInt("Mode", mode);
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Maps weather choices to scene indices: 1 loads scene 1, 2 loads scene 3, 3 loads scene 2.
    /// Any other value loads nothing.
    /// </summary>
    public void FreeMode(int weather)
    {
        if (weather == 1)
        {
            SceneManager.LoadScene(1);
        }
        else if (weather == 2)
        {
            SceneManager.LoadScene(3);
        }
        else if (weather == 3)
        {
            SceneManager.LoadScene(2);
        }
    }

    public void showCustomization()
    {
    }

    public void CashStoreShow()
    {
        cashStoreObj.SetActive(true);
        cashStoreAnim.DORestart();
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Deactivates the store first, then plays its tween backwards.
    /// </summary>
    public void CashStoreHide()
    {
        cashStoreObj.SetActive(false);
        cashStoreAnim.DOPlayBackwards();
        SoundController.Static.playBackSound();
    }

    public void cancelMenu()
    {
        if (exitMenuObj != null)
        {
            exitMenuObj.SetActive(false);
            exitAnim.DOPlayBackwards();
            MainMenuObj.SetActive(true);
        }
        SoundController.Static.playBackSound();
    }

    /// <summary>
    /// Toggles the sound panel. Its animation restarts when it opens and plays backwards when it
    /// closes.
    /// </summary>
    public void OptionMenu()
    {
        if (soundMenuObj == null)
        {
            SoundController.Static.PlayButtonClickSound();
            return;
        }
        if (soundMenuObj.activeSelf)
        {
            soundMenuObj.SetActive(false);
            soundAnim.DOPlayBackwards();
        }
        else
        {
            soundMenuObj.SetActive(true);
            soundAnim.DORestart();
        }
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Reverses the home tweens, swaps the home panel for car selection, restarts the car selection
    /// tweens and shows a play interstitial.
    /// </summary>
    public void HometoSelMenu()
    {
        for (int i = 0; i < homeAnim.Length; i++)
        {
            homeAnim[i].DOPlayBackwards();
        }
        MainMenuObj.SetActive(false);
        SelectionMenuObj.SetActive(true);
        for (int j = 0; j < carSelAnim.Length; j++)
        {
            carSelAnim[j].DORestart();
        }
        adMobManager.myAdmobInstance.ShowInterAdPlay();
        HomeMode = MenuMode.CarSelection;
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Opens the garage on top of the current panel without hiding it, so closing it in
    /// GaragetoBackMenu shows that panel again.
    /// </summary>
    public void GotoGarageMenu()
    {
        GarageObj.SetActive(true);
        for (int i = 0; i < GarageAnim.Length; i++)
        {
            GarageAnim[i].DORestart();
        }
        SoundController.Static.PlayButtonClickSound();
    }

    public void GaragetoBackMenu()
    {
        for (int i = 0; i < GarageAnim.Length; i++)
        {
            GarageAnim[i].DOPlayBackwards();
        }
        GarageObj.SetActive(false);
        SoundController.Static.playBackSound();
    }

    public void SeltoHomeMenu()
    {
        for (int i = 0; i < carSelAnim.Length; i++)
        {
            carSelAnim[i].DOPlayBackwards();
        }
        SelectionMenuObj.SetActive(false);
        MainMenuObj.SetActive(true);
        HomeMode = MenuMode.MainMenu;
        for (int j = 0; j < homeAnim.Length; j++)
        {
            homeAnim[j].DORestart();
        }
        SoundController.Static.playBackSound();
    }

    /// <summary>
    /// Only hides car selection and records LevelSelection; unlike SeltoLevelMenuTIME, it activates
    /// no level page.
    /// </summary>
    public void SeltoLevelMenu()
    {
        for (int i = 0; i < carSelAnim.Length; i++)
        {
            carSelAnim[i].DOPlayBackwards();
        }
        SelectionMenuObj.SetActive(false);
        HomeMode = MenuMode.LevelSelection;
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Swaps car selection for the timed level page and restarts that page's tweens.
    /// </summary>
    public void SeltoLevelMenuTIME()
    {
        for (int i = 0; i < carSelAnim.Length; i++)
        {
            carSelAnim[i].DOPlayBackwards();
        }
        SelectionMenuObj.SetActive(false);
        LevelPageObjTIME.SetActive(true);
        for (int j = 0; j < levelAnimTIME.Length; j++)
        {
            levelAnimTIME[j].DORestart();
        }
        HomeMode = MenuMode.LevelSelection;
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Swaps car selection for the mode panel.
    /// </summary>
    public void SeltoModelMenu()
    {
        for (int i = 0; i < carSelAnim.Length; i++)
        {
            carSelAnim[i].DOPlayBackwards();
        }
        SelectionMenuObj.SetActive(false);
        ModeObj.SetActive(true);
        for (int j = 0; j < modeAnim.Length; j++)
        {
            modeAnim[j].DORestart();
        }
        HomeMode = MenuMode.ModeSelection;
        SoundController.Static.PlayButtonClickSound();
    }

    public void ModetoSelMenu()
    {
        for (int i = 0; i < modeAnim.Length; i++)
        {
            modeAnim[i].DOPlayBackwards();
        }
        ModeObj.SetActive(false);
        SelectionMenuObj.SetActive(true);
        for (int j = 0; j < carSelAnim.Length; j++)
        {
            carSelAnim[j].DORestart();
        }
        HomeMode = MenuMode.CarSelection;
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Reopens car selection without deactivating any level page.
    /// </summary>
    public void LeveltoSelMenu()
    {
        SelectionMenuObj.SetActive(true);
        for (int i = 0; i < carSelAnim.Length; i++)
        {
            carSelAnim[i].DORestart();
        }
        SoundController.Static.playBackSound();
        HomeMode = MenuMode.CarSelection;
    }

    /// <summary>
    /// Swaps the timed level page back to car selection and shows a chart_Ads ad on the way.
    /// </summary>
    public void LevelTIMEtoSelMenu()
    {
        for (int i = 0; i < levelAnimTIME.Length; i++)
        {
            levelAnimTIME[i].DOPlayBackwards();
        }
        LevelPageObjTIME.SetActive(false);
        SelectionMenuObj.SetActive(true);
        for (int j = 0; j < carSelAnim.Length; j++)
        {
            carSelAnim[j].DORestart();
        }
        SoundController.Static.playBackSound();
        chart_Ads.chart_AdsInstance.ShowAds();
        HomeMode = MenuMode.CarSelection;
    }

    /// <summary>
    /// Vehicle 0 is free. Vehicle 1 costs 10000 Tcoins and vehicle 2 costs 25000, and each is
    /// bought once through its BusBuy or TruckBuy flag. Owned vehicles are selected for free, and a
    /// short balance opens the cash store. Example: with 12000 coins and index 1 unowned, CarID
    /// becomes 1, BusBuy 1 and Tcoins 2000; with 8000, the store opens and CarID stays the same. An
    /// index outside 0 to 2 changes nothing except the marker refresh.
    /// </summary>
    public void VehicleSel(int index)
    {
        SoundController.Static.playBackSound();
        if (index == 0)
        {
            PlayerPrefs.SetInt("CarID", index);
            GaragetoBackMenu();
        }
        else if (index == 1 && PlayerPrefs.GetInt("Tcoins") >= 10000 && PlayerPrefs.GetInt("BusBuy") == 0)
        {
            // The purchase branch asks for BusBuy 0 and the owned branch for BusBuy 1, so at most
            // one branch runs for index 1.
            PlayerPrefs.SetInt("CarID", index);
            PlayerPrefs.SetInt("BusBuy", 1);
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 10000);
            for (int i = 0; i < tohideObjsBus2.Length; i++)
            {
                tohideObjsBus2[i].SetActive(false);
            }
            if (Social.localUser.authenticated)
            {
                // Reports an achievement at 100 percent, only for a signed-in user; the result
                // callback is ignored.
                Social.ReportProgress("ACHIEVEMENT_ID", 100.0, delegate
                {
                });
            }
            GaragetoBackMenu();
        }
        else if (index == 1 && PlayerPrefs.GetInt("Tcoins") < 10000 && PlayerPrefs.GetInt("BusBuy") == 0)
        {
            CashStoreShow();
        }
        else if (index == 1 && PlayerPrefs.GetInt("BusBuy") == 1)
        {
            PlayerPrefs.SetInt("CarID", index);
            for (int i = 0; i < tohideObjsBus2.Length; i++)
            {
                tohideObjsBus2[i].SetActive(false);
            }
            GaragetoBackMenu();
        }
        else if (index == 2 && PlayerPrefs.GetInt("Tcoins") >= 25000 && PlayerPrefs.GetInt("TruckBuy") == 0)
        {
            // Same purchase steps as vehicle 1, with the truck price and TruckBuy flag.
            PlayerPrefs.SetInt("CarID", index);
            PlayerPrefs.SetInt("TruckBuy", 1);
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 25000);
            for (int i = 0; i < tohideObjsTruck.Length; i++)
            {
                tohideObjsTruck[i].SetActive(false);
            }
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID", 100.0, delegate
                {
                });
            }
            GaragetoBackMenu();
        }
        else if (index == 2 && PlayerPrefs.GetInt("Tcoins") < 25000 && PlayerPrefs.GetInt("TruckBuy") == 0)
        {
            CashStoreShow();
        }
        else if (index == 2 && PlayerPrefs.GetInt("TruckBuy") == 1)
        {
            PlayerPrefs.SetInt("CarID", index);
            for (int i = 0; i < tohideObjsTruck.Length; i++)
            {
                tohideObjsTruck[i].SetActive(false);
            }
            GaragetoBackMenu();
        }
        // Runs after every branch, so the markers always show the stored CarID, including when a
        // purchase failed.
        if (PlayerPrefs.GetInt("CarID") == 0)
        {
            Sel1.SetActive(true);
            Sel2.SetActive(false);
            Sel3.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CarID") == 1)
        {
            Sel1.SetActive(false);
            Sel2.SetActive(true);
            Sel3.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CarID") == 2)
        {
            Sel1.SetActive(false);
            Sel2.SetActive(false);
            Sel3.SetActive(true);
        }
    }

    public void quietgame()
    {
        SoundController.Static.playBackSound();
        Application.Quit();
    }

    /// <summary>
    /// Toggles the info panel. Unlike the other overlays, it plays no click sound.
    /// </summary>
    public void InfoMenu()
    {
        if (InfomenuObj.activeSelf)
        {
            InfomenuObj.SetActive(false);
            infoMenuAnim.DOPlayBackwards();
        }
        else
        {
            InfomenuObj.SetActive(true);
            infoMenuAnim.DORestart();
        }
    }

    /// <summary>
    /// Opens the achievements screen for a signed-in user. Otherwise it only starts sign-in, with
    /// the same callback as Start, and the user must tap again to see achievements.
    /// </summary>
    public void ShowMyAchievment()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
            return;
        }
        Social.localUser.Authenticate(delegate(bool success)
        {
            userTxtHome.text = Social.localUser.userName;
            userTxtSelection.text = Social.localUser.userName;
            userTxtPlayMode.text = Social.localUser.userName;
            PlayerPrefs.SetString("name", Social.localUser.userName);
            UserName = PlayerPrefs.GetString("name");
            StartCoroutine(downloadImg());
        });
    }

    public void showPrivacyMenu()
    {
        Application.OpenURL("http://studio.example/privacy-policy.html");
    }

    public void MoreApp()
    {
        SoundController.Static.playBackSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    /// <summary>
    /// Uses the link held by Sprite_Saver when it is not empty, and a fixed store page otherwise.
    /// </summary>
    public void GameAds1()
    {
        SoundController.Static.playBackSound();
        if (Sprite_Saver._Instance.s1Link != string.Empty)
        {
            Application.OpenURL(Sprite_Saver._Instance.s1Link);
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game1");
        }
    }

    public void GameAds2()
    {
        SoundController.Static.playBackSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game2");
    }
}
