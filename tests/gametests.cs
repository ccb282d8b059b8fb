// One test for each thing the game does, through the example's scenes and taps, then the rules
// those rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so every test starts with cleared PlayerPrefs,
/// timeScale 1 and its own output. Parallel runs are off because Console, Engine and PlayerPrefs
/// are static.
/// </summary>
public class gametests
{
    /// <summary>
    /// Takes both standard output and error, so said counts ad notices and Debug.Log lines alike.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    // Three hits bring the offer, declining it kills the player.
    static readonly string[] dies = { "start", "wait 12", "nothanks" };
    static readonly string[] stagedies = { "start", "wait 11", "nothanks" };

    public gametests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Console.SetOut(output);
        Console.SetError(output);
    }

    /// <summary>
    /// A null scene continues the scene already loaded. The result is the state after the last tap,
    /// or "" when nothing ran.
    /// </summary>
    static string play(string scene, params string[] taps)
    {
        string s = scene == null ? "" : example.open(scene);
        foreach (string t in taps) s = example.tap(t);
        return s;
    }

    /// <summary>
    /// FindWithTag gives null when no active object has the tag, and GetComponent then throws a
    /// NullReferenceException.
    /// </summary>
    static T find<T>(string tag) => GameObject.FindWithTag(tag).GetComponent<T>();
    /// <summary>
    /// Single throws unless exactly one object has that name.
    /// </summary>
    static GameObject named(string name) => Engine.objects.Single(g => g.name == name);
    static int count(string name) => Engine.objects.Count(g => g.name == name);
    /// <summary>
    /// Splitting on a string gives one more part than it has matches: "ab x ab" split on "ab" gives
    /// 3 parts, so 2 matches.
    /// </summary>
    int said(string what) => output.ToString().Split(what).Length - 1;

    [Fact]
    public void levellist()
    {
        // Two reached levels give three options, so the level tap's bound closes "level 4".
        PlayerPrefs.SetInt("maxlvl", 2);
        Assert.Contains("levels 1,2,3 | level 1 | next 2", play("normal"));
        Assert.Contains("level 3 | next 4", example.tap("level 3"));
        Assert.StartsWith("no", example.tap("level 4"));
    }

    [Fact]
    public void run()
    {
        play("normal", "start", "right");
        Assert.Equal(10, find<hardnesscontroll>("can").speed);
        Assert.Contains("percent 33", example.tap("wait 10"));
        // The scenery passed maxz and end (it is tagged "ins"), and came back from newz.
        Assert.True(named("scenery").transform.position.z > 50);
        example.tap("wait 14");
        Assert.DoesNotContain(Engine.objects, g => g.name == "cube" && g.transform.position.x == -2);
        example.tap("wait 6.1");
        Assert.True(find<levelscontrol>("can").won);
        Assert.Equal(0, count("cube"));
        Assert.Equal(1, count("gate"));
    }

    [Fact]
    public void speedbylevel()
    {
        PlayerPrefs.SetInt("lvl", 10);
        // Each play reloads the scene, so the second speed is read from a fresh hardnesscontroll.
        play("normal");
        Assert.Equal(12, find<hardnesscontroll>("can").speed, 3);
        PlayerPrefs.SetInt("lvl", 60);
        play("normal");
        Assert.Equal(20.7, find<hardnesscontroll>("can").speed, 3);
    }

    [Fact]
    public void controls()
    {
        // From lane 1 the first left moves to x -2, and the second left is ignored at lane 0.
        play("normal", "start", "left", "left");
        playercontroll pc = find<playercontroll>("Player");
        Assert.Equal(0, pc.lane);
        Assert.Equal(-2, pc.transform.position.x);
        example.tap("jump");
        Assert.True(pc.onair);
        // A second jump in the air does not lift the player again: it lands on time.
        play(null, "wait 0.3", "jump", "wait 0.45");
        Assert.False(pc.onair);
        Assert.Equal(0, pc.transform.position.y);
        Assert.Contains("lane 1", example.tap("wait 22.5"));
        Assert.Contains("lane 0", example.tap("wait 2"));
    }

    [Fact]
    public void cubehit()
    {
        string s = play("normal", "start", "wait 4");
        Assert.Contains("explosion", s);
        Assert.Contains("hp 2", s);
        Assert.True(find<soundmanager>("sm").breaksound.isPlaying);
        // The copied explosion keeps the lifetime lt 1 given to the prefab in begin, so 1.5 s
        // later it is gone.
        Assert.DoesNotContain("explosion", example.tap("wait 1.5"));
    }

    [Fact]
    public void death()
    {
        string s = play("normal", "start", "wait 12", "video", "continue", "wait 5");
        Assert.Contains("player gone", s);
        Assert.Contains("shown: defeat", s);
        Assert.True(find<levelscontrol>("can").lost);
        Assert.True(find<soundmanager>("sm").deathsound.isPlaying);
        Assert.Equal(0, count("cube"));
    }

    [Fact]
    public void extralife()
    {
        string s = play("normal", "start", "wait 12");
        Assert.Contains("hp 0", s);
        Assert.Contains("extra-life", s);
        // At timeScale 0 frames skip FixedUpdate, so the run stands still while the offer is open.
        Assert.Equal(0, Time.timeScale);
        s = example.tap("video");
        Assert.Contains("hp 1", s);
        Assert.Contains("extra-life continue", s);
        Assert.Equal(1, said("(a video ad shows)"));
        Assert.DoesNotContain("extra-life", example.tap("continue"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void declined()
    {
        string s = play("normal", dies);
        Assert.Contains("player gone", s);
        Assert.DoesNotContain("extra-life", s);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void levelwon()
    {
        play("normal", "start", "right");
        AudioSource music = named("ads").GetComponent<AudioSource>();
        levelscontrol lc = find<levelscontrol>("can");
        // Runs single frames, up to 2000 (40 s), until victory shows. The checks then fall before
        // the next frame, which runs the ad stub's queued OnAdClosed.
        for (int f = 0; f < 2000 && !lc.victory.activeSelf; f++) Engine.Frame();
        Assert.False(music.isPlaying);
        Assert.Equal(1, said("(an interstitial ad shows)"));
        // The first of these 5 frames runs the queued close of the interstitial.
        Assert.Contains("levels 1,2 | level 2 | next 3 | points 1", example.tap("wait 0.1"));
        Assert.True(music.isPlaying);
        Assert.False(lc.playercon.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("maxlvl"));
    }

    [Fact]
    public void restart()
    {
        play("normal", dies);
        // Counts the lines logged so far, so exactly one more load is expected from restart.
        int loads = said("AD LOADED");
        string s = example.tap("restart");
        Assert.Contains("lane 1 | ", s);
        Assert.Contains("percent 0 | hp 3", s);
        Assert.DoesNotContain("defeat", s);
        Assert.Equal(loads + 1, said("AD LOADED"));
        // After the declined offer the next run moves again.
        Assert.Contains("percent 3 ", play(null, "start", "wait 1"));
    }

    [Fact]
    public void reset()
    {
        PlayerPrefs.SetInt("lvl", 5);
        PlayerPrefs.SetInt("maxlvl", 5);
        PlayerPrefs.SetInt("point", 20);
        PlayerPrefs.SetInt("ball", 2);
        PlayerPrefs.SetInt("2", 1);
        string s = play("normal", "reset");
        Assert.Contains("level 1 | next 2 | points 0", s);
        Assert.Contains("ball0 picked", s);
        Assert.Equal(0, PlayerPrefs.GetInt("maxlvl") + PlayerPrefs.GetInt("ball") + PlayerPrefs.GetInt("2"));
    }

    [Fact]
    public void gift()
    {
        PlayerPrefs.SetInt("3", 1);
        Assert.Contains("points 10", play("normal", "gem"));
        Assert.Equal(1, PlayerPrefs.GetInt("ball"));
        Assert.Equal(0, PlayerPrefs.GetInt("3"));
    }

    [Fact]
    public void exit()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        play("normal", "exit");
        Assert.True(quit);
    }

    [Fact]
    public void banner()
    {
        play("normal");
        Assert.Equal(1, said("(a banner ad shows at the bottom)"));
    }

    [Fact]
    public void buy()
    {
        PlayerPrefs.SetInt("point", 10);
        string s = play("normal", "buy 1");
        Assert.Contains("points 0", s);
        Assert.Contains("pick1", s);
        Assert.DoesNotContain("buy1", s);
        Assert.Contains("buy2", example.tap("buy 2"));
        Assert.Equal(0, PlayerPrefs.GetInt("2"));
    }

    [Fact]
    public void pickball()
    {
        PlayerPrefs.SetInt("1", 1);
        string s = play("normal", "pick 1");
        Assert.Contains("ball0 pick | ball1 Picked", s);
        Assert.Contains("shown: menu ball1 ", s);
        Assert.Contains("ball0 picked | ball1 Pick |", example.tap("pick 0"));
    }

    [Fact]
    public void stageunlock()
    {
        PlayerPrefs.SetInt("maxlvl", 9);
        string s = play("normal");
        Assert.Contains("play1", s);
        Assert.DoesNotContain("play2", s);
        // stage is a numbered tap, so a hidden play2 panel closes "stage 2".
        Assert.StartsWith("no", example.tap("stage 2"));
        Assert.StartsWith("beat1 |", example.tap("stage 1"));
    }

    [Fact]
    public void stagerun()
    {
        Assert.Contains("percent 0 ", play("beat1", "wait 1"));
        // Before start, two seconds of frames leave the first cube at z 40.
        Assert.Contains("next cube 40.0", example.tap("wait 1"));
        string s = play(null, "start", "wait 3.5");
        Assert.Equal(12, find<hardnesscontroll>("can").speed);
        Assert.Contains("hp 2", s);
        Assert.True(find<soundmanager>("sm").breaksound.isPlaying);
        s = play(null, "right", "wait 20");
        Assert.Contains("percent 100 ", s);
        Assert.Contains("shown: victory", s);
        Assert.Equal(0, count("cube"));
        Assert.Contains("percent 100 ", example.tap("wait 1"));
        Assert.Equal(1, said("(an interstitial ad shows)"));
    }

    [Fact]
    public void stageextralife()
    {
        string s = play("beat1", "start", "wait 11");
        Assert.Contains("music paused", s);
        Assert.Contains("second-life", s);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("hp 1", example.tap("video"));
        Assert.False(find<beatlvlscontroll>("can").oneexlife);
        Assert.Contains("music on", example.tap("continue"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void stagerestartandback()
    {
        string s = play("beat2", stagedies);
        Assert.Contains("music on", s);
        Assert.Contains("player gone", s);
        Assert.Contains("shown: defeat", s);
        Assert.Contains("beat2 | music on | lane 1, next cube 40.0 ahead | percent 0 | points 0 | hp 3 | shown: start", example.tap("restart"));
        // stagedies with "back" appended loads the level scene from the defeat panel.
        Assert.StartsWith("normal |", play(null, stagedies.Append("back").ToArray()));
    }

    [Fact]
    public void lifetimehides()
    {
        play("normal");
        // The spark is made after the scene loaded, so its lifetime's Start runs on the first
        // frame of the wait.
        lifetime l = new GameObject("spark").AddComponent<lifetime>();
        l.sa = true;
        l.lt = 0.1f;
        example.tap("wait 0.2");
        Assert.False(l.gameObject.activeSelf);
        // A lifetime with sa set only hides the object: it stays in Engine.objects.
        Assert.Equal(1, count("spark"));
    }
}
