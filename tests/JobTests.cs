/*
 * Plays the example game through text commands such as tap, down/up, key/unkey, wait, hit, hitch,
 * wheels and platform, each passed in order to Host.Command, then checks engine statics and
 * components looked up by object name. Every test begins with Host.Start, either directly or
 * through Level1, before sending any command. Level1 picks a platform, taps the first level button
 * and waits one 0.02 step before expecting level_1. Later commands act on whatever scene and state
 * the earlier ones left behind, so the order of commands within a test matters.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The jobs share the engine's static state (Input, Time, PlayerPrefs, LevelManager.gameEnded).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes through its typed commands, as a player would.
public class JobTests
{
    // Screen points of the buttons at 1280x720.
    const string PauseButton = "tap 1220 660", HitchButton = "tap 110 560", LeverButton = "tap 1180 380";
    /// <summary>
    /// Each button constant is a complete command string, so it can be mixed with other commands in
    /// one Play call.
    /// </summary>
    const string MenuButton = "tap 400 260", RepeatButton = "tap 650 260", NextButton = "tap 880 260";

    /// <summary>
    /// Commands run strictly in the given order. No state is reset between them, so a platform
    /// switch or a pause stays in effect for the commands that follow.
    /// </summary>
    static void Play(params string[] commands)
    {
        foreach (string command in commands) Host.Command(command);
    }

    /// <summary>
    /// The platform is set before the tap, so the menu is entered through that platform's input
    /// path.
    /// </summary>
    static void Level1(string platform = "WindowsPlayer")
    {
        Host.Start();
        Play("platform " + platform, "tap 320 360", "wait 0.02");
        // A test whose level fails to load stops here, before reaching any of its own checks.
        Assert.Equal("level_1", Application.loadedLevelName);
    }

    /// <summary>
    /// The lookup is by exact GameObject name, so a renamed scene object breaks every test that
    /// looks it up.
    /// </summary>
    static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// Only exact name matches are counted, so spawned copies are counted under their "(Clone)"
    /// name.
    /// </summary>
    static int Count(string name) => Object.FindObjectsOfType(typeof(GameObject)).Count(g => g.name == name);

    [Fact]
    public void LevelMenuShowsSavedProgressAndOpensOnlyUnlockedLevels()
    {
        Host.Start();
        // Progress saved before the game starts.
        PlayerPrefs.SetString("level2", "unlocked");
        // These values are saved after Start but before the first wait, so the menu reads them
        // once a frame has passed.
        PlayerPrefs.SetString("level2_star", "3");
        PlayerPrefs.SetString("level3_star", "2");
        Play("wait 0.02");
        string[] Textures(string button) =>
            Find<GUITexture>(button).GetComponentsInChildren(typeof(GUITexture)).Select(t => ((GUITexture)t).texture.name).ToArray();
        // Level 1 has no star key, so it shows Stars_0. Level 3 has a star value of 2 but is not
        // unlocked, so it shows the padlock texture and Stars_0 instead of Stars_2.
        Assert.Equal(new[] { "BotonLevel1", "Stars_0" }, Textures("BotonLevel1"));
        Assert.Equal(new[] { "BotonLevel2", "Stars_3" }, Textures("BotonLevel2"));
        Assert.Equal(new[] { "BotonLevelCandado", "Stars_0" }, Textures("BotonLevel3"));

        // This tap lands on the locked level 3 button, and the scene stays main_menu.
        Play("tap 960 360");
        Assert.Equal("main_menu", Application.loadedLevelName);
        // Pressing the unlocked level 2 button first loads the loading scene. level_2 only follows
        // on release.
        Play("down 640 360");
        Assert.Equal("loading", Application.loadedLevelName);
        Play("up");
        Assert.Equal("level_2", Application.loadedLevelName);

        // Starting level 1 again with Android checks that the menu also opens levels by touch.
        Level1("Android");
    }

    [Fact]
    public void PauseStopsTheGameAndItsMenuActs()
    {
        Level1();
        Play(PauseButton);
        // Pausing stops time, pauses audio, shows the cursor and switches the button texture to
        // "play". The paused menu box is drawn with its title.
        Assert.Equal((0f, true, true, "play"), (Time.timeScale, AudioListener.pause, Screen.showCursor, Find<GUITexture>("pause").texture.name));
        Assert.Contains(GUI.drawn, drawn => drawn.StartsWith("Box") && drawn.EndsWith("Oyun Duraklatildi"));
        Play(PauseButton);
        Assert.Equal((1f, false, false, "pause"), (Time.timeScale, AudioListener.pause, Screen.showCursor, Find<GUITexture>("pause").texture.name));
        Assert.Empty(GUI.drawn);

        PauseMenu before = Find<PauseMenu>("pause");
        // The second tap, inside the open pause menu, reloads level_1. This gives a fresh
        // PauseMenu and restores timeScale to 1.
        Play(PauseButton, "tap 600 290");
        Assert.Equal("level_1", Application.loadedLevelName);
        Assert.NotSame(before, Find<PauseMenu>("pause"));
        Assert.Equal(1f, Time.timeScale);
        Play(PauseButton, "tap 600 200");
        Assert.True(Application.quitRequested);
        // The quit request leaves the menu open, so the next tap at 600 380 can still take the
        // game to main_menu.
        Play("tap 600 380");
        Assert.Equal("main_menu", Application.loadedLevelName);
    }

    [Fact]
    public void PauseTakesOneTouchOnAndroidAndIPhone()
    {
        // Each platform restarts from Host.Start through Level1, so the second pass does not
        // inherit the first pass's scene.
        foreach (string platform in new[] { "Android", "IPhonePlayer" })
        {
            Level1(platform);
            Play(PauseButton);
            Assert.Equal(0f, Time.timeScale);
            Play("tap 600 380");
            Assert.Equal("main_menu", Application.loadedLevelName);
        }
    }

    [Fact]
    public void HudIsLaidOutAndResultButtonsLoadTheirLevel()
    {
        Level1();
        GUITexture pedal = Find<GUITexture>("fren");
        // Both inset sizes derive from the 1280 screen width: 1280/8.5 ≈ 150.6 wide and 1280/7 ≈
        // 182.9 high, placed at x 880.
        Assert.Equal(new Rect(880, 0, 1280 / 8.5f, 1280 / 7f), pedal.pixelInset);
        Assert.Equal(0.38f, pedal.color.a);

        // A wall hit ends the level. Repeat then reloads level_1 with gameEnded cleared.
        Play("hit Wall", RepeatButton, "wait 0.02");
        Assert.Equal("level_1", Application.loadedLevelName);
        Assert.False(LevelManager.gameEnded);
        Play("hit Wall", NextButton, "wait 0.02");
        Assert.Equal("level_2", Application.loadedLevelName);
        Play("hit Wall", MenuButton);
        Assert.Equal("main_menu", Application.loadedLevelName);
    }

    [Fact]
    public void TouchOnResultButtonsCountsForTheAd()
    {
        Level1("Android");
        Play("hit Wall", RepeatButton);
        // Each Repeat touch adds one to this count, 2 then 3. After Next it reads 1.
        Assert.Equal(2, PlayerPrefs.GetInt("carpmacar"));
        Play("hit Wall", RepeatButton);
        Assert.Equal(3, PlayerPrefs.GetInt("carpmacar"));
        Play("hit Wall", NextButton);
        Assert.Equal(("level_2", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("carpmacar")));
    }

    [Fact]
    public void CrashEndsTheLevelOnceAndANewLevelStartsAfresh()
    {
        Level1();
        // Ground and trailer hits neither end the level nor create the "kutu" message object.
        Play("hit Ground", "hit Acoplado");
        Assert.False(LevelManager.gameEnded);
        Assert.Null(GameObject.Find("kutu"));

        Play("hit Wall", "hit Rock");
        AudioSource sound = Find<AudioSource>("Trailer");
        // Hitting the rock after the wall plays no second crash sound, since the level has already
        // ended.
        Assert.Equal((1, "Crash"), (sound.oneShots, sound.lastOneShot.name));
        Assert.True(LevelManager.gameEnded);
        Assert.Equal("Oh no, you have crashed!", Find<GUIText>("kutu").text);

        Play(MenuButton);
        // gameEnded stays set in the menu and is cleared only once a new level starts.
        Assert.True(LevelManager.gameEnded);
        Play("tap 320 360", "wait 0.02");
        Assert.False(LevelManager.gameEnded);
    }

    [Fact]
    public void BarrierAlternatesHoldsWhilePausedAndStopsWhenTheLevelEnds()
    {
        Level1();
        Animation tube = Find<Animation>("BarrierTube");
        Assert.Equal("BarrierUp", tube.playing);
        // The 5.1 s wait crosses the switch from BarrierUp to BarrierDown.
        Play("wait 5.1");
        Assert.Equal("BarrierDown", tube.playing);
        // While paused, the 6 s wait produces no switch.
        Play(PauseButton, "wait 6");
        Assert.Equal("BarrierDown", tube.playing);
        Play(PauseButton, "wait 5.1");
        Assert.Equal("BarrierUp", tube.playing);
        Play("hit Wall", "wait 6");
        Assert.Null(tube.playing);
    }

    [Fact]
    public void FrameCounterShowsTheAverageRateOrTurnsItselfOff()
    {
        Level1();
        Play("wait 0.6");
        // The 0.6 s wait yields an average of 50.00, which equals 1/0.02 for 0.02 s steps.
        Assert.Equal("50.00", Find<GUIText>("Main Camera").text);

        // The counter is placed on an object without a GUIText, so it reports this on the console
        // and disables itself.
        var counter = new GameObject("counter").AddComponent<fps_goster>();
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Play("wait 0.02");
        // The real console is restored before asserting, so later output is no longer captured.
        Console.SetOut(console);
        Assert.Contains("FramesPerSecond needs a GUIText component!", output.ToString());
        Assert.False(counter.enabled);
    }

    [Fact]
    public void HitchButtonHitchesInReachAndUnhitches()
    {
        Level1();
        EngancheCamion hitch = Find<EngancheCamion>("Enganche");
        SmoothFollow follow = Find<SmoothFollow>("Main Camera");
        Assert.True(follow.closeCamera);
        // Out of reach, the hitch button leaves the truck unhitched.
        Play(HitchButton);
        Assert.False(hitch.enganchado);

        Play("hitch in", HitchButton);
        Assert.True(hitch.enganchado && Find<CamionManejo>("Camion").AttachedTrailer);
        // Hitching moves the camera back from z -8 to z -16 and clears closeCamera.
        Assert.Equal((false, -16f), (follow.closeCamera, follow.transform.position.z));

        // On Android a single touch unhitches, and the camera returns to its close position.
        Play("platform Android", HitchButton);
        Assert.False(hitch.enganchado || Find<CamionManejo>("Camion").AttachedTrailer);
        Assert.Equal((true, -8f), (follow.closeCamera, follow.transform.position.z));
        Play("hitch out", HitchButton);
        Assert.False(hitch.enganchado);
    }

    [Fact]
    public void GearLeverTogglesReverseAndTheMotor()
    {
        Level1();
        PalancaCambios lever = Find<PalancaCambios>("vites");
        Play(LeverButton);
        Assert.Equal((true, "PalancaReverse"), (lever.palancaReversa, lever.gTexture.texture.name));
        // Reverse drives the truck's wheel with -300 torque. Forward drives it with 300.
        Assert.Equal(-300f, Find<WheelCollider>("TruckWheelCollider").motorTorque);

        Play("platform Android", "down 1180 380");
        // On Android the lever only toggles on release, not on press.
        Assert.True(lever.palancaReversa);
        Play("up", "wait 0.02");
        Assert.Equal((false, "PalancaForward"), (lever.palancaReversa, lever.gTexture.texture.name));
        Assert.Equal(300f, Find<WheelCollider>("TruckWheelCollider").motorTorque);
    }

    [Fact]
    public void BrakePedalBrakesWhileHeld()
    {
        Level1();
        PedalFreno pedal = Find<PedalFreno>("fren");
        WheelCollider wheel = Find<WheelCollider>("TruckWheelCollider");
        Play("key S", "wait 0.02");
        // Holding S sets brake to 1, brightens the pedal from 0.38 to 0.45 alpha and applies 1000
        // brake torque.
        Assert.Equal((1, 0.45f, 1000f), (pedal.brake, pedal.guiTexture.color.a, wheel.brakeTorque));
        Play("unkey S", "wait 0.02");
        Assert.Equal((0, 0.38f, 0f), (pedal.brake, pedal.guiTexture.color.a, wheel.brakeTorque));
        Play("down 950 90");
        Assert.Equal(1, pedal.brake);
        Play("platform Android", "wait 0.02");
        // Switching to Android while the mouse is held keeps the brake on until release.
        Assert.Equal(1, pedal.brake);
        Play("up", "wait 0.02");
        Assert.Equal(0, pedal.brake);
    }

    [Fact]
    public void WheelsFollowTheirCollidersAndTheTrailerJoint()
    {
        Level1();
        Play("wheels 100 1.5");
        Transform wheel = Find<Transform>("TruckWheel");
        Assert.Equal((0.5f, 12f), (wheel.position.y, wheel.GetComponent<WheelAlignment>().RotationValue));
        Assert.Equal(0, Count("Skidmark(Clone)"));
        Play("wheels 100 -2");
        // The second wheels command spawns six skidmarks, where the first spawned none.
        Assert.Equal(6, Count("Skidmark(Clone)"));

        Find<Transform>("TruckWheelCollider").position = new Vector3(-1, 3, -1.5f);
        Play("wait 0.02");
        // With the collider raised to y 3, the wheel sits at 2.7, compared to three decimals.
        Assert.Equal(2.7f, wheel.position.y, 3);

        ConfigurableJoint joint = Find<ConfigurableJoint>("Trailer");
        // Unhitched, the trailer joint is free along z and the trailer wheel brakes at 1000.
        // Hitching locks the joint.
        Assert.Equal((ConfigurableJointMotion.Free, 1000f), (joint.zMotion, Find<WheelCollider>("TrailerWheelCollider").brakeTorque));
        Play("hitch in", HitchButton);
        Assert.Equal(ConfigurableJointMotion.Locked, joint.zMotion);
    }
}
