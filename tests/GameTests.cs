/*
 * Drives the game headlessly by handing text commands to Program.Execute and then reading scene
 * objects, components, PlayerPrefs and captured console output. Each test covers one screen or
 * vehicle: the level showcase and its panels, the game-over screen, saved audio and graphics
 * settings, or a machine's joints driven by input axes. The constructor clears saved prefs and
 * zeroes every input axis before each test. Prefs, axes and the loaded scene otherwise persist
 * from one Play call to the next within a test, so later steps build on earlier ones. Tests run
 * one at a time because Console output, prefs and the scene are process-wide.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test types the start's commands into its scenes and reads what the scripts left there.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Every axis any vehicle reads; the constructor zeroes them all, and the dead-zone test pushes
    /// each one at once.
    /// </summary>
    private static readonly string[] axes = { "Vertical", "Vertical1", "Vertical2", "Vertical_1", "Vertical_2", "Horizontal_1", "Horizontal_crane", "Vertical_crane", "Horizontal_crane1", "Vertical_crane1" };

    public GameTests()
    {
        // xUnit builds a new instance per test, so this constructor runs before every test and
        // stops prefs or held axes from one test from leaking into the next.
        PlayerPrefs.DeleteAll();
        foreach (string axis in axes)
            CrossPlatformInputManager.SetAxis(axis, 0);
    }

    /// <summary>
    /// Runs the commands in order and returns only what they printed; scene and pref changes stay
    /// in effect for later calls.
    /// </summary>
    private static string Play(params string[] commands)
    {
        StringWriter output = new StringWriter();
        // A fresh writer each call means the returned text has no output from earlier Play calls,
        // which DoesNotContain checks rely on.
        Console.SetOut(output);
        foreach (string command in commands)
            Program.Execute(command);
        return output.ToString();
    }

    /// <summary>
    /// Looks the object up in the currently loaded scene, so call it only after a load.
    /// </summary>
    private static T Get<T>(string name)
    {
        return Host.Find(name).GetComponent<T>();
    }

    private static Transform Part(string name)
    {
        return Host.Find(name).transform;
    }

    private static bool Active(string name)
    {
        return Host.Find(name).activeSelf;
    }

    [Fact]
    public void BrowsesTheMissions()
    {
        // Unlocked level 2 makes mission 2 the opening mission; the 200 run frames let the camera
        // finish its move before its position is checked.
        Play("pref UnlockedLevel 2", "pref TotalEarning 500", "load Level Selection", "run 200");
        Assert.Equal("Objective 2", Get<Text>("ObjectiveText").text);
        Assert.Equal("2/10", Get<Text>("MissionNum").text);
        Assert.Equal("$ 500", Get<TextMeshProUGUI>("Earning").text);
        Assert.True(Active("Vehicle2"));
        Assert.False(Active("Vehicle1"));
        // The check is on the formatted string, so it depends on two-decimal vector formatting as
        // well as on the position.
        Assert.Equal("(20.00, 5.00, -15.00)", Part("MainCamera").position.ToString());
        Assert.True(Get<Button>("LeftButton").interactable && Get<Button>("RightButton").interactable);

        // Stepping right to mission 3, beyond the unlocked 2, swaps the objective for a hint,
        // shows the lock and stops the next button pulsing.
        Play("call CarChange RightFun", "run 50");
        Assert.Equal("Unlock It First", Get<Text>("ObjectiveText").text);
        Assert.True(Active("LockImage"));
        Assert.False(Get<BubbleFast>("NextButton").enabled);
    }

    [Fact]
    public void ShowcaseSeedsAFirstRunAndCapsTheOpeningAtTheLastMission()
    {
        Play("load Level Selection", "run 1");
        // Prefs start empty, so the first showcase load stores UnlockedLevel 1 and the left button
        // is off at mission 1.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal("1/10", Get<Text>("Number").text);
        Assert.False(Get<Button>("LeftButton").interactable);

        // An unlocked level of 12 exceeds the ten missions, so the showcase opens at 10/10 with
        // the right button off.
        Play("pref UnlockedLevel 12", "load Level Selection", "run 1");
        Assert.Equal("10/10", Get<Text>("Number").text);
        Assert.True(Active("Vehicle10"));
        Assert.False(Get<Button>("RightButton").interactable);
    }

    [Fact]
    public void StartsAnUnlockedMissionAndHintsOnALockedOne()
    {
        Play("pref UnlockedLevel 2", "load Level Selection", "run 1", "call CarChange NextBtnFun");
        Assert.True(Active("Loading"));
        // LoadScene only records the scene, which changes at the end of the frame, so the load
        // message appears in the output of the following run.
        Assert.Contains("Scene loaded: Level2", Play("run 1"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));

        Play("load Level Selection", "run 1", "call CarChange RightFun", "call CarChange NextBtnFun", "run 30");
        // After 30 frames the hint is partway along its move; MoveTo snaps to its exact target
        // once its time is up, which is why the later check can demand exactly -2000.
        Assert.Equal(-176, Part("UnlockIt").localPosition.x);
        Play("run 120");
        Assert.Equal(-2000, Part("UnlockIt").localPosition.x);
        Assert.Equal("Level Selection", Host.sceneName);
    }

    [Fact]
    public void OffersRateUsWhenUnratedAndOpensTheStoreLinks()
    {
        // The panel appears after its delay and clears the pref, so it is not offered again.
        Play("pref ShowRateUsPanel 1", "load Level Selection", "run 30");
        Assert.True(Active("RateUs"));
        Assert.Equal(0, PlayerPrefs.GetInt("ShowRateUsPanel"));
        Play("call CarChange Later", "call CarChange OnShop", "key Escape", "run 1");
        Assert.False(Active("RateUs"));
        Assert.False(Active("ShopPanel"));

        string output = Play("call CarChange RateUs", "call CarChange TopGames");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=", output);
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=", output);
    }

    [Fact]
    public void RatedPlayersSeeRateUsOnlyOnEvenLevelsAndEscapeClosesIt()
    {
        // A rated player on odd level 3 gets no panel.
        Play("pref ShowRateUsPanel 1", "pref RateUs 1", "pref UnlockedLevel 3", "load Level Selection", "run 30");
        Assert.False(Active("RateUs"));

        // RateUs 1 is still saved from the previous step, so this checks that an even level shows
        // the panel anyway.
        Play("pref ShowRateUsPanel 1", "pref UnlockedLevel 4", "load Level Selection", "run 30");
        Assert.True(Active("RateUs"));
        Play("key Escape", "run 1");
        Assert.False(Active("RateUs"));
        Assert.Equal("Level Selection", Host.sceneName);
    }

    [Fact]
    public void EscapeClosesFreeCashThenTheShopThenLeaves()
    {
        Play("load Level Selection", "run 1", "call CarChange OnShop", "call CarChange OnFreeCashPanel", "run 10");
        Assert.True(Active("ShopPanel") && Active("FreeCashPanel"));
        // PunchScale kicks the scale out early; at t = 1 the factor sin(4π)·(1 − 1) is 0, so after
        // the later frames the scale is back to exactly its start of 1.
        Assert.True(Part("FreeCashBox").localScale.x > 1.2f);
        Play("run 50");
        Assert.Equal(1, Part("FreeCashBox").localScale.x);

        // Each Escape closes only the topmost open panel, free cash first, then the shop, and only
        // with both closed does it leave for the main menu.
        Play("key Escape", "run 1");
        Assert.False(Active("FreeCashPanel"));
        Assert.True(Active("ShopPanel"));
        Play("key Escape", "run 1");
        Assert.False(Active("ShopPanel"));
        Assert.Contains("Scene loaded: Main Menu", Play("key Escape", "run 1"));
        Assert.Contains("Scene loaded: Main Menu", Play("load Level Selection", "run 1", "call CarChange BackFun", "run 1"));
    }

    [Fact]
    public void WatchingAVideoNeedsTheNetwork()
    {
        Play("load Level Selection", "run 1");
        // Without network the video request ends in a toast and no ad; with it the ad is requested
        // and no toast is printed.
        Assert.Contains("Toast: No Internet Connection", Play("net off", "call CarChange OnWatchVideo"));
        string output = Play("net on", "call CarChange OnWatchVideo");
        Assert.Contains("Ad requested: FreeCash", output);
        Assert.DoesNotContain("Toast", output);
    }

    [Fact]
    public void PurchasesAnswerUnpaid()
    {
        Assert.Contains("Purchase of some_id not paid", Play("load Level Selection", "run 1", "call CarChange OnPurchase some_id"));
    }

    [Fact]
    public void CompletedMissionUnlocksTheNextAndLeavesThroughNext()
    {
        // Playing level 2 with 2 unlocked and finishing it raises UnlockedLevel to 3 and makes
        // Next usable and pulsing.
        Play("pref Level 2", "pref UnlockedLevel 2", "pref GameOver LevelCompleted", "load Level2", "call GameOver SetActive true", "run 2");
        Assert.True(Active("LevelCompleted"));
        Assert.False(Active("LevelFailed"));
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.True(Get<Button>("Next").interactable && Get<bubbleEffect>("Next").enabled);

        string output = Play("call GameOver Next", "run 1");
        Assert.Contains("Ad requested: GameOverNext", output);
        Assert.Equal("Level Selection", Host.sceneName);
    }

    [Fact]
    public void ReplaysUnlockNothingAndTheLastLevelHasNoNext()
    {
        // Level 1 is below the unlocked 2, so completing it leaves UnlockedLevel unchanged.
        Play("pref Level 1", "pref UnlockedLevel 2", "pref GameOver LevelCompleted", "load Level1", "call GameOver SetActive true", "run 1");
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));

        // The GameOver pref is still LevelCompleted from the previous step; level 10 is the last
        // mission, so Next is off and does not pulse.
        Play("pref Level 10", "pref UnlockedLevel 10", "load Level10", "call GameOver SetActive true", "run 1");
        Assert.False(Get<Button>("Next").interactable || Get<bubbleEffect>("Next").enabled);
        string output = Play("key Escape", "run 1");
        Assert.Contains("Ad requested: GameOverHome", output);
        Assert.Equal("Level Selection", Host.sceneName);
    }

    [Fact]
    public void FailedMissionPulsesRestartWhichReloadsTheLevel()
    {
        Play("pref Level 2", "pref GameOver Failed", "load Level2", "call GameOver SetActive true", "run 1");
        Assert.True(Active("LevelFailed"));
        Assert.False(Active("LevelCompleted"));
        Assert.True(Get<bubbleEffect>("Restart").enabled);

        // Time is frozen first so the test can see restarting set the time scale back to 1.
        Time.timeScale = 0;
        string output = Play("call GameOver GORestartFun", "run 1");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Ad requested: GameOverRestart", output);
        Assert.Equal("Level2", Host.sceneName);
        Assert.Contains("Ad requested: GameOverHome", Play("call GameOver MenuFun", "run 1"));
        Assert.Equal("Level Selection", Host.sceneName);
    }

    [Fact]
    public void MissionAppliesTheSavedAudioAndShadows()
    {
        // A saved 1 turns that audio source off and 0 leaves it on; Graphics 0, 1 and 2 map to
        // soft, no and hard shadows.
        Play("pref Sound 1", "pref Music 0", "pref Graphics 1", "load Level1", "run 1");
        Assert.False(Get<AudioSource>("Sound").enabled);
        Assert.True(Get<AudioSource>("Music").enabled);
        Assert.Equal(LightShadows.None, Get<Light>("Light").shadows);
    }

    [Fact]
    public void EachSavedSettingHasItsEffect()
    {
        Play("pref Sound 0", "pref Music 1", "pref Graphics 0", "load Level1", "run 1");
        Assert.True(Get<AudioSource>("Sound").enabled);
        Assert.False(Get<AudioSource>("Music").enabled);
        Assert.Equal(LightShadows.Soft, Get<Light>("Light").shadows);

        Play("pref Graphics 2", "load Level1", "run 1");
        Assert.Equal(LightShadows.Hard, Get<Light>("Light").shadows);
    }

    [Fact]
    public void BulldozerPartsTurnToTheirLimits()
    {
        Play("load Level1", "axis Vertical1 1", "axis Vertical2 1", "run 200");
        // Euler angles read back in the 0 to 360 range, so a joint tilted 20 degrees below zero
        // reports about 340; the ranges allow for stopping just short of the limit.
        Assert.InRange(Part("BulldozerBoom").localEulerAngles.x, 339.5f, 340.01f);
        Assert.InRange(Part("BulldozerBucket").localEulerAngles.x, 349.5f, 350.01f);

        Play("axis Vertical1 -1", "axis Vertical2 -1", "run 300");
        Assert.InRange(Part("BulldozerBoom").localEulerAngles.x, 0, 0.5f);
        Assert.InRange(Part("BulldozerBucket").localEulerAngles.x, 39.9f, 40.5f);
    }

    [Fact]
    public void DiggerPartsTurnToTheirLimits()
    {
        Play("load Level1", "axis Vertical 1", "axis Vertical1 1", "run 200");
        Assert.InRange(Part("DiggerBoom").localEulerAngles.x, 271.5f, 272.01f);
        Assert.InRange(Part("DiggerBucket").localEulerAngles.x, 349.5f, 350.01f);

        Play("axis Vertical -1", "axis Vertical1 -1", "run 400");
        Assert.InRange(Part("DiggerBoom").localEulerAngles.x, 0, 0.5f);
        Assert.InRange(Part("DiggerBucket").localEulerAngles.x, 79.9f, 80.5f);
    }

    [Fact]
    public void CraneCabTurnsFreelyAndTheArmStopsAtItsLimits()
    {
        // The cab has no limit, so its angle is just where 1000 frames of turning left it; the
        // other three joints sit at their stops.
        Play("load Level1", "axis Horizontal_crane1 1", "axis Vertical_crane 1", "axis Vertical_crane1 1", "axis Horizontal_crane 1", "run 1000");
        Assert.InRange(Part("CraneCab").localEulerAngles.y, 39, 41);
        Assert.InRange(Part("CraneBoom").localEulerAngles.x, 345.5f, 346.01f);
        Assert.InRange(Part("CraneDipper").localEulerAngles.x, 271.5f, 272.01f);
        Assert.InRange(Part("CraneBucket").localEulerAngles.x, 274.5f, 275.01f);
    }

    [Fact]
    public void ContainerLifterExtendsItsArmsInOrderAndMovesTheJack()
    {
        Play("load Level1", "axis Horizontal_1 1", "axis Vertical_1 1", "axis Vertical_2 1", "run 200");
        // The precision argument rounds both values to one decimal place before comparing.
        Assert.Equal(80, Part("LifterBoom").localEulerAngles.y, 1);
        Assert.InRange(Part("LifterBucket").localEulerAngles.z, 35, 35.5f);
        Assert.InRange(Part("Arm1").localPosition.x, 20, 20.1f);
        Assert.InRange(Part("Arm2").localPosition.x, 6, 8);
        // Arm3 has not moved yet because the arms extend one after another.
        Assert.Equal(0, Part("Arm3").localPosition.x);

        Play("run 400");
        Assert.InRange(Part("Arm2").localPosition.x, 13, 13.1f);
        Assert.InRange(Part("Arm3").localPosition.x, 13.5f, 13.6f);
        // Reversing the input retracts from the last arm inward, so Arm3 draws in while Arm1 is
        // still near its full reach.
        Play("axis Vertical_2 -1", "run 400");
        Assert.InRange(Part("Arm1").localPosition.x, 11.9f, 12);
        Assert.InRange(Part("Arm3").localPosition.x, 1.9f, 2);

        // The jack and hook calls move the jack between its two heights, checked to three
        // decimals.
        Play("call ContainerLifter JackMovement", "run 200");
        Assert.Equal(0.78f, Part("Jack").localPosition.y, 3);
        Play("call ContainerLifter HookMovement", "run 200");
        Assert.Equal(1.7f, Part("Jack").localPosition.y, 3);
    }

    [Fact]
    public void ForkLiftRisesAndComesDownToItsLimits()
    {
        Play("load Level1", "axis Vertical_1 1", "run 150");
        Assert.InRange(Part("Lifter").localPosition.y, 2, 2.03f);
        Play("axis Vertical_1 -1", "run 300");
        Assert.InRange(Part("Lifter").localPosition.y, -2.33f, -2.3f);
    }

    [Fact]
    public void InputInsideTheDeadZoneMovesNothing()
    {
        // Joins every object's local position and rotation into one string, so a change on any
        // object makes the comparison fail.
        Func<string> poses = () => string.Join(" ", Host.objects.Select(o => o.transform.localPosition + "" + o.transform.localEulerAngles));
        foreach (string value in new[] { "0.25", "-0.25" })
        {
            // The level is reloaded before each sign so both runs start from the same poses.
            Play("load Level1", "run 1");
            string before = poses();
            // Sets every axis to the same value inside the dead zone and runs 20 frames; nothing
            // may move for either sign.
            Play(axes.Select(axis => "axis " + axis + " " + value).Append("run 20").ToArray());
            Assert.Equal(before, poses());
        }
    }

    [Fact]
    public void ArrowFacesTheCurrentTargetAndHidesAfterTheLast()
    {
        Play("load Level1", "run 1");
        // The arrow faces the first target at 90 degrees, turns to 0 for the second, and hides
        // once the counter passes the last target.
        Assert.Equal(90, Part("Arrow").localEulerAngles.y, 2);
        Play("set Arrow targetCounter 1", "run 1");
        Assert.Equal(0, Part("Arrow").localEulerAngles.y, 2);
        Play("set Arrow targetCounter 3", "run 1");
        Assert.False(Active("Arrow"));
    }
}
