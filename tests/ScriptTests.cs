// One test for each thing the scripts do, then the rules they rest on. The engine stand-in keeps
// one static scene, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds only what its script reads, sends the physics messages by hand and moves the
/// clock with Engine.Step or Engine.Run.
/// </summary>
public class ScriptTests
{
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts from an empty scene at time
    /// 0. Console output is captured so that sound and vibration lines can be asserted.
    /// </summary>
    public ScriptTests()
    {
        Engine.Reset();
        Console.SetOut(output);
    }

    /// <summary>
    /// The object's name and tag are the same string, so Make&lt;Collider&gt;("Border") is the
    /// Border trigger.
    /// </summary>
    static T Make<T>(string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(tag) { tag = tag }.AddComponent<T>();
    }

    static Transform Point(Vector3 position)
    {
        Transform point = new GameObject("Point").transform;
        point.position = position;
        return point;
    }

    /// <summary>
    /// Builds the GameManager and LevelData the scripts read, plus three waypoints at (0, 0, 10),
    /// (0, 10, 0) and (0, 0, -10). The positions differ so each assertion can tell which waypoint
    /// was used, and they are parented in array order, which is the route order.
    /// </summary>
    static Transform[] Route()
    {
        GameManager gameManager = Make<GameManager>();
        gameManager.levelDataScript = Make<LevelData>();
        gameManager.levelDataScript.checkWaypoint = new GameObject("Route").transform;
        Transform[] waypoints = { Point(Vector3.forward * 10), Point(Vector3.up * 10), Point(Vector3.back * 10) };
        Array.ForEach(waypoints, waypoint => waypoint.SetParent(gameManager.levelDataScript.checkWaypoint));
        return waypoints;
    }

    [Fact]
    public void PlayerRouteAdvancesStopsAtTheLastAndPutsTheBoatBack()
    {
        Transform[] waypoints = Route();
        checkpointa boat = Make<checkpointa>("Player");
        // Start runs only inside a step, so the boat has read its route before the Border message.
        Engine.Step(0.02f);
        boat.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Border"));
        Assert.Equal(waypoints[0].position, boat.transform.position);
        for (int i = 0; i < 3; i++)
        {
            // Each placement needs its own step before the boat moves on. After the third
            // placement the counter stays at 2, the last index.
            boat.transform.position = boat.Target.position;
            Engine.Step(0.02f);
        }
        Assert.Equal(2, boat.counter);
        Assert.Same(waypoints[2], boat.Target);
        // Below y 0 with Target waypoints[2], so the boat is expected on waypoints[1], the one
        // before.
        boat.transform.position = new Vector3(0, -1, 50);
        Engine.Step(0.02f);
        Assert.Equal(waypoints[1].position, boat.transform.position);
    }

    [Fact]
    public void AiRouteAdvancesAndSendsThePlayerToItsPreviousWaypoint()
    {
        Transform[] waypoints = Route();
        AIcheckpoint ship = Make<AIcheckpoint>("aiship");
        Engine.Step(0.02f);
        // After one step on waypoints[0], the ship's Target becomes waypoints[1]. A Player
        // entering its trigger then goes to waypoints[0].
        ship.transform.position = waypoints[0].position;
        Engine.Step(0.02f);
        Collider player = Make<Collider>("Player");
        ship.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.Same(waypoints[1], ship.Target);
        Assert.Equal(waypoints[0].position, player.transform.position);
    }

