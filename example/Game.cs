// The host's part: builds the scene TheMakinsOfGreatness from src/'s scripts and plays it from typed input.
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build is handed to Engine and rebuilds every object on each load; the public fields let Frame
/// and the tests reach the current objects.
/// </summary>
public static class Game
{
    /// <summary>
    /// Reassigned by each Build; flame ends as the last of the three flames made.
    /// </summary>
    public static GameObject player, flame, canvas, buttons, spawner;
    /// <summary>
    /// frames is never reset, even across reloads; heard and sparks hold the clip and particle
    /// counts already printed.
    /// </summary>
    static int frames, heard, sparks;

    public static void Main()
    {
        Random.InitState(7);
        Engine.build = Build;
        Engine.Load("TheMakinsOfGreatness");
        string line;
        // Stops at end of input or once Engine.quit is set.
        while (!Engine.quit && (line = System.Console.ReadLine()) != null)
        {
            // A line other than submit or quit without exactly three words is ignored.
            string[] words = line.Split(' ');
            if (words[0] == "submit")
            {
                // Step clears Input.pressed after each frame, so only the next frame sees the
                // press.
                Input.pressed.Add("Submit");
                Frame();
            }
            else if (words[0] == "quit")
            {
                buttons.SendMessage("Quit");
            }
            else if (words.Length == 3)
            {
                // Invariant culture so "0.5" parses with a dot on any machine.
                float[] numbers = words.Select(word => float.Parse(word, CultureInfo.InvariantCulture)).ToArray();
                Play(numbers[0], numbers[1], numbers[2]);
            }
        }
    }

    /// <summary>
    /// The axes stay set until the next Play. Frames round up: 0.02 s runs 2 frames, as 0 and 1 are
    /// both below 1.2.
    /// </summary>
    public static void Play(float seconds, float horizontal, float vertical)
    {
        Input.axes["Horizontal"] = horizontal;
        Input.axes["Vertical"] = vertical;
        for (int i = 0; i < seconds * 60; i++)
        {
            Frame();
        }
    }

    static void Frame()
    {
        // Read before the step, so texts print only on the frame the canvas goes from hidden to
        // shown.
        bool shown = canvas.activeSelf;
        Engine.Step(1 / 60f);
        if (!shown && canvas.activeSelf)
        {
            // Inactive labels are skipped by Engine.Objects, so only shown ones print.
            foreach (Text text in canvas.transform.GetComponentsInChildren<Text>())
            {
                System.Console.WriteLine("  canvas: " + text.text);
            }
        }
        // One report per 60 frames, that is, per simulated second.
        if (++frames % 60 == 0)
        {
            var all = Engine.Objects();
            var played = player.GetComponent<AudioSource>().played;
            int plays = player.GetComponent<ParticleSystem>().plays;
            // Only clips since the last report are listed; particles is the rise in plays, e.g. 3
            // then 5 prints 2.
            System.Console.WriteLine($"t={Time.time:0} pos={player.transform.position} speed={player.GetComponent<Rigidbody>().velocity.magnitude:0.0}"
                + $" sail={player.GetComponent<SailSpeed>().speed:0.00} isOpen={player.GetComponent<PlayerMovement>().isOpen} flames={flame.activeSelf}"
                + $" rocks={all.Count(o => o.tag == "Rock")} wind={all.Count(o => o.GetComponent<WindTunnel>() != null)}"
                + $" played=[{string.Join(" ", played.Skip(heard).Select(clip => clip.name))}] particles={plays - sparks}");
            heard = played.Count;
            sparks = plays;
        }
    }

