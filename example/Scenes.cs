/*
 * Builds each scene from plain objects in code: Register maps every scene name to a builder, and
 * Host.LoadScene calls that builder after destroying the previous scene's objects. Each builder
 * empties the shown list, creates the objects the scripts find by name, tag or type, and fills the
 * scripts' fields with them. Shown creates an object with the given components and active state
 * and records it, so Program's status line can list the active ones.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds each scene's objects in code, with the names, tags and components
/// that the scripts look up, and wires them as the scenes would. No art: plain objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// All five map names share the one Map builder, so they build identical scenes.
    /// </summary>
    public static readonly string[] maps = { "Tropical", "Jungle", "JungleCar", "Desert", "TropicalStorm" };

    /// <summary>The current scene's panels, icons and buttons, whose being shown is worth printing.</summary>
    public static readonly List<GameObject> shown = new List<GameObject>();

    public static void Register()
    {
        Host.scenes["MainMenu"] = MainMenu;
        Host.scenes["Inventory"] = Inventory;
        foreach (var map in maps)
            Host.scenes[map] = Map;
    }

    static void MainMenu()
    {
        // Host destroys the old objects, but this list would still hold them, so each builder
        // clears it first.
        shown.Clear();
        Camera();
        var menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        // Objects built inactive are not woken when the scene loads; their components get Awake
        // only once something activates them.
        menu.escape = Shown("QuitPrompt", false);
        menu.setting = Shown("Settings", true);
        menu.chekConnection = Shown("CheckConnection", false);
        var music = new GameObject("MusicManager", typeof(AudioSource)).AddComponent<MusicManager>();
        music.SoundOn = Shown("SoundOn", true);
        music.SoundOff = Shown("SoundOff", false);
        music.MusicOn = Shown("MusicOn", true);
        music.MusicOff = Shown("MusicOff", false);
        var language = new GameObject("SelectLanguage").AddComponent<SelectLanguage>();
        language.D = new GameObject("LanguageDropdown").AddComponent<Dropdown>();
        language.D.onValueChanged.AddListener(index => language.languageSelect());
        new GameObject("PanelSwitching", typeof(PanelSwitching));
        Shown("MapsPanel", true).AddComponent<Animation>().clip = new AnimationClip { name = "exit" };
        Score(new GameObject("ScoreManager"));
    }

    static void Inventory()
    {
        shown.Clear();
        var orbit = Camera().gameObject.AddComponent<CamerOrbit>();
        orbit._slider = new GameObject("DistanceSlider").AddComponent<Slider>();
        orbit._slider.value = 10;
        var switcher = new GameObject("WeaponSwitch").AddComponent<WeaponSwitch>();
        switcher.weapon = new[] { "Rifle", "Shotgun", "Sniper" }.Select(name => Shown(name, true, typeof(Animator))).ToArray();
        // Prices line up with weapons by index: the Shotgun, at 1, costs 500, and the Rifle is
        // free.
        switcher.prices = new[] { 0, 500, 1500 };
        switcher.cameraOrbit = orbit;
        switcher.priceText = new GameObject("PriceText").AddComponent<Text>();
        switcher.nextBtn = Shown("NextButton", true);
        switcher.preBtn = Shown("PreviousButton", true);
        switcher.playButton = Shown("PlayButton", true);
        switcher.lockButton = Shown("LockButton", false);
        switcher.buy = Shown("BuyButton", false);
        switcher.Unloced = Shown("Unlocked", false);
        switcher.NotEnough = Shown("NotEnough", false);
        switcher.loadingSplash = Shown("LoadingSplash", false);
        new GameObject("Turntable").AddComponent<rotateCar>().sensitivity = 1;
        Score(new GameObject("ScoreManager"));
    }

    static void Map()
    {
        shown.Clear();
        var player = new GameObject("Player", typeof(FPSPlayer)) { tag = "Player" };
        var camera = Camera();
        var manager = new GameObject("GameManager", typeof(GameMaster));
        // One enemy, matching the single dinosaur below.
        manager.GetComponent<GameMaster>().totalEnemy = 1;
        Score(manager);
        // Ten waypoints on a circle of radius 20 around (0, 0, 100), 0.63 rad apart: i = 0 gives
        // (0, 0, 120) and i = 5 gives about (-0.17, 0, 80).
        for (int i = 0; i < 10; i++)
            new GameObject("Waypoint" + (i + 1), typeof(wayps)).transform.position = new Vector3(20 * System.MathF.Sin(i * 0.63f), 0, 100 + 20 * System.MathF.Cos(i * 0.63f));

        var dino = new GameObject("Dino", typeof(NavMeshAgent), typeof(Rigidbody), typeof(Animation), typeof(AudioSource), typeof(CharacterDamage), typeof(lookAtdino)) { tag = "Flesh" };
        // This is 90 units from the player, which stays at the origin, and 10 from the waypoint
        // circle's centre.
        dino.transform.position = new Vector3(0, 0, 90);
        dino.AddComponent<SphereCollider>().radius = 2;
        // 90 hit points last through three of Program's 30-point shots.
        dino.GetComponent<CharacterDamage>().hitPoints = 90;
        var ai = dino.AddComponent<DinoAi>();
        ai.Speed = 2;
        ai.runSpeed = 6;
        ai.attackDist = 4;
        ai.Attacksound = new AudioClip { name = "Bite" };

        var blood = Shown("BloodImage", true, typeof(bloodFind), typeof(Image));
        blood.AddComponent<Animation>().clip = new AnimationClip { name = "blood" };
        new GameObject("BloodSplat", typeof(destrydino));

        var mode = new GameObject("PlayManager").AddComponent<PlayManager>();
        // The order matters, because Program reads players[2] as the object carrying FPSPlayer.
        mode.players = new[] { camera.gameObject, Shown("FPSWeapon", true), player };
        // The Jeep starts inactive, so until it is shown Program's move command moves the player
        // and the camera instead.
        mode.vehicle = Shown("Jeep", false);
        mode.vehicleCam = new GameObject("JeepCamera", typeof(Camera));
        mode.vehicleCanvess = Shown("VehicleCanvas", false);
        mode.FPSCanves = Shown("FPSCanvas", true);
    }

    static Camera Camera()
    {
        // Each builder makes one MainCamera-tagged object, carrying the AudioListener that Show
        // reports on.
        var camera = new GameObject("Main Camera", typeof(Camera), typeof(AudioListener)) { tag = "MainCamera" };
        return camera.GetComponent<Camera>();
    }

    /// <summary>
    /// The score text is a separate object, and Program's status line prints its Text.
    /// </summary>
    static void Score(GameObject holder) =>
        holder.AddComponent<ScoreManager>().scoreText = new GameObject("ScoreText").AddComponent<Text>();

    static GameObject Shown(string name, bool active, params System.Type[] components)
    {
        // The object is created active and then switched; while a scene builds, Host.Activated
        // ignores activation, so no script wakes early.
        var shownObject = new GameObject(name, components);
        shownObject.SetActive(active);
        shown.Add(shownObject);
        return shownObject;
    }
}