    [Fact]
    public void AiShipThroughTheGatePlacesARingOnEachCheckpoint()
    {
        Transform[] waypoints = Route();
        AiRingsGenerator gate = Make<AiRingsGenerator>();
        // Sent while gameManager is still null, so the message must not throw. The later check for
        // no Ring(Clone) covers this message and the Player one together.
        gate.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("aiship"));
        // FindObjectOfType finds the GameManager that Route left in the scene.
        gate.gameManager = UnityEngine.Object.FindObjectOfType<GameManager>();
        gate.gameManager.RingPrefab = new GameObject("Ring");
        gate.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Player"));
        Assert.DoesNotContain(Engine.scene, g => g.name == "Ring(Clone)");
        gate.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("aiship"));
        // Instantiate adds each clone to the end of the scene, so the rings come out in route
        // order.
        Assert.Equal(waypoints.Select(w => w.position), Engine.scene.Where(g => g.name == "Ring(Clone)").Select(g => g.transform.position));
    }

    [Fact]
    public void RacerButtonsAnimateAfterFourSecondsAndReturnToIdle()
    {
        BoatRacerAnimationController racer = Make<BoatRacerAnimationController>();
        racer.anim = racer.gameObject.AddComponent<Animator>();
        racer.costume = new GameObject("Costume");
        racer.costumeorigpos = Point(Vector3.up);
        racer.costumeleftpos = Point(Vector3.back);
        racer.costumeRightpos = Point(Vector3.forward);
        Button gas = Make<Button>("Gas"), brake = Make<Button>("Brake");
        Transform buttons = new GameObject("Controller Buttons").transform;
        // The same RCCCanvas/Controller Buttons hierarchy as the example, and the test adds no
        // listener to either button.
        buttons.SetParent(new GameObject("RCCCanvas").transform);
        gas.transform.SetParent(buttons);
        brake.transform.SetParent(buttons);
        // Runs the press, steps one frame, then compares AnimCounter and the costume position as
        // one tuple so that a failure shows both.
        void Press(Action press, int animCounter, Vector3 costume)
        {
            press();
            Engine.Step(0.02f);
            Assert.Equal((animCounter, costume), (racer.anim.GetInteger("AnimCounter"), racer.costume.transform.position));
        }
        // Pressed before any step, so the racer has not started yet.
        Press(gas.onClick.Invoke, 0, new Vector3());
        Press(racer.Right_Play, 3, Vector3.forward);
        Press(racer.Left_Play, 2, Vector3.back);
        // Runs 2.6 s with no press, then an empty press steps one more frame to check the return
        // to idle, with the costume at the origin.
        Engine.Run(2.6f, 0.02f);
        Press(() => { }, 0, new Vector3());
        Engine.Run(2.6f, 0.02f);
        // About 5.26 s have run by now, past four seconds.
        Press(gas.onClick.Invoke, 1, new Vector3());
        Press(brake.onClick.Invoke, 4, new Vector3());
    }

    static CameraController Cameras()
    {
        CameraController cameras = Make<CameraController>();
        cameras.PlayerCam = new GameObject("PlayerCam");
        cameras.FarCam = new GameObject("FarCam");
        new GameObject("SideCam") { tag = "sidecam" };
        // Half a second, so the controller has started and SideCam is set before Active reads it.
        Engine.Run(0.5f, 0.02f);
        return cameras;
    }

    static string Active(CameraController cameras)
    {
        // Single throws unless exactly one of the three views is active.
        return new[] { cameras.PlayerCam, cameras.FarCam, cameras.SideCam }.Single(c => c.activeSelf).name;
    }

    [Fact]
    public void CameraButtonCyclesFarPlayerSideAndTenSecondsForceFar()
    {
        CameraController cameras = Cameras();
        foreach (string camera in new[] { "FarCam", "PlayerCam", "SideCam", "FarCam" })
        {
            Assert.Equal(camera, Active(cameras));
            cameras.CameraChange_Click();
        }
        Engine.Run(10f, 0.02f);
        Assert.Equal("FarCam", Active(cameras));
    }

    [Fact]
    public void CameraSkipKeepsTheViewAtTenSeconds()
    {
        CameraController cameras = Cameras();
        // Skip is pressed first, so the view stays on PlayerCam past 10 s instead of being forced
        // to FarCam.
        cameras.SkipBtn_Click();
        cameras.CameraChange_Click();
        Engine.Run(10f, 0.02f);
        Assert.Equal("PlayerCam", Active(cameras));
    }

    static PLayerCol Kart()
    {
        PLayerCol kart = Make<PLayerCol>("Player");
        kart.Player = kart.gameObject.AddComponent<Rigidbody>();
        kart.gameObject.AddComponent<AudioSource>();
        kart.AirSound1 = new AudioClip { name = "Air" };
        // Both sounds are one clip named Air, so either PlayOneShot prints "PlayOneShot: Air at
        // volume ...".
        kart.AirSound2 = kart.AirSound1;
        kart.PlayerObj = new GameObject("Body");
        kart.Metal_effectPrefab = new GameObject("Metal_effect");
        return kart;
    }

    [Fact]
    public void ShortJumpLevelsOutThenRestoresDragAndClearsTheFlag()
    {
        PLayerCol kart = Kart();
        // A 20 degree pitch, which the jump is expected to level to between 0 and 1 degree.
        kart.transform.rotation = Quaternion.Euler(20, 0, 0);
        kart.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("inAirShort"));
        Assert.Contains("PlayOneShot: Air", output.ToString());
        // At 2.4 s the air state still holds drag 0.5. By 2.6 s drag is back to 0.05 and rotation
        // is free, and the water-particle flag clears 2 s after that.
        Engine.Run(2.4f, 0.02f);
        Assert.Equal((0.5f, RigidbodyConstraints.FreezeRotation, true), (kart.Player.drag, kart.Player.constraints, kart.WaterParticleDisableBool));
        Assert.InRange(kart.transform.eulerAngles.x, 0f, 1f);
        Engine.Run(0.2f, 0.02f);
        Assert.Equal((0.05f, RigidbodyConstraints.None, true), (kart.Player.drag, kart.Player.constraints, kart.WaterParticleDisableBool));
        Engine.Run(2f, 0.02f);
        Assert.False(kart.WaterParticleDisableBool);
        Collider direction = Make<Collider>("playerdirectionRight");
        direction.transform.rotation = Quaternion.Euler(0, 90, 0);
        kart.gameObject.SendMessage("OnTriggerEnter", direction);
        // Within 0.01 degree of the trigger's 90 degree turn about y.
        Assert.Equal(90f, kart.transform.eulerAngles.y, 0.01f);
    }

    [Theory]
    [InlineData("inAir", 0.5f, 0f)]
    [InlineData("RightinAir", 0.4f, 260f)]
    [InlineData("LeftinAir", 0.4f, 100f)]
    public void LeavingAJumpTriggerStartsItsAirState(string tag, float drag, float roll)
    {
        PLayerCol kart = Kart();
        kart.gameObject.SendMessage("OnTriggerExit", Make<Collider>(tag));
        Engine.Run(1f, 0.02f);
        Assert.Equal((drag, RigidbodyConstraints.FreezeRotation, true), (kart.Player.drag, kart.Player.constraints, kart.WaterParticleDisableBool));
        // eulerAngles gives 0 to 360 degrees, so a -100 degree roll reads as 260 and a 100 degree
        // roll as 100.
        Assert.Equal(roll, kart.transform.eulerAngles.z, 0.1f);
        Engine.Run(1.6f, 0.02f);
        Assert.Equal((0.05f, RigidbodyConstraints.None), (kart.Player.drag, kart.Player.constraints));
        // A second exit after the first state has ended must start the state again.
        kart.gameObject.SendMessage("OnTriggerExit", Make<Collider>(tag));
        Engine.Run(2.4f, 0.02f);
        Assert.Equal((drag, RigidbodyConstraints.FreezeRotation, true), (kart.Player.drag, kart.Player.constraints, kart.WaterParticleDisableBool));
    }

    [Theory]
    [InlineData("True", true)]
    [InlineData("true", false)]
    public void CrateHitPushesAndDestroysItAndShowsTheEffect(string vibration, bool vibrates)
    {
        // The setting is compared case by case, so only "True" vibrates.
        PlayerPrefs.SetString("Vibration", vibration);
        PLayerCol kart = Kart();
        Rigidbody crate = Make<Rigidbody>("crate");
        Engine.Step(0.02f);
        ContactPoint contact = new ContactPoint { point = Vector3.up, normal = Vector3.forward };
        kart.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = crate.gameObject, contacts = new[] { contact } });
        Assert.True(crate.velocity.y > 0);
        Assert.DoesNotContain(crate.gameObject, Engine.scene);
        GameObject effect = Engine.scene.Single(g => g.name == "Metal_effect(Clone)");
        Assert.Equal(contact.point, effect.transform.position);
        // A forward contact normal gives the effect 90 degrees about x.
        Assert.Equal(90f, effect.transform.eulerAngles.x, 0.1f);
        Assert.Equal(vibrates, output.ToString().Contains("Vibrate"));
        // The effect is still there at 0.4 s and gone by 0.5 s, so it is destroyed with a delay
        // that falls in between.
        Engine.Run(0.4f, 0.02f);
        Assert.Contains(effect, Engine.scene);
        Engine.Run(0.1f, 0.02f);
        Assert.DoesNotContain(effect, Engine.scene);
    }

    [Theory]
    [InlineData(3, "Mat3")]
    [InlineData(5, "Paint")]
    public void SavedBodyColourPaintsEveryListedPart(int saved, string material)
    {
        // 5 matches no MatObj field, so the parts keep Paint. Only MatObj3 is set, so 3 must pick
        // it.
        PlayerPrefs.SetInt("PlyerMatSelDB", saved);
        PlayerTextChange body = Make<PlayerTextChange>();
        body.ThisObjMaterials = new[] { Make<Renderer>().gameObject, Make<Renderer>().gameObject };
        Array.ForEach(body.ThisObjMaterials, part => part.GetComponent<Renderer>().material = new Material { name = "Paint" });
        body.MatObj3 = new Material { name = "Mat3" };
        Engine.Step(0.02f);
        Assert.All(body.ThisObjMaterials, part => Assert.Equal(material, part.GetComponent<Renderer>().material.name));
    }

    /// <summary>
    /// 0.0625 s per frame is 16 FPS, written as a whole number. The colour goes from green at 50
    /// FPS to yellow at 25 to red at 16.
    /// </summary>
    [Theory]
    [InlineData(0.02f, "50 FPS", "green")]
    [InlineData(0.04f, "25 FPS", "yellow")]
    [InlineData(0.0625f, "16 FPS", "red")]
    public void FramerateCounterWritesTheWholeFpsInItsColour(float frameTime, string text, string colour)
    {
        Text readout = Make<Text>();
        readout.gameObject.AddComponent<RGSK.FramerateCounter>();
        // Runs 0.6 s of frames of the given length before the readout is checked.
        Engine.Run(0.6f, frameTime);
        Assert.Equal(text, readout.text);
        // Reads Color.green, Color.yellow or Color.red by name through reflection.
        Assert.Equal(typeof(Color).GetProperty(colour).GetValue(null), readout.color);
    }
}
