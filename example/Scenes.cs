// The game's scenes, built in code as the engine would load them; art is left out.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene builders; each runs inside Host.Load after the previous scene's objects are
/// cleared, and every object it makes joins the new scene.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.scenes["Level Selection"] = LevelSelection;
        // Level1 to Level10 all share the one Mission layout.
        for (int i = 1; i <= 10; i++)
            Host.scenes["Level" + i] = Mission;
    }

    /// <summary>
    /// Wraps the GameObject constructor, which adds the object to the loaded scene; a null parent
    /// leaves it at the root.
    /// </summary>
    private static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        GameObject obj = new GameObject(name, components);
        obj.transform.parent = parent?.transform;
        return obj;
    }

    /// <summary>
    /// An inactive object stays in the scene, but its behaviours and those of its children neither
    /// wake nor update until it is activated.
    /// </summary>
    private static GameObject Hidden(string name, GameObject parent)
    {
        GameObject obj = Make(name, parent);
        obj.SetActive(false);
        return obj;
    }

    /// <summary>
    /// Places a child of the vehicle by local offset and tilt in degrees about x; the values are
    /// local, so the part moves with the vehicle.
    /// </summary>
    private static GameObject Part(string name, Component vehicle, float x = 0, float y = 0, float tilt = 0)
    {
        GameObject part = Make(name, vehicle.gameObject);
        part.transform.localPosition = new Vector3(x, y, 0);
        part.transform.localEulerAngles = new Vector3(tilt, 0, 0);
        return part;
    }

    private static void LevelSelection()
    {
        Make("MainCamera", null, typeof(Camera), typeof(AudioSource)).transform.position = new Vector3(0, 5, -15);
        Make("LoadingManager", null, typeof(LoadingManager));
        CarChange car = Make("CarChange", null).AddComponent<CarChange>();
        // Typing1 sits beside the Text it types into; it fetches the Text only when Typer is
        // called, so adding the Text after it works.
        car.objectiveText = Make("ObjectiveText", null, typeof(Typing1)).AddComponent<Text>();
        car.missionNum = Make("MissionNum", null).AddComponent<Text>();
        car.number = Make("Number", null).AddComponent<Text>();
        car.earning = Make("Earning", null).AddComponent<TextMeshProUGUI>();
        car.leftButton = Make("LeftButton", null, typeof(Button));
        car.rightButton = Make("RightButton", null, typeof(Button));
        // NextButton pulses at BubbleFast's faster speed of 8.
        car.nextbtn = Make("NextButton", null, typeof(Button), typeof(BubbleFast));
        // The RectTransform replaces the default Transform, so this object's transform is a
        // RectTransform, as LeanTween.move needs; it starts at x -2000.
        car.unlockit = Make("UnlockIt", null, typeof(RectTransform));
        car.unlockit.transform.localPosition = new Vector3(-2000, 0, 0);
        // These panels start hidden, so no behaviours under them run until something activates
        // them.
        car.loading = Hidden("Loading", null);
        car.rateUs = Hidden("RateUs", null);
        car.lockImage = Hidden("LockImage", null);
        car.shopPanel = Hidden("ShopPanel", null);
        car.freeCashPanel = Hidden("FreeCashPanel", null);
        Make("FreeCashBox", car.freeCashPanel);
        car.messages = new string[10];
        car.cameraTargets = new Transform[10];
        // Ten vehicles stand 20 apart on x, Vehicle1 at 0 to Vehicle10 at 180; each camera target
        // is 2 above its vehicle, so the fourth is at (60, 2, 0), and index i of both arrays
        // belongs to vehicle i+1.
        for (int i = 0; i < 10; i++)
        {
            GameObject vehicle = Make("Vehicle" + (i + 1), null);
            vehicle.transform.position = new Vector3(20 * i, 0, 0);
            car.cameraTargets[i] = Part("CameraTarget" + (i + 1), vehicle.transform, 0, 2).transform;
            car.messages[i] = "Objective " + (i + 1);
        }
        car.cameraOffset = new Vector3(0, 3, 0);
    }

    /// <summary>
    /// One layout for every mission; its own end is not in these files, so the host activates GameOver.
    /// </summary>
    private static void Mission()
    {
        Make("MainCamera", null, typeof(Camera));
        Make("LoadingManager", null, typeof(LoadingManager));

        // Each vehicle's moving parts are children made by Part, so they follow the vehicle when
        // it moves or turns.
        BulldozerController bulldozer = Make("Bulldozer", null).AddComponent<BulldozerController>();
        bulldozer.speed = 20;
        bulldozer.boom = Part("BulldozerBoom", bulldozer);
        bulldozer.bucket = Part("BulldozerBucket", bulldozer);

        DiggerController digger = Make("Digger", null).AddComponent<DiggerController>();
        digger.speed = 20;
        // The boom starts tilted -30 about x, which show reads back as 330.
        digger.boom = Part("DiggerBoom", digger, 0, 0, -30);
        digger.bucket = Part("DiggerBucket", digger);

        CraneControlsController crane = Make("Crane", null).AddComponent<CraneControlsController>();
        crane.speed = 20;
        crane.inputValue = 0.25f;
        crane.cab = Part("CraneCab", crane);
        crane.boom = Part("CraneBoom", crane);
        crane.dipper = Part("CraneDipper", crane, 0, 0, -30);
        crane.bucket = Part("CraneBucket", crane);

        ContainerLifterController lifter = Make("ContainerLifter", null).AddComponent<ContainerLifterController>();
        lifter.speed = 3;
        lifter.speed1 = 20;
        lifter.boom = Part("LifterBoom", lifter);
        lifter.bucket = Part("LifterBucket", lifter);
        // Arm1 and Arm2 start 10 and 5 along x, and the jack 1.7 up.
        lifter.arm1 = Part("Arm1", lifter, 10);
        lifter.arm2 = Part("Arm2", lifter, 5);
        lifter.arm3 = Part("Arm3", lifter);
        lifter.jack = Part("Jack", lifter, 0, 1.7f);

        ForkLiftController forkLift = Make("ForkLift", null).AddComponent<ForkLiftController>();
        forkLift.speed = 1;
        forkLift.lifter = Part("Lifter", forkLift);

        CheckQualitySettingsOnGamePlay quality = Make("QualitySettings", null).AddComponent<CheckQualitySettingsOnGamePlay>();
        quality.directionalLight = Make("Light", null).AddComponent<Light>();
        // Shadows start Hard, so show reveals any change the quality script makes.
        quality.directionalLight.shadows = LightShadows.Hard;
        quality.soundSource = Make("Sound", null, typeof(AudioSource));
        quality.musicSource = Make("Music", null, typeof(AudioSource));

        FollowArrowScript arrow = Make("Arrow", null).AddComponent<FollowArrowScript>();
        arrow.targets = new[] { Make("Target1", null).transform, Make("Target2", null).transform, Make("Target3", null).transform };
        arrow.targets[0].position = new Vector3(10, 0, 0);
        arrow.targets[1].position = new Vector3(0, 0, 10);
        arrow.targets[2].position = new Vector3(-10, 0, 0);

        // The GameOver panel and all its children start inactive; its script first wakes in the
        // next frame run after the panel is activated.
        GameObject panel = Hidden("GameOver", null);
        GameOver gameOver = panel.AddComponent<GameOver>();
        gameOver.source = panel.AddComponent<AudioSource>();
        gameOver.loading = Hidden("GameOverLoading", panel);
        // Next and Restart carry a pulse that starts disabled; the host skips Start and Update of
        // a disabled behaviour, so once enabled it records its size and begins pulsing on the
        // following frame.
        gameOver.next = Make("Next", panel, typeof(Button), typeof(bubbleEffect));
        gameOver.restart = Make("Restart", panel, typeof(Button), typeof(bubbleEffect));
        gameOver.next.GetComponent<bubbleEffect>().enabled = false;
        gameOver.restart.GetComponent<bubbleEffect>().enabled = false;
        gameOver.menu = Make("Menu", panel, typeof(Button));
        gameOver.level_Completed = Hidden("LevelCompleted", panel);
        gameOver.level_Failed = Hidden("LevelFailed", panel);
    }
}
