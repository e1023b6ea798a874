// What the scene files would hold, built in code when a scene loads: scene 0 is the menu, 1-5
// are race scenes. Every public field of every script is filled; an object filling a field is
// named after it (array elements add their index), one holding a script alone after its class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Build runs from SceneManager.sceneLoaded, which Host subscribes in its static constructor, after
/// the load has destroyed every old object. Scripts added here do not wake until Build returns, so
/// a field set after an Add is in place before that script's Awake.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These are array lengths by field name for Fill. An array field not listed gets 30 elements,
    /// so a field named stars gets stars0 to stars3.
    /// </summary>
    static readonly Dictionary<string, int> Sizes = new Dictionary<string, int>
    {
        ["Stars"] = 4, ["stars"] = 4, ["levcp"] = 4, ["trophyObj"] = 3, ["gearSP"] = 2, ["checkpos"] = 3,
        ["qualitycol"] = 3, ["exitSp"] = 5,
    };

    public static void Build(Scene scene)
    {
        // Camera.main looks for an active camera with this tag, so the tag is what lets scripts
        // find it.
        New("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        SoundController sound = Add<SoundController>();
        // This is set before Fill so the SoundController keeps one source on its own object; left
        // null, Fill would make 30 AudioSources, each on its own child audioSources0 to
        // audioSources29.
        sound.audioSources = new[] { sound.gameObject.AddComponent<AudioSource>() };
        Fill(sound);
        // Index 0 builds the menu; any other index, in range or not, builds a race, and only 2 and
        // 3 add trap groups.
        if (scene.buildIndex == 0)
            Menu();
        else
            Race(scene.buildIndex);
    }

    static void Menu()
    {
        GameManager game = Add<GameManager>();
        // Fill makes a child of GameManager for each empty public field of a Unity type, named
        // after the field.
        Fill(game);
        // Only the main menu stays shown; Hide skips null entries.
        Hide(game.SelectionMenuObj, game.ModeObj, game.LevelPageObjTIME, game.GarageObj, game.exitMenuObj, game.cashStoreObj,
            game.soundMenuObj, game.InfomenuObj);
        Fill(Add<SoundManager>());
        Transform levelPage = game.LevelPageObjTIME.transform;
        // LevelSelect sits under the hidden level page, so it is not woken when the load ends but
        // when the page is shown, because SetActive wakes the scripts under the object it shows.
        LevelSelect select = Add<LevelSelect>(levelPage);
        // This is set before Fill: 30 objects trophy0 to trophy29, each with three hidden children
        // such as trophy0_0, where Fill would give childless objects.
        select.trophy = Enumerable.Range(0, 30).Select(i => Parent("trophy" + i, select.transform, 3)).ToArray();
        Fill(select);
        Hide(select.LevTrophys);
        for (int i = 0; i < 20; i++)
        {
            ShowLevelStar star = Add<ShowLevelStar>(levelPage);
            // Each star gets its level index, 0 to 19, before its fields are filled under its own
            // object.
            star.index = i;
            Fill(star);
        }
        // There is no Fill here, so Garage's public fields stay unset.
        Add<Garage>();
    }

    static void Race(int sceneBuildIndex)
    {
        LevelManager level = Add<LevelManager>();
        // These four are set before Fill(level) so they sit at the scene root instead of under
        // LevelManager, since Fill skips any field that already holds something.
        level.levcomptObj = New("levcomptObj", null);
        level.levFailedObj = New("levFailedObj", null);
        level.Controller = New("Controller", null);
        level.finishedObj = Parent("finishedObj", null, 30);
        // Three cars, AllCars0 to AllCars2, each get their own bike, body, collider and energy
        // bar; AllCars0 is wired below as the player's bike.
        level.AllCars = Enumerable.Range(0, 3).Select(i => New("AllCars" + i, null,
            typeof(BikeControl), typeof(Rigidbody), typeof(Collider), typeof(EnergyBarSR))).ToArray();
        level.speederObj = New("speederObj", level.transform);
        for (int i = 0; i < 3; i++)
            Hide(TextAtChild1("speederObj" + i, level.speederObj.transform));
        level.speedshowObj = TextAtChild1("speedshowObj", level.transform);
        level.speedshowObj.AddComponent<DOTweenAnimation>();
        level.objectivetext = New("objectivetext", New("ObjectivePanel", level.transform).transform, typeof(Text)).GetComponent<Text>();
        // timetrap and speedrap are left out because Groups fills them for scenes 2 and 3 only; in
        // other scenes they stay null.
        Fill(level, null, name => name != "timetrap" && name != "speedrap");
        Hide(level.levcomptObj, level.levFailedObj, level.Controller, level.pauseMenuObj, level.soundMenuObj,
            level.doublerewardObj, level.loadingObj, level.speedshowObj);
        // The cars start hidden, so their scripts do not wake, and Host's commands, which take the
        // first active BikeControl, find none until a car is shown.
        Hide(level.AllCars);
        // Every end position that Fill(level) made is put at z = 500.
        foreach (Transform end in level.EndPos)
            end.position = new Vector3(0, 0, 500);
        // One bar image, under the healthObj that Fill made, is shared by all three cars'
        // EnergyBarSR.
        Image energyBar = New("progressBarImg", level.healthObj.transform, typeof(Image)).GetComponent<Image>();
        foreach (GameObject car in level.AllCars)
        {
            car.tag = "Player";
            EnergyBarSR energy = car.GetComponent<EnergyBarSR>();
            energy.plarerCar = car.GetComponent<BikeControl>();
            energy.progressBarImg = energyBar;
        }
        BikeControl bike = level.AllCars[0].GetComponent<BikeControl>();
        level.loadingObj.AddComponent<ImageRotationScript>().mainTransform = level.loadingObj.transform;
        SoundManager settings = Add<SoundManager>();
        // These are copied from LevelManager before Fill so both scripts point at the same buttons
        // instead of Fill making new ones.
        settings.SteerBtnleft = level.SteerBtnleft;
        settings.SteerBtnright = level.SteerBtnright;
        Fill(settings);

        BeatTimeTrophy trophy = Add<BeatTimeTrophy>();
        // All 30 entries get the same values: 30 for gold, 50 for silver and 70 for bronze.
        trophy.goldTime = Enumerable.Repeat(30, 30).ToArray();
        trophy.silverTime = Enumerable.Repeat(50, 30).ToArray();
        trophy.bronzeTime = Enumerable.Repeat(70, 30).ToArray();
        trophy.levComptObj = level.levcomptObj;
        Fill(trophy);

        ParkingDestination finish = Add<ParkingDestination>();
        finish.minutes = 1;
        finish.seconds = 10;
        finish.levelspeed = 60;
        finish.LevComptMenu = level.levcomptObj;
        finish.Controller = level.Controller;
        finish.finishedObj = level.finishedObj;
        finish.mycarController = bike;
        string[] hud = { "TimerCountMen", "CountDownText", "_text", "slowDownFillImg", "ParkRenderer" };
        // Filling takes two passes. The HUD fields go first under ParkingDestination itself; then,
        // since Fill skips fields already set, the second pass puts every remaining field under
        // the hidden level-complete panel.
        Fill(finish, null, hud.Contains);
        Fill(finish, level.levcomptObj.transform);
        // trophyObj (3 objects) and stars (4, from Sizes) start hidden.
        Hide(finish.trophyObj);
        Hide(finish.stars);
        // This is set by hand because Fill leaves fields of the game's own script types to the
        // caller.
        level.parkFinishedObj = finish;

        LevelCrashed crash = Add<LevelCrashed>();
        crash.levelFailed = level.levFailedObj;
        crash.controllObj = level.Controller;
        crash.mycarController = bike;
        // The crash text lives under the failed panel, and its LevCrTxt field points at the Text
        // on the same object.
        LevelCrashTxt crashText = New("LevCrTxt", level.levFailedObj.transform, typeof(Text), typeof(LevelCrashTxt)).GetComponent<LevelCrashTxt>();
        crashText.LevCrTxt = crashText.GetComponent<Text>();
        MiniMapScript map = Add<MiniMapScript>();
        map.mainMotorCycleBody = bike.GetComponent<Rigidbody>();
        Fill(map);
        ReverseGearSR gear = New("ReverseGearSR", null, typeof(Image), typeof(Button), typeof(ReverseGearSR)).GetComponent<ReverseGearSR>();
        gear.playerObj = bike.gameObject;
        Fill(gear);
        GameObject next = null;
        // This makes StartupappGO, Startupapp1, Startupapp2 and Startupapp3 in turn, each with
        // newxtcounterObj set to the one before it (null for GO), which it then hides. Only
        // Startupapp3 stays shown, pointing at 2, then 1, then GO.
        foreach (string step in new[] { "GO", "1", "2", "3" })
        {
            Startupapp counter = Add<Startupapp>();
            counter.gameObject.name += step;
            counter.newxtcounterObj = next;
            Fill(counter);
            Hide(next);
            next = counter.gameObject;
        }
        New("StonesSR", null, typeof(Collider), typeof(StonesSR)).tag = "stone";
        Add<ParkingSuccess>().parkDestObj = finish;

        if (sceneBuildIndex == 2)
            level.timetrap = Groups("timetrap", (holder, i) =>
            {
                // Each check point gets Stsec 30 and sec 20 and is not filled.
                TimerCheckPoints checkPoint = Add<TimerCheckPoints>(holder);
                checkPoint.Stsec = 30;
                checkPoint.sec = 20;
                checkPoint.parkTimerObj = finish;
            });
        if (sceneBuildIndex == 3)
            level.speedrap = Groups("speedrap", (holder, i) =>
            {
                // Traps are named and tagged speed1 to speed3 by their place, not their group, so
                // the ten groups repeat the same three names.
                GameObject trap = New("speed" + (i + 1), holder, typeof(Collider), typeof(SpeedTraps));
                trap.tag = trap.name;
                SpeedTraps speed = trap.GetComponent<SpeedTraps>();
                speed.checkptList = Enumerable.Range(0, 3).Select(k => New("checkptList" + k, trap.transform, typeof(Image)).transform).ToArray();
                Fill(speed);
            });
    }

    /// <summary>Ten hidden groups of three traps, each trap under a parent of its own.</summary>
    static Transform Groups(string name, Action<Transform, int> addTrap)
    {
        // This builds a root named name, groups name0 to name9 and holders such as name0_2, and
        // addTrap gets each holder with its place 0 to 2. Each group is hidden once its traps are
        // built, so their scripts wake only when the game shows that group.
        Transform root = New(name, null).transform;
        for (int g = 0; g < 10; g++)
        {
            GameObject group = New(name + g, root);
            for (int i = 0; i < 3; i++)
                addTrap(New(name + g + "_" + i, group.transform).transform, i);
            group.SetActive(false);
        }
        return root;
    }

    static GameObject New(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// The object is named after the type, so Add&lt;LevelManager&gt;() makes an object called
    /// LevelManager.
    /// </summary>
    static T Add<T>(Transform parent = null) where T : Component =>
        New(typeof(T).Name, parent, typeof(T)).GetComponent<T>();

    /// <summary>An object with the given number of children, hidden unless shown.</summary>
    static GameObject Parent(string name, Transform parent, int children, bool shown = false)
    {
        GameObject go = New(name, parent);
        for (int i = 0; i < children; i++)
            New(name + "_" + i, go.transform).SetActive(shown);
        return go;
    }

    static GameObject TextAtChild1(string name, Transform parent)
    {
        GameObject go = Parent(name, parent, 2, true);
        // The Text goes on the second of the two shown children, name_1.
        go.transform.GetChild(1).gameObject.AddComponent<Text>();
        return go;
    }

    static void Hide(params GameObject[] objects)
    {
        foreach (GameObject go in objects)
            go?.SetActive(false);
    }

    /// <summary>
    /// Fills each public field that is still empty, and that "which" takes, with new objects under
    /// parent; a field holding one of the game's own scripts is left to the caller.
    /// </summary>
    static void Fill(MonoBehaviour script, Transform parent = null, Func<string, bool> which = null)
    {
        // A field is skipped when it already holds something, has HideInInspector, is refused by
        // which, is neither an array nor a Unity object (ints, floats and strings, for example),
        // or has a type from the game's own scripts.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if (field.GetValue(script) != null || field.IsDefined(typeof(HideInInspector)) || (which != null && !which(field.Name))
                || !(type.IsArray || typeof(UnityEngine.Object).IsAssignableFrom(type)) || type.Assembly == typeof(BikeControl).Assembly)
                continue;
            if (!type.IsArray)
            {
                // A single field gets one new object named after it, under parent or, without one,
                // under the script's own object.
                field.SetValue(script, Make(type, field.Name, parent ?? script.transform));
                continue;
            }
            // An array's length comes from Sizes or else is 30. Only arrays of Unity objects get
            // elements, such as stars0 to stars3 for a GameObject array named stars; other arrays
            // keep default elements.
            Array array = Array.CreateInstance(type.GetElementType(), Sizes.TryGetValue(field.Name, out int size) ? size : 30);
            if (typeof(UnityEngine.Object).IsAssignableFrom(type.GetElementType()))
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(Make(type.GetElementType(), field.Name + i, parent ?? script.transform), i);
            field.SetValue(script, array);
        }
    }

    static object Make(Type type, string name, Transform parent)
    {
        // A GameObject field gets an empty object and a component field gets an object holding
        // just that component; any other Unity object is constructed alone, named, and not put in
        // the scene.
        if (type == typeof(GameObject))
            return New(name, parent);
        if (typeof(Component).IsAssignableFrom(type))
            return New(name, parent, type).GetComponent(type);
        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }
}
