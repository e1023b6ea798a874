/*
 * Runs the game's scripts headlessly and checks their results through saved preferences, scene
 * indices, which objects are active, label text and the lines written to the console. The
 * constructor resets every piece of shared state and loads scene 0, so each test starts as a fresh
 * first launch on the main menu. Play feeds Host.Run one command line at a time, such as
 * "Type.Method arg", "wait seconds", "ride speed", "enter Name", "hit Name", "key Escape" or
 * "slide Name value". Race and Finish chain those commands into the usual path from menu to level
 * and from start to finish line.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game's scripts in the scenes the start builds, a line of player input at a time.</summary>
public class GameTests
{
    /// <summary>
    /// Collects everything the game writes, so tests can search it for the "Ad:", "Sound:",
    /// "Achievement:", "OpenURL:" and "not found" lines.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(output);
        // Clearing the variable starts each test signed out; tests that need a signed-in user set
        // it and then reload or sign in.
        Environment.SetEnvironmentVariable("PLAY_GAMES_USER", null);
        // Wiping prefs makes the next load seed first-run defaults, which the first test checks.
        PlayerPrefs.DeleteAll();
        // The counter is static and so survives between tests; the retry test relies on it
        // starting at zero.
        LevelManager.counter = 0;
        Host.Load(0);
    }

    /// <summary>
    /// Lines run in order, and a line naming something absent only logs "not found", so later lines
    /// still run.
    /// </summary>
    static void Play(params string[] lines)
    {
        foreach (string line in lines)
            Host.Run(line);
    }

    /// <summary>
    /// Sets the mode, opens the timed level page, then picks the level, which loads its scene.
    /// </summary>
    static void Race(int mode, int level) =>
        Play("GameManager.SetMode " + mode, "GameManager.SeltoLevelMenuTIME", "LevelSelect.LoadLevel " + level);

    /// <summary>
    /// Starts the ride, holds 60 km/h for the given seconds, then enters the finish trigger.
    /// </summary>
    static void Finish(int seconds) =>
        Play("LevelManager.LetsPlayNow", "ride 60", "wait " + seconds, "enter ParkingDestination");

    static string Text(string name) => Host.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// activeInHierarchy is false when any parent is inactive, so a hidden page also hides every
    /// object inside it.
    /// </summary>
    static bool Shown(string name) => Host.Find(name).activeInHierarchy;

    static int Pref(string key) => PlayerPrefs.GetInt(key);

    static int Scene => SceneManager.GetActiveScene().buildIndex;

    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    [Fact]
    public void FirstRunSeedsPrefsAndEveryCoinLabelShowsTcoins()
    {
        // First-run defaults: both level counters at 1, 200 coins, quality 2 and control 2.
        Assert.Equal(new[] { 1, 1, 200, 2, 2 }, new[] { "LevelNum", "LevelNumTM", "Tcoins", "Quality", "Controll" }.Select(Pref));
        Assert.Equal(1f, PlayerPrefs.GetFloat("MusicVol"));
        Assert.EndsWith(" Version", Text("infoVrTxt"));
        PlayerPrefs.SetInt("Tcoins", 500);
        // The test expects the labels to show the new count only after this zero-length wait has
        // let an update run.
        Play("wait 0");
        Assert.All(new[] { "TotalCoins", "ModeCoinsTxt", "FreeModeCoinsTxt", "GarageCoinsTxt" }, t => Assert.Equal("500", Text(t)));
        PlayerPrefs.SetInt("Controll", 1);
        // A saved control value of 1 is expected back as 2 after a reload, while 3 is kept.
        Host.Load(0);
        Assert.Equal(2, Pref("Controll"));
        PlayerPrefs.SetInt("Controll", 3);
        Host.Load(0);
        Assert.Equal(3, Pref("Controll"));
        Assert.Equal(500, Pref("Tcoins"));
    }

    [Fact]
    public void SignedOutShowsGuestAndSignedInShowsCachedNameAndAvatar()
    {
        Assert.Equal("Welcome Guest", Text("userTxtHome"));
        Assert.Equal("profileSP", Host.Find("profileIMG").GetComponent<Image>().sprite.name);
        // Setting a user name and reloading makes the scene sign in with that name, which is then
        // cached in the "name" pref and replaces the default avatar.
        Environment.SetEnvironmentVariable("PLAY_GAMES_USER", "Rider");
        Host.Load(0);
        Play("wait 0");
        Assert.Equal("Rider", Text("userTxtSelection"));
        Assert.Equal("Rider", PlayerPrefs.GetString("name"));
        Assert.NotEqual("profileSP", Host.Find("profileIMG").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void MenuPagesSwitchAndEscapeStepsBack()
    {
        Play("GameManager.HometoSelMenu");
        Assert.True(Shown("SelectionMenuObj") && !Shown("MainMenuObj"));
        Assert.Contains("Ad: AdMob play interstitial", output.ToString());
        // Going back and forth between the two pages must not leave any mode animation playing
        // backwards.
        Play("GameManager.SeltoModelMenu", "GameManager.ModetoSelMenu", "GameManager.SeltoModelMenu");
        Assert.True(Shown("ModeObj") && !Shown("SelectionMenuObj"));
        Assert.DoesNotContain(Find<GameManager>().modeAnim, a => a.playedBackwards);
        Play("GameManager.ModetoSelMenu", "GameManager.SeltoLevelMenuTIME");
        Assert.True(Shown("LevelPageObjTIME"));
        Play("GameManager.LevelTIMEtoSelMenu", "GameManager.GotoGarageMenu");
        Assert.True(Shown("GarageObj") && !Shown("LevelPageObjTIME"));
        // Escape is expected to step back one level at a time: first out of the garage, then from
        // the selection page to the main menu, and from the main menu to the exit dialog.
        Play("key Escape");
        Assert.False(Shown("GarageObj"));
        Play("key Escape");
        Assert.True(Shown("MainMenuObj") && !Shown("SelectionMenuObj"));
        Play("GameManager.HometoSelMenu", "GameManager.SeltoLevelMenu");
        Assert.False(Shown("SelectionMenuObj"));
        Play("GameManager.LeveltoSelMenu", "GameManager.SeltoHomeMenu", "key Escape");
        Assert.True(Shown("exitMenuObj") && !Shown("MainMenuObj"));
    }

    [Fact]
    public void ExitDialogShowsOneBackgroundAndQuits()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Play("GameManager.ExitMenu");
        Assert.True(Shown("exitMenuObj"));
        // Exactly one of the five background images may be shown at a time.
        Assert.Single(Enumerable.Range(1, 5), i => Shown("BgImg" + i));
        Assert.Contains("Ad: AdMob exit interstitial", output.ToString());
        Play("GameManager.cancelMenu");
        Assert.True(Shown("MainMenuObj") && !Shown("exitMenuObj"));
        Play("GameManager.quietgame");
        Assert.True(quit);
    }

    [Fact]
    public void OverlaysOpenCloseAndEscapeClosesTheTopOne()
    {
        Play("GameManager.CashStoreShow", "GameManager.OptionMenu", "GameManager.InfoMenu");
        Assert.True(Shown("cashStoreObj") && Shown("soundMenuObj") && Shown("InfomenuObj"));
        // Escape closes the overlay opened last, so the cash store goes first, then the sound
        // menu, and the info menu stays open.
        Play("key Escape");
        Assert.False(Shown("cashStoreObj"));
        Play("key Escape");
        Assert.True(!Shown("soundMenuObj") && Shown("InfomenuObj"));
        // Calling InfoMenu again toggles the open menu shut.
        Play("GameManager.InfoMenu");
        Assert.False(Shown("InfomenuObj"));
    }

    [Fact]
    public void VehiclesAreBoughtOnceOrOpenTheCashStore()
    {
        // With 200 coins, buying vehicle 1 fails: the cash store opens and CarID stays 0.
        Play("GameManager.VehicleSel 1");
        Assert.True(Shown("cashStoreObj"));
        Assert.Equal(0, Pref("CarID"));
        Environment.SetEnvironmentVariable("PLAY_GAMES_USER", "Rider");
        PlayerPrefs.SetInt("Tcoins", 12000);
        // With 12000 coins the purchase costs 10000, leaving 2000. It sets BusBuy and selects car
        // 1, and signing in first lets the unlock achievement be reported.
        Play("GameManager.ShowMyAchievment", "GameManager.VehicleSel 1");
        Assert.Equal(new[] { 2000, 1, 1 }, new[] { "Tcoins", "BusBuy", "CarID" }.Select(Pref));
        Assert.True(Shown("Sel2") && !Shown("Sel1") && !Shown("tohideObjsBus20"));
        Assert.Contains("Achievement: ACHIEVEMENT_ID 100", output.ToString());
        // Picking an owned vehicle again charges nothing.
        Play("GameManager.VehicleSel 0", "GameManager.VehicleSel 1");
        Assert.Equal(2000, Pref("Tcoins"));
        Assert.Equal(1, Pref("CarID"));
        // A vehicle that cannot be afforded does not change the selection.
        Play("GameManager.VehicleSel 2");
        Assert.Equal(1, Pref("CarID"));
        Assert.True(Shown("Sel2"));
    }

    [Fact]
    public void LinesNamingWhatIsNotThereSaySoAndTheNextLineRuns()
    {
        // "LevelSelect.LoadLevel" is expected to report that no LevelSelect is on screen from the
        // non-timed level page, while the missing object, type and method each report their own
        // line.
        Play("GameManager.SeltoLevelMenu", "LevelSelect.LoadLevel 0", "active NoSuchName", "NoType.Run", "GameManager.NoMethod",
            "GameManager.SeltoHomeMenu");
        Assert.Equal(new[] { "LevelSelect on screen: not found", "NoSuchName: not found", "NoType: not found", "GameManager.NoMethod: not found" },
            output.ToString().Split('\n').Where(l => l.Contains("not found")).Select(l => l.Trim()));
        Assert.True(Shown("MainMenuObj"));
    }

    [Fact]
    public void FreeModeWeatherPicksTheSceneAndLoadLevelLoadsTheIndex()
    {
        // Weather option 2 loads scene 3 and option 3 loads scene 2, so the option number is not
        // itself the scene index.
        Play("GameManager.SetMode 3", "GameManager.FreeMode 2");
        Assert.Equal(3, Pref("Mode"));
        Assert.Equal(3, Scene);
        Host.Load(0);
        Play("GameManager.FreeMode 3");
        Assert.Equal(2, Scene);
        Host.Load(0);
        Play("GameManager.LoadLevel 5");
        Assert.Equal(5, Scene);
    }

    [Fact]
    public void AchievementsSignInFirstThenOpen()
    {
        Environment.SetEnvironmentVariable("PLAY_GAMES_USER", "Rider");
        // The first call only signs in; the achievements screen opens on the second call.
        Play("GameManager.ShowMyAchievment");
        Assert.Equal("Rider", Text("userTxtHome"));
        Assert.DoesNotContain("Achievements UI", output.ToString());
        Play("GameManager.ShowMyAchievment");
        Assert.Contains("Achievements UI", output.ToString());
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        // GameAds1 opens a store page while s1Link is empty and opens s1Link once it is set.
        Play("GameManager.showPrivacyMenu", "GameManager.GameAds1", "GameManager.GameAds2");
        Sprite_Saver._Instance.s1Link = "https://promo.example/app";
        Play("GameManager.GameAds1", "GameManager.MoreApp");
        // Emptied again so the link set on the shared static instance cannot reach later tests.
        Sprite_Saver._Instance.s1Link = "";
        // Substring(9) drops the "OpenURL: " prefix, which is 9 characters long.
        string[] urls = output.ToString().Split('\n').Where(l => l.StartsWith("OpenURL: ")).Select(l => l.Substring(9).Trim()).ToArray();
        Assert.Equal(new[] { "http://studio.example/privacy-policy.html", "https://play.google.com/store/apps/details?id=com.example.game1",
            "https://play.google.com/store/apps/details?id=com.example.game2", "https://promo.example/app",
            "https://play.google.com/store/apps/developer?id=Example+Studio" }, urls);
    }

    [Fact]
    public void SettingsSaveVolumesControlsAndQuality()
    {
        // Sliders only move values; setSoundVol is what saves them, and tilt control is stored as
        // 3.
        Play("slide MusicvolSlider 0.3", "slide soundvol 0.6", "SoundManager.setSoundVol", "SoundManager.ControllMenuTilt");
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicVol"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("SoundVol"));
        Assert.Equal(3, Pref("Controll"));
        Assert.True(Shown("TiltON") && !Shown("ArrowSteerON"));
        Play("SoundManager.ControllMenuWheel");
        Assert.Equal(1, Pref("Controll"));
        // Quality 3 must survive a reload and mark its button yellow.
        Play("SoundManager.SetQualityLevel 3");
        Host.Load(0);
        Assert.Equal(3, Pref("Quality"));
        Assert.Equal(Color.yellow, Host.Find("bestImg").GetComponent<Image>().color);
    }

    [Fact]
    public void LevelSelectUnlocksToProgressShowsTrophiesAndLoadsTheLevel()
    {
        // With LevelNumTM at 3, locks 0 to 2 are hidden and lock 3 stays shown; Lev1 at 3 picks
        // the trophy shown for level 1.
        PlayerPrefs.SetInt("LevelNumTM", 3);
        PlayerPrefs.SetInt("Lev1", 3);
        Play("GameManager.SetMode 2", "GameManager.SeltoLevelMenuTIME");
        Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(0, 4).Select(i => Shown("Locks" + i)));
        Assert.Equal(new[] { true, true, false }, Enumerable.Range(0, 3).Select(i => Shown("LevTrophys" + i)));
        Assert.True(Shown("trophy1_2") && !Shown("trophy0_0"));
        // In mode 2 the level ID goes to LevelIDTIME and loads scene 2; in mode 1 it goes to
        // LevelID and loads scene 3.
        Play("LevelSelect.LevCounter 5", "LevelSelect.LoadLevel 12");
        Assert.Equal(5, Pref("LevCount"));
        Assert.Equal(12, Pref("LevelIDTIME"));
        Assert.Equal(2, Scene);
        Host.Load(0);
        Play("GameManager.SetMode 1", "GameManager.SeltoLevelMenuTIME", "LevelSelect.LoadLevel 15");
        Assert.Equal(15, Pref("LevelID"));
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void LevelButtonsShowTheirSavedStars()
    {
        // Stars come from the "Level" + index prefs, and each button's Stars array has four
        // objects with exactly one of them active.
        PlayerPrefs.SetInt("Level1", 2);
        Play("GameManager.SeltoLevelMenuTIME", "wait 0");
        ShowLevelStar[] buttons = Object.FindObjectsOfType<ShowLevelStar>();
        Assert.Equal(new[] { false, false, false, true }, buttons[0].Stars.Select(s => s.activeSelf));
        Assert.Equal(new[] { false, true, false, false }, buttons[1].Stars.Select(s => s.activeSelf));
    }

    [Fact]
    public void LevelSetupShowsTheChosenStageBikeAndLabels()
    {
        // Tilt control hides the steer buttons, and a travelled distance of 10000 is expected to
        // report the first distance achievement when the level loads.
        PlayerPrefs.SetInt("Controll", 3);
        PlayerPrefs.SetInt("TravelledDistance", 10000);
        Environment.SetEnvironmentVariable("PLAY_GAMES_USER", "Rider");
        Host.Load(0);
        Race(1, 7);
        // Level index 7 is shown 1-based with two digits: "STAGE - 08".
        Assert.Equal("STAGE - 08", Text("LevelNoText"));
        Assert.Equal("ENERGY", Text("energytext"));
        Assert.True(Shown("AllLevels7") && Shown("track2") && Shown("obstacles") && !Shown("track1") && Shown("AllCars0"));
        Assert.True(Shown("finishedObj_7") && !Shown("SteerBtnleft"));
        Assert.StartsWith("Race Against the Clock!", Text("objectivetext"));
        Assert.Contains("Achievement: YOUR_ACHIEVEMENT_ID_DISTANCE_1", output.ToString());
        Host.Load(0);
        // Mode 2 labels the bar "FUEL"; level 12 is expected to have 3 checkpoints.
        Race(2, 12);
        Assert.Equal(("FUEL", "3"), (Text("energytext"), Text("totalChkPoint")));
        Assert.Equal("Ride fast to gain time at every checkpoint!", Text("objectivetext"));
    }

    [Fact]
    public void RideStartsWithEngineSeatBeltAndCountdown()
    {
        Race(2, 0);
        Play("LevelManager.LetsPlayNow");
        Assert.True(Shown("Controller") && !Shown("ObjectivePanel"));
        Play("LevelManager.startEngineButton", "LevelManager.SeatBeltButton");
        Assert.Equal("startEnBtnSprite", Host.Find("startEnBtnImg").GetComponent<Image>().sprite.name);
        Assert.Contains("Sound: EngineSound", output.ToString());
        Assert.True(Find<LevelManager>().isSeatBeltON);
        // Each countdown step hides its own image and shows the next one, ending with every image
        // hidden.
        Play("Startupapp.onStar3Compt");
        Assert.True(!Shown("Startupapp3") && Shown("Startupapp2"));
        Play("Startupapp.onStar2Compt", "Startupapp.onStar1Compt", "Startupapp.onGOCompt");
        Assert.DoesNotContain(Enumerable.Range(1, 3).Select(i => "Startupapp" + i).Append("StartupappGO"), Shown);
    }

    [Fact]
    public void PauseResumeSettingsAndControlsInRace()
    {
        Race(2, 0);
        // Pausing before LetsPlayNow does nothing.
        Play("LevelManager.PauseMenu1");
        Assert.False(Shown("pauseMenuObj"));
        Play("LevelManager.LetsPlayNow", "key Escape");
        Assert.True(Shown("pauseMenuObj") && !Shown("Controller"));
        // Pausing stops time; resuming sets timeScale back to 1.
        Assert.Equal(0f, Time.timeScale);
        Play("LevelManager.OptionMenu", "key Escape");
        Assert.True(!Shown("soundMenuObj") && Shown("pauseMenuObj"));
        // Turning sounds off stores 1 in GMusic and VSound, and while they are off the horn mutes
        // the music and plays no sound; the single "HornSound" line comes from the later horn.
        Play("key Escape", "LevelManager.gameSoundToOFF", "LevelManager.vehicleSoundToOFF");
        Assert.True(!Shown("pauseMenuObj") && Shown("Controller"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal((1, 1), (Pref("GMusic"), Pref("VSound")));
        AudioSource music = Find<SoundManager>().musicObj;
        Play("SoundController.PlayHornSound");
        Assert.True(music.mute);
        Play("LevelManager.gameSoundToON", "LevelManager.vehicleSoundToON", "SoundController.PlayHornSound");
        Assert.False(music.mute);
        Assert.Single(output.ToString().Split('\n'), l => l.Trim() == "Sound: HornSound");
        // Each ControllMenu call switches the control scheme, so two calls bring the steer buttons
        // back.
        Play("LevelManager.ControllMenu");
        Assert.Equal(1, Pref("Controll"));
        Assert.False(Shown("SteerBtnleft"));
        Play("LevelManager.ControllMenu");
        Assert.True(Shown("SteerBtnleft"));
    }

    [Fact]
    public void NextLevelGoesToTheNextIdAndSceneInEachMode()
    {
        Race(2, 3);
        // Level IDs step by 10 and wrap around the three scenes: 3 goes to 13 in scene 2, 23 in
        // scene 3, then back to 3 in scene 1.
        foreach ((int id, int scene) in new[] { (13, 2), (23, 3), (3, 1) })
        {
            Play("LevelManager.NextLev");
            Assert.Equal((id, scene), (Pref("LevelIDTIME"), Scene));
        }
        // LevCount is expected to stay 3 over these steps, while TimeSpend grows.
        Assert.Equal(3, Pref("LevCount"));
        Assert.True(PlayerPrefs.GetFloat("TimeSpend") > 0);
        PlayerPrefs.SetInt("Mode", 1);
        PlayerPrefs.SetInt("LevelID", 28);
        // Two steps from mode 1 level 28 wrap to level 0 without any exception.
        Play("LevelManager.NextLev", "LevelManager.NextLev");
        Assert.Equal(0, Pref("LevelID"));
        Assert.True(Shown("AllLevels0"));
        Assert.DoesNotContain("Exception", output.ToString());
        Play("LevelManager.BacktoHome");
        Assert.Equal(0, Scene);
        Assert.Contains("Ad: chart_Ads", output.ToString());
    }

    [Fact]
    public void RetryShowsAnAdEverySecondTimeAndAfterTheCompletePanel()
    {
        Race(2, 0);
        // The first retry shows no ad and the second does, which works only because the
        // constructor reset the static counter.
        Play("LevelManager.RetryLev");
        Assert.DoesNotContain("Ad:", output.ToString());
        Play("LevelManager.RetryLev");
        Assert.Contains("Ad: chart_Ads", output.ToString());
        Assert.Equal(1, Scene);
        Finish(5);
        // After a finished level, a retry shows a different ad.
        Play("LevelManager.RetryLev");
        Assert.Contains("Ad: AdMob next interstitial", output.ToString());
        Play("LevelManager.PausetoHome");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void FinishPaysTheBonusUnlocksAndSavesTheTrophy()
    {
        Environment.SetEnvironmentVariable("PLAY_GAMES_USER", "Rider");
        Host.Load(0);
        Race(2, 0);
        // A 1000 reward plus a 5000 damage bonus gives a 6000 total, so coins go from 200 to 6200.
        // At 60 km/h, which is 16.67 m/s, 20 s covers about 333 m, and the range allows for frame
        // steps.
        Finish(20);
        Assert.True(Shown("levcomptObj") && Shown("trophyObj0") && !Shown("Controller"));
        Assert.Equal(("01:10", "00:20"), (Text("distTravelTxt"), Text("yourtime")));
        Assert.Equal(("$ 1000", "$ 5000", "$ 6000"), (Text("rewardsTxt"), Text("damageTxt"), Text("totalBonusTxt")));
        Assert.Equal(new[] { 6200, 2, 1 }, new[] { "Tcoins", "LevelNumTM", "Lev0" }.Select(Pref));
        Assert.InRange(Pref("TravelledDistance"), 330, 336);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("Achievement: ACHIEVEMENT_ID_1 100", output.ToString());
    }

    [Fact]
    public void CountdownDrainsTheBarAndFailsOnceAtZero()
    {
        // Level 10 is expected to leave "00:09" on the clock after 20 s, with the bar yellow and
        // about a third full.
        Race(2, 10);
        Play("LevelManager.LetsPlayNow", "wait 20");
        Assert.Equal("00:09", Text("_text"));
        Image bar = Host.Find("slowDownFillImg").GetComponent<Image>();
        Assert.Equal(Color.yellow, bar.color);
        Assert.InRange(bar.fillAmount, 0.3f, 0.36f);
        Play("wait 11");
        Assert.True(Shown("levFailedObj") && !Shown("Controller"));
        Assert.Equal("Oops! You weren’t fast enough!", Text("LevCrTxt"));
        // Hiding the panel and restarting time shows that the failure is not raised again once the
        // clock is at zero.
        Host.Find("levFailedObj").SetActive(false);
        Time.timeScale = 1f;
        Play("wait 1");
        Assert.False(Shown("levFailedObj"));
    }

    [Fact]
    public void DoubleRewardShowsTimesTwoAndPaysAgain()
    {
        Race(2, 0);
        Finish(20);
        // Doubling shows "X 2" and pays the 6000 total again: 6200 + 6000 = 12200.
        Play("LevelManager.DoubleReward");
        Assert.True(Shown("doublerewardObj"));
        Assert.Equal(("$ 1000 X 2", "$ 12000"), (Text("rewardsTxt"), Text("totalBonusTxt")));
        Assert.Equal(12200, Pref("Tcoins"));
    }

    [Fact]
    public void StarsBestTimeAndLevelCompleteBonus()
    {
        Race(1, 0);
        Finish(20);
        int coins = Pref("Tcoins");
        // Three stars and the best time of 20 s are saved for level 0, and the bonus adds 1070
        // coins.
        Play("ParkingDestination.StarBonus", "ParkingDestination.LevelComptBonus", "ParkingDestination.showLevelComptAchievment");
        Assert.Equal(3, Pref("Level0"));
        Assert.Equal(20f, PlayerPrefs.GetFloat("CarSeconds0"), 0);
        Assert.Equal(coins + 1070, Pref("Tcoins"));
        Assert.True(Shown("stars0"));
        Assert.Equal(new[] { "$ 10", "$ 10", "$ 50", "$ 1070" }, Enumerable.Range(0, 4).Select(i => Text("levcp" + i)));
    }

    [Fact]
    public void BeatTimeTrophyFollowsTheClockAndNoTrophyFailsTheLevel()
    {
        Race(2, 0);
        // After 40 s the trophy drops to silver with "00:50" to beat; after 59.5 s it drops to
        // bronze; after 71.5 s no trophy is left and the level fails.
        Play("LevelManager.LetsPlayNow", "wait 40");
        Assert.True(Shown("silvertrophy") && !Shown("goldtrophy"));
        Assert.Equal(("00:50", 2), (Text("bestTime"), BeatTimeTrophy.beatTimeCounter));
        Play("wait 19.5");
        Assert.Equal("00:59", Text("_text"));
        Assert.True(Shown("bronzetrophy"));
        Assert.Equal("1:10", Text("bestTime"));
        Assert.False(Shown("levFailedObj"));
        Play("wait 12");
        Assert.Equal(0, BeatTimeTrophy.beatTimeCounter);
        Assert.True(Shown("levFailedObj"));
        Assert.Equal("Uh Oh! Looks like your time’s up!", Text("LevCrTxt"));
    }

    [Fact]
    public void CollisionsDrainEnergyAndAnEmptyBarFails()
    {
        Race(2, 0);
        // One hit drops the bar to 0.9; a second hit straight away changes nothing, so each hit in
        // the loop comes 3 s after the last.
        Play("LevelManager.LetsPlayNow", "hit StonesSR");
        Assert.Equal(0.9f, Host.Find("progressBarImg").GetComponent<Image>().fillAmount, 4);
        Assert.Equal(200, Pref("Damage"));
        Play("hit StonesSR");
        Assert.Equal(0.9f, Host.Find("progressBarImg").GetComponent<Image>().fillAmount, 4);
        for (int i = 0; i < 9; i++)
            Play("wait 3", "hit StonesSR");
        Assert.False(Shown("levFailedObj"));
        Assert.Equal(800, Pref("Damage"));
        // Even with the bar drained, the failure panel is expected only after a further 2 s.
        Play("wait 2");
        Assert.True(Shown("levFailedObj"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void DamageFollowsTheFillAndLevelBandsInBothModes()
    {
        Race(2, 0);
        EnergyBarSR energy = Find<EnergyBarSR>();
        // Each row sets a mode, a level and a bar fill, then checks the Damage value that
        // LevFailedShow saves.
        foreach ((int mode, int level, float fill, int damage) in new[] { (1, 7, 0.4f, 1000), (2, 12, 0.6f, 1000), (1, 22, 0.1f, 12000),
                     (2, 27, 0.75f, 6000), (1, 4, 0.25f, 600), (2, 30, 0.9f, 600) })
        {
            PlayerPrefs.SetInt("Mode", mode);
            PlayerPrefs.SetInt(mode == 1 ? "LevelID" : "LevelIDTIME", level);
            // fillAmount is clamped to 0..1, so these values are stored as given.
            energy.progressBarImg.fillAmount = fill;
            energy.LevFailedShow();
            Assert.Equal(damage, Pref("Damage"));
        }
    }

    [Fact]
    public void CrashZoneFailsAndRemovesTheBike()
    {
        Race(2, 25);
        Play("LevelManager.LetsPlayNow", "enter LevelCrashed");
        Assert.True(Shown("levFailedObj") && !Shown("Controller"));
        Assert.Equal("Oh No! You didn’t maintain speed!", Text("LevCrTxt"));
        // The bike is expected to be destroyed within 0.5 s of the crash.
        Play("wait 0.5");
        Assert.Null(Find<BikeControl>());
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void SpeedTrapsAddFastPassesAndFailSlowOnes()
    {
        Race(2, 20);
        // Passing the trap at 80 km/h stores 80 in tspeed and shows it for about 3 s.
        Play("LevelManager.LetsPlayNow", "wait 2", "ride 80", "wait 0.1", "enter speed1");
        Assert.Equal(80, Pref("tspeed"));
        Assert.Equal(("80", "80 km/h", "80 km/h"), (Text("totalspeedText"), Text("speedshowObj_1"), Text("speederObj0_1")));
        Assert.True(Shown("speederObj0") && Shown("speedshowObj") && !Shown("speedrap0_0"));
        Play("wait 3");
        Assert.False(Shown("speedshowObj"));
        // Passing at 50 km/h leaves tspeed at 80 and fails the level.
        Play("ride 50", "wait 0.1", "enter speed2", "wait 0.3");
        Assert.Equal(80, Pref("tspeed"));
        Assert.True(Shown("levFailedObj") && !Shown("speedrap0_1"));
    }

    [Fact]
    public void CheckPointsAddTimeCountAndRefillTheBar()
    {
        Race(2, 10);
        // 9 s remain after the 20 s wait; the checkpoint adds 20 to make 29 and refills the bar,
        // and 5 s later the clock shows "00:24".
        Play("LevelManager.LetsPlayNow", "wait 20", "enter TimerCheckPoints");
        Assert.Equal("1", Text("currentChkPoint"));
        Assert.Equal("+ 20 Seconds", Text("speedshowObj_1"));
        Assert.Equal(1f, Host.Find("slowDownFillImg").GetComponent<Image>().fillAmount, 2);
        Assert.False(Shown("timetrap0_0"));
        Play("wait 5");
        Assert.Equal("00:24", Text("_text"));
        // Two more checkpoints add 40 s: 24 + 40 = 64 s, which shows as "01:04".
        Play("enter TimerCheckPoints", "enter TimerCheckPoints");
        Assert.Equal(("01:04", "3"), (Text("_text"), Text("currentChkPoint")));
        Assert.False(Shown("levFailedObj"));
    }

    [Fact]
    public void MiniMapMarkerMovesBySpeed()
    {
        Race(2, 0);
        // 36 km/h is 10 m/s, so 2 s moves the marker about 20 units.
        Play("LevelManager.LetsPlayNow", "ride 36", "wait 2");
        Assert.InRange(Host.Find("BikerUI").GetComponent<RectTransform>().anchoredPosition.x, 20f, 21f);
    }

    [Fact]
    public void DistanceShowsWhileRiding()
    {
        Race(1, 0);
        // 18 km/h is 5 m/s, so 2 s gives "10 M".
        Play("ride 18", "wait 2");
        Assert.Equal("10 M", Text("DistanceTxt"));
    }

    [Fact]
    public void ReverseGearTogglesTheGearAndSprite()
    {
        Race(2, 0);
        Play("ReverseGearSR.showReverse");
        Assert.True(ReverseGearSR.isReverseGear);
        Assert.Equal("gearSP1", Host.Find("ReverseGearSR").GetComponent<Image>().sprite.name);
        Play("ReverseGearSR.showReverseButton");
        Assert.False(ReverseGearSR.isReverseGear);
        Assert.Equal("gearSP0", Host.Find("ReverseGearSR").GetComponent<Image>().sprite.name);
        // While paused, showReverse does not engage reverse gear.
        Play("LevelManager.LetsPlayNow", "LevelManager.PauseMenu1", "ReverseGearSR.showReverse");
        Assert.False(ReverseGearSR.isReverseGear);
        Assert.Equal("gearSP0", Host.Find("ReverseGearSR").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void SoundsPlayUnlessAudioIsPaused()
    {
        Play("SoundController.PlayButtonClickSound", "SoundController.playBackSound", "SoundController.PlayHornSound",
            "SoundController.PlayLevlComptSound", "SoundController.PlayStartEngineSound");
        // With audio paused this horn logs nothing, so the list holds only the five earlier
        // sounds.
        AudioListener.pause = true;
        Play("SoundController.PlayHornSound");
        string[] sounds = output.ToString().Split('\n').Where(l => l.StartsWith("Sound: ")).Select(l => l.Substring(7).Trim()).ToArray();
        Assert.Equal(new[] { "BtnSound", "BackSound", "HornSound", "LevComptSound", "EngineSound" }, sounds);
    }

    [Fact]
    public void StoneGetsARigidbodyWhenThePlayerHitsIt()
    {
        Race(2, 0);
        // The stone has no Rigidbody until the player hits it.
        Assert.Null(Host.Find("StonesSR").GetComponent<Rigidbody>());
        Play("hit StonesSR");
        Assert.NotNull(Host.Find("StonesSR").GetComponent<Rigidbody>());
    }

    [Fact]
    public void FreeModeInTheCheckpointSceneRunsAndLoopsScenes()
    {
        // In free mode the health bar stays hidden, and entering the finish reloads scene 3.
        Play("GameManager.SetMode 3", "GameManager.FreeMode 3", "LevelManager.LetsPlayNow", "ride 30", "wait 1");
        Assert.False(Shown("healthObj"));
        Assert.DoesNotContain("Exception", output.ToString());
        Play("enter ParkingDestination");
        Assert.Equal(3, Scene);
    }
}
