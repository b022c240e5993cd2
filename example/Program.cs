// The start: the host's part that Unity would play, on the engine stand-in of stubs/. It builds the
// objects that each scene holds, sets the inspector's values, runs frames, clicks where the player
// would click and walks the player into triggers. Every result that it prints comes from src/.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// The player's CharacterController, passed as the collider to each trigger the player is
    /// walked into.
    /// </summary>
    static Collider body;

    static void Main(string[] args)
    {
        // PlayerPrefs live only as long as the process: the saved level may be given.
        if (args.Length > 0)
            PlayerPrefs.SetInt("currentLevel", int.Parse(args[0]));
        // Starts from an empty scene named menu, so loadedLevelName reads "menu" until a load.
        Host.Reset("menu");
        Menu();
        // This needs Host.drawn from the frame Menu ran, or the Play button is not found.
        Click("Play");
        Run();

        // The last load emptied the scene at the end of its frame, so the main scene is built
        // fresh here.
        var generator = MainScene();
        Frame();
        // Level 25 is played in the nightmare scene, which is not built here.
        if (Application.loadedLevelName != "main")
            return;
        Say("banner: " + ((GUIText)GameObject.Find("banner").GetComponent(typeof(GUIText))).text.Replace("\n", " "));
        // The generator destroys itself when it has built the level, which makes its implicit bool
        // false.
        while (generator)
            Frame();
        Frame();
        // Clones are grouped by name and printed as counts, such as "8 building(Clone)".
        Say("built: " + string.Join(", ", Host.scene.Where(o => o.name.EndsWith("(Clone)")).GroupBy(o => o.name).Select(g => g.Count() + " " + g.Key)));
        Say("the player walks into a ring");
        ((ringPowerup)Host.scene.Last(o => o.name.StartsWith("ring")).GetComponent(typeof(ringPowerup))).OnTriggerEnter(body);
        Frame();
        Say("drawn: " + Drawn());
        Say("the player walks into the beacon");
        ((beacon)GameObject.Find("endBuilding(Clone)").GetComponent(typeof(beacon))).OnTriggerEnter(body);
        Run();
        Say("currentLevel: " + PlayerPrefs.GetInt("currentLevel"));

        // A second level is built. Its generator is not kept, and ten frames of 0.1 s give it time
        // to spawn.
        MainScene();
        for (int i = 0; i < 10; i++)
            Frame();
        Say("the player walks into a hazard");
        ((outFader)Host.scene.Last(o => o.name.StartsWith("hazard")).GetComponent(typeof(outFader))).OnTriggerEnter(body);
        Run();
        Menu();
    }

    /// <summary>
    /// One frame runs the menu's Start and OnGUI, so its buttons are recorded for Click.
    /// </summary>
    static void Menu()
    {
        var menu = new GameObject("menu").AddComponent<mainMenu>();
        menu.theFader = Fader();
        Frame();
        Say("menu draws: " + Drawn());
    }

    /// <summary>
    /// AddComponent runs Awake at once, so the fields set below take effect from Start, in the next
    /// frame. The prefabs are ordinary scene objects too.
    /// </summary>
    static levelGenMain MainScene()
    {
        Fader();
        new GameObject("timer").AddComponent<timerScript>().startTiming = true;
        var music = new GameObject("musicBox");
        music.AddComponent<AudioSource>();
        music.AddComponent<musicBox>().mySongs = new[] { new AudioClip("song one"), new AudioClip("song two") };
        new GameObject("techScreen").AddComponent<Renderer>();
        new GameObject("Main Camera").AddComponent<Camera>().fieldOfView = 95;
        // GameObject.FindGameObjectWithTag("Player") finds this object.
        var player = new GameObject("player") { tag = "Player" };
        body = player.AddComponent<CharacterController>();
        var motor = player.AddComponent<CharacterMotor>();
        motor.movement.maxForwardSpeed = 10;
        motor.jumping.extraHeight = 1;
        player.AddComponent<powerupController>().enhanceFactor = 2;
        player.AddComponent<crystalController>();
        player.AddComponent<AudioSource>();
        player.AddComponent<playerSOunds>().jumpSound = new AudioClip("jump");
        new GameObject("banner").AddComponent<GUIText>().gameObject.AddComponent<levelBanner>();
        var generator = new GameObject("levelGenerator").AddComponent<levelGenMain>();
        generator.randomizerCounterLimit = 1;
        generator.startBuilding = new GameObject("startBuilding");
        generator.allBuildings = new[] { new GameObject("building") };
        generator.scenicBuilding = new GameObject("scenicBuilding");
        generator.buildingPlacer1 = new GameObject("placer1").transform;
        generator.buildingPlacer2 = new GameObject("placer2").transform;
        generator.powerUpSpawn = new GameObject("powerUpSpawn").transform;
        generator.endBuilding = Prefab<beacon>("endBuilding", b => b.deadSound = new AudioClip("beacon"));
        generator.hazards = new[] { Prefab<outFader>("hazard", h => h.deadSound = new AudioClip("death")) };
        generator.crystalObject = Prefab<crystal>("crystal", c => c.collectedSound = new AudioClip("crystal"));
        generator.powerUp = new[] { Prefab<ringPowerup>("ring", r => { r.enhancesSpeed = true; r.duration = 5; r.collectedSound = new AudioClip("ring"); }) };
        return generator;
    }

    static faderScript Fader()
    {
        var fader = new GameObject("fader");
        // The GUITexture is attached first, so it is already present when faderScript's Awake
        // runs.
        fader.AddComponent<GUITexture>();
        var script = fader.AddComponent<faderScript>();
        script.fadeSpeed = 1;
        return script;
    }

    static GameObject Prefab<T>(string name, Action<T> inspector) where T : Component, new()
    {
        var prefab = new GameObject(name);
        // The lambda sets the fields an inspector would. Instantiate later copies them into each
        // clone.
        inspector(prefab.AddComponent<T>());
        return prefab;
    }

    static void Click(string button)
    {
        // This clicks the centre of the first drawn rect with that text: Rect(100, 200, 80, 40)
        // gives (140, 220). It throws if the last frame did not draw the button.
        var rect = Host.drawn.First(d => d.text == button).rect;
        Say("click: " + button);
        Host.click = new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
    }

    static void Run()
    {
        string loaded = null;
        // This never ends if no frame loads a scene.
        while (loaded == null)
            loaded = Frame();
    }

    static string Frame()
    {
        string loaded = Host.Frame(0.1f);
        foreach (var clip in Host.sounds)
            Say("sounded: " + clip.name);
        // Clearing after printing shows each sound once.
        Host.sounds.Clear();
        if (loaded != null)
            Say("loaded scene: " + loaded);
        return loaded;
    }

    static string Drawn() => string.Join(" | ", Host.drawn.Select(d => d.text?.Replace("\n", " ").Trim()).Where(t => t != ""));

    static void Say(string line) => Console.WriteLine(line);
}
