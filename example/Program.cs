// The start: does the Unity host's part for the scripts in src/. It builds the race scene as the
// scene file would, blank named objects standing in for the art, runs about 12 s of frames through
// stubs/UnityEngine, drives the boats, presses the buttons, delivers the physics messages, and
// prints what the scripts computed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

class Program
{
    /// <summary>
    /// Builds the whole scene before the first frame. AddComponent only queues each script, and
    /// Start runs for all of them inside the first Engine.Step, so every field wired here is in
    /// place when the scripts first read it.
    /// </summary>
    static void Main()
    {
        // As the settings menu saved them.
        PlayerPrefs.SetInt("PlyerMatSelDB", 2);
        // Written "True" with a capital, because the crate test expects lower-case "true" to give
        // no vibration.
        PlayerPrefs.SetString("Vibration", "True");

        GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        gameManager.levelDataScript = new GameObject("LevelData").AddComponent<LevelData>();
        gameManager.levelDataScript.checkWaypoint = new GameObject("Checkpoints").transform;
        for (int i = 0; i < 3; i++)
        {
            // For i = 0, 1, 2 this gives z 10, 20 and 30 at height 1. SetParent appends, so the
            // order under Checkpoints is the route order that GameManager.AiRingsgenerator walks.
            Point("Checkpoint" + i, new Vector3(0, 1, 10 * i + 10)).SetParent(gameManager.levelDataScript.checkWaypoint);
        }
        // Never placed itself. Instantiate copies its name, so each ring shows up as
        // "Ring(Clone)", the name counted after the gate pass.
        gameManager.RingPrefab = new GameObject("Ring");

        GameObject boat = new GameObject("PlayerBoat") { tag = "Player" };
        // A 20 degree pitch, so the inAirShort jump has a tilt to level out.
        boat.transform.rotation = Quaternion.Euler(20, 0, 0);
        checkpointa playerRoute = boat.AddComponent<checkpointa>();
        Collider boatCollider = boat.AddComponent<Collider>();
        boat.AddComponent<AudioSource>();
        PLayerCol playerCol = boat.AddComponent<PLayerCol>();
        Rigidbody body = playerCol.Player = boat.AddComponent<Rigidbody>();
        playerCol.AirSound1 = new AudioClip { name = "AirSound1" };
        playerCol.AirSound2 = new AudioClip { name = "AirSound2" };
        playerCol.Metal_effectPrefab = new GameObject("Metal_effect");
        playerCol.PlayerObj = new GameObject("Body");
        PlayerTextChange paint = playerCol.PlayerObj.AddComponent<PlayerTextChange>();
        paint.ThisObjMaterials = new[] { new GameObject("Hull"), new GameObject("Deck") };
        // Each part starts with a material named Paint, so the printout shows whether the saved
        // colour replaced it. The colour test shows that an unknown saved value leaves Paint in
        // place.
        Array.ForEach(paint.ThisObjMaterials, part => part.AddComponent<Renderer>().material = new Material { name = "Paint" });
        paint.MatObj1 = new Material { name = "Red" };
        paint.MatObj2 = new Material { name = "Blue" };
        paint.MatObj3 = new Material { name = "Green" };
        paint.MatObj4 = new Material { name = "Gold" };

        // Tagged aiship, because the gate test places no rings for a Player collider, only for
        // this tag.
        GameObject ship = new GameObject("AIShip") { tag = "aiship" };
        AIcheckpoint aiRoute = ship.AddComponent<AIcheckpoint>();
        GameObject gate = new GameObject("RingGate");
        gate.AddComponent<AiRingsGenerator>().gameManager = gameManager;

        BoatRacerAnimationController racer = new GameObject("Racer").AddComponent<BoatRacerAnimationController>();
        racer.anim = racer.gameObject.AddComponent<Animator>();
        racer.costume = Point("Costume", new Vector3(0, 2, 0)).gameObject;
        racer.costumeorigpos = Point("CostumeStart", new Vector3());
        racer.costumeleftpos = Point("CostumeLeft", new Vector3(-1, 2, 0));
        racer.costumeRightpos = Point("CostumeRight", new Vector3(1, 2, 0));
        Transform canvas = new GameObject("RCCCanvas").transform;
        Transform controllerButtons = Point("Controller Buttons", new Vector3());
        controllerButtons.SetParent(canvas);
        // Gas and Brake get no listener here. The racer test changes AnimCounter through them with
        // no listener of its own once they sit under RCCCanvas/Controller Buttons, so these names
        // and parents must stay as built.
        Button gas = UIButton("Gas", controllerButtons, null);
        UIButton("Brake", controllerButtons, null);
        Button left = UIButton("Left", canvas, racer.Left_Play);
        UIButton("Right", canvas, racer.Right_Play);

        CameraController cameras = new GameObject("Cameras").AddComponent<CameraController>();
        cameras.PlayerCam = new GameObject("PlayerCam");
        cameras.FarCam = new GameObject("FarCam");
        // Never handed to CameraController, which takes SideCam by the sidecam tag. That is why
        // Cameras() can read cameras.SideCam once the first frames have run.
        new GameObject("SideCam") { tag = "sidecam" };
        Button cameraButton = UIButton("CameraButton", canvas, cameras.CameraChange_Click);
        UIButton("SkipButton", canvas, cameras.SkipBtn_Click);

        Text fpsText = new GameObject("FPS").AddComponent<Text>();
        fpsText.gameObject.AddComponent<RGSK.FramerateCounter>();
        new GameObject("Crowd").AddComponent<CrowdData>().Crowd = new GameObject("Spectators");
        Collider direction = Trigger("playerdirectionRight");
        direction.transform.rotation = Quaternion.Euler(0, 90, 0);
        GameObject crate = new GameObject("Crate") { tag = "crate" };
        Rigidbody crateBody = crate.AddComponent<Rigidbody>();

        // Single throws unless exactly one of the three views is active, so each printout also
        // checks that the controller keeps one camera on.
        string Cameras() => new[] { cameras.PlayerCam, cameras.FarCam, cameras.SideCam }.Single(c => c.activeSelf).name;
        string Air() => $"drag {body.drag}, constraints {body.constraints}, water-particle flag {playerCol.WaterParticleDisableBool}, rotation {boat.transform.eulerAngles}";
        string Racer() => $"AnimCounter {racer.anim.GetInteger("AnimCounter")}, costume at {racer.costume.transform.position}";

        RunTo(0.5f);
        Say("Saved body colour: " + string.Join(", ", paint.ThisObjMaterials.Select(p => p.GetComponent<Renderer>().material.name)));
        // The view is printed before each press. The camera test expects FarCam, PlayerCam and
        // SideCam, and the third press brings FarCam back.
        for (int press = 0; press < 3; press++)
        {
            Say("Camera: " + Cameras());
            cameraButton.onClick.Invoke();
        }
        gas.onClick.Invoke();
        boat.SendMessage("OnTriggerEnter", Trigger("inAirShort"));
        RunTo(0.6f);
        Say("Gas before 4 s: " + Racer());
        Say("inAirShort jump: " + Air());
        // Runs to 1, 2 and 3 s, then places each boat on its Target; the scripts see it there in
        // the next frame. Three placements on three checkpoints match the route test, which
        // expects counter 2 and the last checkpoint as Target, where the route stops.
        for (int second = 1; second <= 3; second++)
        {
            RunTo(second);
            // The car controller drives each boat to its Target.
            boat.transform.position = playerRoute.Target.position;
            ship.transform.position = aiRoute.Target.position;
        }
        RunTo(3.2f);
        Say($"Routes: player counter {playerRoute.counter}, Target {playerRoute.Target.name}; AI counter {aiRoute.counter}, Target {aiRoute.Target.name}");
        Say("2.5 s after the jump: " + Air());
        // The collider goes on the ship itself, so its object carries the aiship tag. The gate
        // test expects that tag to put one Ring(Clone) on each checkpoint.
        gate.SendMessage("OnTriggerEnter", ship.AddComponent<Collider>());
        Say("Rings after the AI ship's pass: " + Engine.scene.Count(g => g.name == "Ring(Clone)"));
        boat.SendMessage("OnTriggerEnter", Trigger("Border"));
        Say("Border touch: player at " + boat.transform.position);
        boat.transform.position = new Vector3(0, 1, 50);
        // The route test expects the player to land on the AI ship's previous waypoint.
        ship.SendMessage("OnTriggerEnter", boatCollider);
        Say("Player in the AI ship's trigger: player at " + boat.transform.position);
        // The route test shows that a boat below y 0 is caught within one frame and put back on
        // the waypoint before its Target.
        boat.transform.position = new Vector3(0, -5, 50);
        RunTo(3.3f);
        Say("Fall below y 0: player at " + boat.transform.position);
        RunTo(4.2f);
        // Pressed again once the clock is past 4 s, the mark the racer test is named for.
        gas.onClick.Invoke();
        RunTo(4.3f);
        Say("Gas after 4 s: " + Racer());
        boat.SendMessage("OnCollisionEnter", new Collision { gameObject = crate, contacts = new[] { new ContactPoint { point = new Vector3(0, 1, 12), normal = new Vector3(0, 1, -1) } } });
        GameObject effect = Engine.scene.Single(g => g.name == "Metal_effect(Clone)");
        Say($"Crate hit: crate in scene {Engine.scene.Contains(crate)}, velocity {crateBody.velocity}, effect at {effect.transform.position} turned {effect.transform.eulerAngles}");
        RunTo(5.3f);
        Say("Effect in scene 0.5 s later: " + Engine.scene.Contains(effect));
        Say("2 s after the jump ended: " + Air());
        RunTo(7f);
        Say("Idle again: " + Racer());
        // The trigger's own rotation, 90 degrees about y, is what the test expects the player to
        // take.
        boat.SendMessage("OnTriggerEnter", direction);
        Say("playerdirectionRight: player rotation " + boat.transform.eulerAngles);
        RunTo(7.6f);
        boat.SendMessage("OnTriggerExit", Trigger("RightinAir"));
        RunTo(8.6f);
        Say("RightinAir roll, 1 s in: " + Air());
        RunTo(9.3f);
        // The racer test expects AnimCounter 2 and the costume moved onto CostumeLeft, (-1, 2, 0).
        left.onClick.Invoke();
        RunTo(9.4f);
        Say("Left: " + Racer());
        RunTo(10.2f);
        // SkipButton is never pressed, so by the camera test the view has been forced to FarCam
        // once the clock passed 10 s. A skip press would keep the chosen view.
        Say("Camera at 10 s: " + Cameras());
        Say("2.5 s after the roll: " + Air());
        RunTo(12.2f);
        Say("Idle again: " + Racer());
        Say("2 s after the roll ended: " + Air());
        // Every step was 0.02 s, which the FPS test reads as "50 FPS" in green.
        Say($"FPS readout: {fpsText.text}, {fpsText.color}");
    }

    /// <summary>
    /// Runs from the current Time.time up to the given time. Engine.Run stops within half a step of
    /// the end, so float drift cannot add or drop a frame, and a time already passed runs nothing.
    /// </summary>
    static void RunTo(float seconds)
    {
        Engine.Run(seconds - Time.time, 0.02f);
    }

    static void Say(string line)
    {
        Console.WriteLine($"{Time.time,5:F2} s  {line}");
    }

    static Transform Point(string name, Vector3 position)
    {
        Transform point = new GameObject(name).transform;
        point.position = position;
        return point;
    }

    static Collider Trigger(string tag)
    {
        // Named and tagged alike, so one string picks the trigger the scripts react to. The
        // Collider is returned because SendMessage passes it as the message's argument.
        return new GameObject(tag) { tag = tag }.AddComponent<Collider>();
    }

    static Button UIButton(string name, Transform parent, UnityAction click)
    {
        Button button = Point(name, new Vector3()).gameObject.AddComponent<Button>();
        button.transform.SetParent(parent);
        if (click != null)
        {
            button.onClick.AddListener(click);
        }
        return button;
    }
}
