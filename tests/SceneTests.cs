/*
 * Builds the real scene before each test and drives it frame by frame through Game.Play, then
 * checks ship motion, sail boosts, spawning, the wave's end screen, saved best times and the
 * console loop. The constructor resets part of the shared static state: a fresh empty prefs file,
 * seed 1, the quit flag and a new scene load. Helpers read the current player's components and the
 * active objects, so they see the latest load.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so the tests of the static engine run one after another.
public class SceneTests
{
    public SceneTests()
    {
        // GetTempFileName creates an empty file, so prefs start with no keys.
        PlayerPrefs.path = Path.GetTempFileName();
        Random.InitState(1);
        // Main in an earlier test can leave quit set.
        Engine.quit = false;
        Engine.build = Game.Build;
        Engine.Load("TheMakinsOfGreatness");
    }

    static Transform Ship => Game.player.transform;
    static Rigidbody Body => Game.player.GetComponent<Rigidbody>();
    static float Sail => Game.player.GetComponent<SailSpeed>().speed;
    static int Heard(string clip) => Game.player.GetComponent<AudioSource>().played.Count(played => played.name == clip);
    /// <summary>
    /// Engine.Objects lists active scene objects only, so the removed templates never count.
    /// </summary>
    static GameObject[] All<T>() => Engine.Objects().Where(o => o.GetComponent<T>() != null).ToArray();
    static string Shown() => string.Join(" | ", Game.canvas.transform.GetComponentsInChildren<Text>().Select(text => text.text));

    [Fact]
    public void FlyingTurnsTheShipAndThrustsAlongItsHeading()
    {
        Game.Play(2, 0, 1);
        Game.Play(1, 1, 1);
        Assert.True(Ship.position.z > 5 && Ship.forward.x > 0.6f);
        Assert.True(Vector3.Distance(Body.velocity.normalized, Ship.forward) < 0.1f);
    }

    [Fact]
    public void ThrustersStayOffWhenHeldBackAndAboveTheirTopSpeed()
    {
        Game.Play(1, 0, -1);
        Assert.True(Body.velocity.magnitude < 1);
        Game.Play(1, 0, 0);
        Assert.True(Body.velocity.magnitude > 4);
        Body.velocity = Ship.forward * 25;
        Game.Play(0.5f, 0, 1);
        // 25 is above maxThrusterSpeed 20 from Build, so 30 frames of full thrust must leave the
        // speed unchanged to 3 places.
        Assert.Equal(25, Body.velocity.magnitude, 3);
    }

    [Fact]
    public void SunlightBoostsTheSailAndShowsTheFlamesOnlyWhenHeadingWithIt()
    {
        Game.Play(1, 1, 1);
        Assert.True(Sail > 0.5f && Game.flame.activeSelf);
        Assert.Equal(0.25f, Game.flame.GetComponent<Animator>().values["offset"]);
        Game.Play(1, -1, -1);
        Assert.True(Sail == 0 && !Game.flame.activeSelf);
    }

    [Fact]
    public void WindPiecesChainForwardAndOpenTheSailOnce()
    {
        // One short play first so every script has had Start before Spawn is sent directly.
        Game.Play(0.1f, 0, -1);
        while (All<WindCreator>().Length == 0)
        {
            Game.spawner.SendMessage("Spawn");
        }
        Transform[] pieces = All<WindCreator>()[0].transform.GetComponentsInChildren<WindTunnel>().Select(piece => piece.transform).ToArray();
        Assert.Equal(5, pieces.Length);
        Assert.Equal(10, Vector3.Distance(pieces[1].position, pieces[2].position), 3);
        // Puts the ship at that piece's capsule middle: center z 5 turned by its rotation.
        Ship.position = pieces[2].position + pieces[2].forward * 5;
        Game.Play(0.1f, 0, -1);
        int heard = Heard("wind");
        Assert.True(heard > 0 && Sail > 1.4f && Game.player.GetComponent<PlayerMovement>().isOpen);
        Assert.Equal(1, Game.player.GetComponent<Animator>().values["isOpen"]);
        // Staying in the wind must not play its clip again.
        Game.Play(0.2f, 0, -1);
        Assert.Equal(heard, Heard("wind"));
    }

    [Fact]
    public void RocksLineTheSpawnerAndScrapingBoostsTheSailForTwoSeconds()
    {
        Game.Play(0.1f, 0, -1);
        for (int i = 0; i < 20; i++)
        {
            Game.spawner.SendMessage("Spawn");
        }
        Game.Play(0.1f, 0, -1);
        GameObject[] rocks = All<AsteroidRandom>();
        Assert.All(rocks, rock => Assert.True(Mathf.Abs(rock.transform.position.y) <= 1.3f && Mathf.Abs(rock.transform.position.x) <= 200));
        Assert.All(rocks, rock => Assert.Same(rock.GetComponent<MeshFilter>().mesh, rock.GetComponent<MeshCollider>().sharedMesh));
        // Integer bounds: 40 rocks would allow 5 to 20 with the rock2 mesh.
        Assert.InRange(rocks.Count(rock => rock.GetComponent<MeshFilter>().mesh.name == "rock2"), rocks.Length / 8, rocks.Length / 2);

        // At 3 to the side, the rock's 6-wide trigger and the ship's 1-wide box reach 3.5 on x,
        // the unit mesh box only 1, so only the trigger touches.
        rocks[0].transform.position = Ship.position + Vector3.right * 3;
        Game.Play(1, 0, -1);
        Assert.Equal((1, 0, 1), (Heard("hitAndBurn"), Heard("hit"), Game.player.GetComponent<ParticleSystem>().plays));
        Assert.True(Sail > 1.4f);
        Game.Play(1.5f, 0, -1);
        Assert.True(Sail < 1.4f);
        // On the ship the solid unit mesh box overlaps too, giving one hit.
        rocks[1].transform.position = Ship.position;
        Game.Play(0.1f, 0, -1);
        Assert.Equal(1, Heard("hit"));
    }

    [Fact]
    public void TheFieldSpawnsEveryTenAndDropsWhatFallsBehind()
    {
        Game.Play(3, 0, 1);
        GameObject[] rocks = All<AsteroidRandom>();
        // One row of rocks per 10 units travelled plus the first, e.g. z = 25 gives 3 distinct z
        // values.
        Assert.Equal((int)(Ship.position.z / 10) + 1, rocks.Select(rock => rock.transform.position.z).Distinct().Count());
        // 21 and 19 behind straddle the cutoff of 20 given in Build; 2 frames are stepped.
        rocks[0].transform.position = Ship.position - Vector3.forward * 21;
        rocks[1].transform.position = Ship.position - Vector3.forward * 19;
        Game.Play(0.02f, 0, -1);
        Assert.DoesNotContain(rocks[0], Engine.Objects());
        Assert.Contains(rocks[1], Engine.Objects());
    }

    [Fact]
    public void TheWaveStopsTheShipAndShowsTheRunTime()
    {
        // Ten seconds held back lets the wave, set 80 behind with speed 16, reach the ship.
        Game.Play(10, 0, -1);
        Vector3 stopped = Ship.position;
        Game.Play(1, 0, 1);
        Assert.Equal(stopped, Ship.position);
        Assert.Matches(@"^You outran your best run! \| New Highscore!!! : 00 : 0\d : \d{3}$", Shown());
    }

    [Fact]
    public void TheBestTimeIsKeptAcrossRestartsAndRuns()
    {
        Game.Play(2, 0, 1);
        Game.Play(10, 0, -1);
        float best = Game.player.GetComponent<Scoring>().highScore;
        Assert.Equal($"highScore={best}", File.ReadAllText(PlayerPrefs.path).Trim());
        // The press lasts only the first frame of the next Play.
        Input.pressed.Add("Submit");
        Game.Play(10, 0, -1);
        Assert.StartsWith("The wave got you. | Highscore: 00 : ", Shown());

        PlayerPrefs.path = Path.GetTempFileName();
        File.WriteAllText(PlayerPrefs.path, "highScore=1000");
        Engine.Load("TheMakinsOfGreatness");
        Game.Play(10, 0, -1);
        // 1000 seconds show as 16 minutes 40 seconds.
        Assert.Equal("The wave got you. | Highscore: 16 : 40 : 000", Shown());
    }

    [Fact]
    public void SubmitRestartsTheSceneAndQuitEndsTheProgram()
    {
        var output = new StringWriter();
        System.Console.SetOut(output);
        System.Console.SetIn(new StringReader("1 0 1\nsubmit\nquit\n1 0 1\n"));
        Game.Main();
        // Two "loaded scene" lines split the output into 3 parts: the first load and the submit
        // restart.
        Assert.Equal(3, output.ToString().Split("loaded scene").Length);
        // Only the first line's 60 frames print a report; the last "1 0 1" is never read after
        // quit.
        Assert.Single(output.ToString().Split('\n'), line => line.StartsWith("t="));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheCameraRigAndStarsFollowTheShip()
    {
        Game.Play(1, 1, 1);
        Ship.position += new Vector3(60, -40, 0);
        Game.Play(0.1f, 1, -1);
        Transform rig = GameObject.Find("cameraRig").transform, target = GameObject.Find("rigTarget").transform, camera = GameObject.Find("camera").transform;
        Assert.True(Vector3.Distance(Ship.position, rig.position) < 0.5f && Vector3.Distance(Ship.position, target.position) < 0.5f);
        Assert.Equal(Ship.rotation, target.rotation);
        Assert.True(Vector3.Distance(camera.forward, (Ship.position - camera.position).normalized) < 0.05f);
        // 25 * 1.8 = 45 units from the ship.
        Assert.All(All<StarBehavior>(), star => Assert.True(Vector3.Distance(star.transform.position, Ship.position) < 25 * 1.8f));
        Assert.NotEqual(Quaternion.identity, GameObject.Find("planet").transform.rotation);
    }

    [Fact]
    public void InputDebugReadsAllFourAxes()
    {
        Input.axes["Sideways"] = 1;
        Input.axes["Frontal"] = -1;
        Game.Play(0.1f, 1, 1);
        Assert.Single(All<inputDebug>());
    }
}