    public static void Build(string scene)
    {
        System.Console.WriteLine("loaded scene " + scene);
        // The new player's clip list and play count start at zero, so the old baselines must go.
        heard = sparks = 0;

        player = Make("player");
        player.tag = "Player";
        player.layer = 9;
        Add<Rigidbody>(player);
        Add<BoxCollider>(player, "size", new Vector3(1, 1, 2));
        Add<Animator>(player);
        Add<AudioSource>(player);
        Add<SailSpeed>(player, "hitAndBurn", new AudioClip { name = "hitAndBurn" }, "hit", new AudioClip { name = "hit" }, "particle", Add<ParticleSystem>(player));
        GameObject flames = Make("flames", new Vector3(0, 0, -1), player.transform);
        for (int i = 0; i < 3; i++)
        {
            flame = Make("flame", new Vector3(i - 1, 0, -1), flames.transform);
            Add<Animator>(flame);
            Add<Flame>(flame, "offset", (float)i);
        }
        // boostMask 1 << 8 matches the wind layer 8, as the player's layer 9 matches WindTunnel's
        // playerMask. Both curves fall from 1 at time 0 to 0 at time 1 and hold 0 after.
        Add<PlayerMovement>(player, "flames", Add<MakeFlamesGonzo>(flames), "boostMask", new LayerMask { value = 1 << 8 },
            "solarPower", 120f, "solarCurve", AnimationCurve.Linear(0, 1, 1, 0), "maxSolarSpeed", 6f,
            "thrusterSpeed", 300f, "thrusterCurve", AnimationCurve.Linear(0, 1, 1, 0), "maxThrusterSpeed", 20f);
        Add<PlayerDrag>(player, "headingDrag", 3f, "headingCorrection", 2f);
        Add<Scoring>(player);
        canvas = Make("canvas");
        // Label parents under canvas, so canvas must be set first.
        Add<GameplayHandler>(player, "canvas", canvas, "winT", Label("You outran your best run!"), "winS", Label(""),
            "loseT", Label("The wave got you."), "loseS", Label(""));
        canvas.SetActive(false);

        Add<SolarSource>(Make("sun", new Vector3(-1000, 0, -300)), "player", player.transform);
        GameObject rig = Make("cameraRig");
        GameObject rigTarget = Make("rigTarget");
        Add<CameraRigFollow>(rig, "player", player.transform, "rotTarget", rigTarget.transform);
        Add<RigTargetBehavior>(rigTarget, "player", player.transform, "cameraRig", rig.transform);
        Add<pointAt>(Make("camera", new Vector3(0, 4, -12), rig.transform), "player", player.transform);
        Add<Rotater>(Make("planet", new Vector3(300, -100, 900)));
        Add<inputDebug>(Make("inputDebug"));
        for (int i = 0; i < 20; i++)
        {
            Add<StarBehavior>(Make("star", new Vector3(Random.Range(-25f, 25f), Random.Range(-25f, 25f), Random.Range(-25f, 25f))), "player", player.transform);
        }

        GameObject asteroid = Make("asteroid");
        // Out of roots, the template is never stepped, collided or counted; the spawner only
        // copies it.
        Engine.roots.Remove(asteroid);
        asteroid.tag = "Rock";
        Mesh rock = new Mesh { name = "rock" };
        // Both parts share one Mesh, and copies keep sharing it, as Instantiate only remaps
        // references to copied objects and components.
        Add<AsteroidRandom>(asteroid, "newMesh", new Mesh { name = "rock2" }, "mesh", Add<MeshFilter>(asteroid, "mesh", rock), "col", Add<MeshCollider>(asteroid, "sharedMesh", rock));
        Add<BoxCollider>(asteroid, "size", new Vector3(6, 6, 6), "isTrigger", true);
        Add<DestroyOldSpawns>(asteroid, "cutoff", 20f);

        GameObject wind = Make("wind");
        Engine.roots.Remove(wind);
        wind.layer = 8;
        // The capsule spans local z 0 to 10 along its object's heading.
        Add<CapsuleCollider>(wind, "height", 10f, "radius", 5f, "center", new Vector3(0, 0, 5), "isTrigger", true);
        Add<WindTunnel>(wind, "playerMask", new LayerMask { value = 1 << 9 }, "clip", new AudioClip { name = "wind" });
        GameObject windMaker = Make("windMaker");
        Engine.roots.Remove(windMaker);
        Add<WindCreator>(windMaker, "segments", 4, "windpeice", wind);
        Add<DestroyOldSpawns>(windMaker, "cutoff", 60f);

        spawner = Make("spawner", new Vector3(0, 0, 60), rig.transform);
        Add<BoxCollider>(spawner, "size", new Vector3(400, 1, 1), "isTrigger", true);
        Add<SpawningCycle>(spawner);
        Add<AsteroidSpawner>(spawner, "asteroid", asteroid);
        Add<BoostSpawner>(spawner, "windMaker", windMaker);

        GameObject wave = Make("wave", new Vector3(0, 0, -80));
        Add<WaveBehave>(wave, "player", player.transform, "speed", 16f);
        Add<BoxCollider>(wave, "size", new Vector3(20, 10, 1), "isTrigger", true);
        buttons = Make("buttons");
        Add<Buttonscript>(buttons);
    }

    static GameObject Label(string text)
    {
        GameObject label = Make("text", default, canvas.transform);
        Add<Text>(label, "text", text);
        label.SetActive(false);
        return label;
    }

    /// <summary>
    /// Parent first, so position is read as a world position and stored as local.
    /// </summary>
    static GameObject Make(string name, Vector3 position = default, Transform parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.position = position;
        return made;
    }

    /// <summary>
    /// values are name/value pairs set by reflection on fields of T, private ones too; an odd
    /// count, an unknown name or a wrong type throws.
    /// </summary>
    static T Add<T>(GameObject owner, params object[] values) where T : Component, new()
    {
        T part = owner.AddComponent<T>();
        for (int i = 0; i < values.Length; i += 2)
        {
            typeof(T).GetField((string)values[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(part, values[i + 1]);
        }
        return part;
    }
}
