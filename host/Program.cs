// The host: it does Unity's part for this game. It builds each scene's objects, as Unity's scene
// files would, and runs frames on the commands that it reads from standard input (shared/HOST.md).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly GUISkin skin = new GUISkin();

    static void Main()
    {
        Start();
        for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            Command(line);
        }
    }

    /// <summary>
    /// A fresh run: nothing saved, the clock running, the scene Start.
    /// </summary>
    public static void Start()
    {
        // Each test's constructor also calls Start, so clearing the saved prefs here keeps one
        // test's scores from reaching the next. Engine.clock is not reset.
        PlayerPrefs.saved.Clear();
        Time.timeScale = 1;
        // Load calls build to make the scene's objects, so build has to be set before the first
        // Load.
        Engine.build = Build;
        Engine.Load("Start");
    }

    public static void Command(string line)
    {
        // Splitting into at most two parts keeps the spaces of the argument: "click Keep Tapping
        // to Fly" gives the command "click" and the text "Keep Tapping to Fly".
        var words = line.Trim().Split(' ', 2);
        var text = words.Length > 1 ? words[1] : "";
        // This is the repeat count for tap, coin and hit. "coin 12" gives 12, while "tap" has
        // empty text, which does not parse, so it gives 1. A count of 0 or less runs no frame.
        var count = int.TryParse(text, out var number) ? number : 1;
        switch (words[0])
        {
            case "scene":
                Engine.Load(text);
                break;
            case "wait":
                // Seconds become whole frames of Engine.step: "wait 0.5" is 0.5 / 0.02 = 25 frames
                // and "wait 1.1" is 55, with no input set before them.
                Frames((int)Math.Round(float.Parse(text, CultureInfo.InvariantCulture) / Engine.step), () => { });
                break;
            case "tap":
                // Taps are set again before every frame because each Frame clears Input.taps at
                // its end, so "tap 3" is three frames of one tap each.
                Frames(count, () => Input.taps = 1);
                break;
            case "key":
                Frames(1, () => Input.key = Enum.Parse<KeyCode>(text));
                break;
            case "click":
                // GUI.drawn holds what the last frame's OnGUI drew, so only a button now on the
                // screen can be clicked. GUI.pressed then makes GUI.Button return true when the
                // next frame draws that text.
                if (GUI.drawn.Contains("button " + text))
                {
                    Frames(1, () => GUI.pressed = text);
                }
                else
                {
                    Console.WriteLine("no button " + text + " on the screen");
                }
                break;
            case "coin":
                // Each frame gets a new coin object, sent to the plane before that frame runs. The
                // coin stays among the scene's objects, so show lists it until it is destroyed.
                Frames(count, () => ToPlane("OnTriggerEnter2D", Coin()));
                break;
            case "hit":
                Frames(count, () => ToPlane("OnCollisionEnter2D", new Collision2D()));
                break;
            case "show":
                Show();
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.saved)
                {
                    Console.WriteLine(pref.Key + " " + pref.Value);
                }
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// before runs ahead of each frame, so what it sets in Input or GUI is seen by that frame's
    /// scripts and is then cleared by Frame.
    /// </summary>
    static void Frames(int count, Action before)
    {
        for (var i = 0; i < count; i++)
        {
            before();
            Engine.Frame();
        }
    }

    /// <summary>
    /// This finds the first object tagged GameController, which is the plane in a level scene. In a
    /// scene without one, the message is not sent at all.
    /// </summary>
    static void ToPlane(string message, object arg) => GameObject.FindGameObjectWithTag("GameController")?.SendMessage(message, arg);

    static Collider2D Coin()
    {
        var taken = new GameObject("coin") { tag = "Collect" };
        taken.AddComponent<coin>();
        return taken.AddComponent<Collider2D>();
    }

    static void Show()
    {
        // Prints the scene and time scale, then each item the last frame drew, then one line per
        // object in the order built, such as "engine at (0.00, 0.00) audio 0.40 on".
        Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
        GUI.drawn.ForEach(Console.WriteLine);
        foreach (var shown in Engine.objects)
        {
            var line = shown.name + (shown.activeSelf ? "" : " inactive") + " at " + Format(shown.transform.position);
            var body = shown.GetComponent<Rigidbody2D>();
            var sprite = shown.GetComponent<SpriteRenderer>();
            var sound = shown.GetComponent<AudioSource>();
            var text = shown.GetComponent<GUIText>()?.text ?? shown.GetComponent<Text>()?.text;
            if (body != null)
            {
                line += " velocity " + Format(body.velocity);
            }
            if (sprite != null)
            {
                line += " sprite " + sprite.sprite.name + (sprite.enabled ? "" : " hidden");
            }
            if (sound != null)
            {
                line += " audio " + sound.volume.ToString("0.00", CultureInfo.InvariantCulture) + (sound.enabled ? " on" : " off");
            }
            if (text != null)
            {
                line += " text \"" + text + "\"";
            }
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// Two decimals in the invariant culture keep the output the same in any locale: (0, 1.7208)
    /// prints as (0.00, 1.72).
    /// </summary>
    static string Format(Vector2 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", v.x, v.y);

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static Texture2D Art(string name) => new Texture2D { name = name };

    // What the scene files would hold; every scene has the analytics object.
    static void Build(string scene)
    {
        // AddComponent runs Awake at once, so the analytics object, built first, has set
        // GoogleAnalytics.instance before any other object of the scene exists.
        Add<GoogleAnalytics>("analytics");
        switch (scene)
        {
            case "Tutorial":
                var tutorial = Add<Tutorial>("tutorial");
                tutorial.uiText = Add<Text>("uiText");
                tutorial.uiCPT = Add<Image>("uiCPT");
                tutorial.uiFinger = Add<Image>("uiFinger");
                break;
            case "LevelManager":
                var menu = Add<LevelMenu>("levelMenu");
                menu.mySkin = skin;
                menu.unlockedLevels = Add<GUIText>("unlockedLevels");
                break;
            case "Final":
                var final = Add<FinalScreen>("finalScreen");
                final.mySkin = skin;
                final.loading = Add<GUIText>("loading");
                final.myadmob = Add<myAds>("myadmob");
                break;
            case "Store":
                var store = Add<Store>("store");
                store.mySkin = skin;
                store.prop = Art("prop");
                store.jet = Art("jet");
                store.com = Art("commercial");
                break;
            default:
                // Arena 1 levels are named "1." plus the number, so "1.2" builds level 2. Any
                // other name, Start among them, gets only the analytics object.
                if (scene.StartsWith("1."))
                {
                    Level(int.Parse(scene.Substring(2)));
                }
                break;
        }
    }

    // Arena 1, level number: the plane at the centre and three obstacles ahead of it.
    static void Level(int number)
    {
        Add<Camera>("camera").transform.position = new Vector3(0, 0, -10);
        Add<PauseStart>("pauseStart").mySkin = skin;
        // The tag is how ToPlane finds the plane. Each component's Awake runs as it is added,
        // before the components below it exist and before the fields below are set. Start sees
        // them all, since it runs in the first Frame.
        var plane = new GameObject("plane") { tag = "GameController" };
        plane.AddComponent<AudioSource>().volume = 0.2f;
        plane.AddComponent<SpriteRenderer>();
        plane.AddComponent<Rigidbody2D>();
        var levels = plane.AddComponent<Levels>();
        levels.arenaNumber = 1;
        levels.levelNumber = number;
        var score = plane.AddComponent<Score>();
        score.collected = Add<AudioSource>("collected");
        score.mySkin = skin;
        var player = plane.AddComponent<MyPlayer>();
        // Indexes 0, 1 and 2 are prop, jet and commercial, the sprites the tests expect for a
        // saved myPlane of 0, 1 and 2.
        player.planes = new[] { new Sprite { name = "prop" }, new Sprite { name = "jet" }, new Sprite { name = "commercial" } };
        player.engine = Add<AudioSource>("engine");
        player.jet = Add<AudioSource>("jet");
        player.smash = Add<AudioSource>("smash");
        player.smokeTrail = new GameObject("smokeTrail");
        player.sparks = new GameObject("sparks");
        player.smoke2d = new GameObject("smoke2d");
        player.explosion = new GameObject("explosion");
        player.fire = new GameObject("fire");
        player.heart = Art("heart");
        // The obstacles sit at x 4, 8 and 12 on y 0, and a gravityScale of 0 keeps Step from
        // pulling them down.
        for (var i = 1; i <= 3; i++)
        {
            var obstacle = Add<Rigidbody2D>("obstacle " + i);
            obstacle.gravityScale = 0;
            obstacle.transform.position = new Vector3(4 * i, 0, 0);
            obstacle.gameObject.AddComponent<Obstacle>();
        }
    }
}
