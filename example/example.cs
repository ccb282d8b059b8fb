// The start: does the engine's part for the game. It builds the game's scenes from its scripts,
// wired as a scene's inspector would wire them, reads one tap a line, runs the frames and prints
// what the player sees.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds one scene at a time. begin empties taps, seen and shown at the start of every scene
/// function, so their lambdas only reach objects of the scene that is loaded now.
/// </summary>
public static class example
{
    // Each tap: whether its button can be reached now, and what its onClick list does.
    static readonly Dictionary<string, (Func<int, bool> open, Action<int> click)> taps = new Dictionary<string, (Func<int, bool>, Action<int>)>();
    /// <summary>
    /// Each function gives one part of the printed state, read fresh whenever state runs; a part
    /// that returns "" is left out.
    /// </summary>
    static readonly List<Func<string>> seen = new List<Func<string>>();
    // Panels and buttons, named in the state while they are active.
    static readonly List<GameObject> shown = new List<GameObject>();
    /// <summary>
    /// Holds every Text and the Dropdown of the current scene; begin replaces it, so text() may
    /// only be called after begin.
    /// </summary>
    static GameObject canvas;
    /// <summary>
    /// The explosion prefab of the current scene. It is removed from Engine.objects, so frames
    /// never run its scripts; only copies made by Instantiate join the scene.
    /// </summary>
    static GameObject ex;
    /// <summary>
    /// Set by Application.quitting; Main checks it before reading each line, so the state for the
    /// line that quit still gets printed.
    /// </summary>
    static bool quit;

    /// <summary>
    /// Registers every scene under the name LoadScene looks up; a name that is not here makes the
    /// dictionary indexer throw KeyNotFoundException.
    /// </summary>
    static example()
    {
        SceneManager.scenes["normal"] = normal;
        for (int i = 1; i <= 4; i++)
        {
            // The copy is needed because all passes of a for loop share one variable: capturing i
            // would make every beat scene call beat(5).
            int n = i;
            SceneManager.scenes["beat" + n] = () => beat(n);
        }
    }

    public static void Main()
    {
        Application.quitting += () => quit = true;
        // Loads the level scene and prints its first state before any line is read.
        Console.WriteLine(open("normal"));
        string line;
        while (!quit && (line = Console.ReadLine()) != null) Console.WriteLine(tap(line));
    }

    public static string open(string scene)
    {
        // LoadScene clears the old objects and runs the scene function. The Frame call then runs
        // Start on the new scripts before the state is read.
        SceneManager.LoadScene(scene);
        Engine.Frame();
        return state();
    }

    public static string tap(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return state();
        // "wait s" runs Math.Round(s / 0.02) frames: "wait 0.3" runs 15 frames. A negative time
        // runs none, and so does 0.005, because 0.25 rounds down to 0.
        if (w[0] == "wait" && float.TryParse(w.ElementAtOrDefault(1), NumberStyles.Float, CultureInfo.InvariantCulture, out float s))
        {
            for (int f = (int)Math.Round(s / Engine.step); f > 0; f--) Engine.Frame();
            return state();
        }
        // A missing or non-numeric number gives n = 0, so a bare "pick" asks for ball 0.
        int.TryParse(w.ElementAtOrDefault(1), out int n);
        // An unknown tap or a closed button runs no frame. "wait" with a bad number also lands
        // here, because no tap is named "wait".
        if (!taps.TryGetValue(w[0], out var b) || !b.open(n)) return "no " + line + " button here";
        b.click(n);
        // Exactly one frame follows each click, so scripts react in Start, FixedUpdate or Update
        // before the state is printed.
        Engine.Frame();
        return state();
    }

    /// <summary>
    /// The state takes the form "scene | parts | shown: active names", e.g. "beat2 | music on |
    /// lane 1, next cube 40.0 ahead | percent 0 | points 0 | hp 3 | shown: start".
    /// </summary>
    static string state() => SceneManager.current + " | " + string.Join(" | ", seen.Select(f => f()).Where(s => s != ""))
        + " | shown: " + string.Join(" ", shown.Where(g => g.activeSelf).Select(g => g.name));

    static void normal()
    {
        begin();
        intersttialad ad = interstitial();
        // The adsmanager and bannerad scripts share the ads object with the interstitial; the
        // interstitial also holds the music.
        adsmanager am = ad.gameObject.AddComponent<adsmanager>();
        ad.gameObject.AddComponent<bannerad>();
        // The player comes before the object tagged "can", so a death shows its panel in the same frame.
        GameObject menu = panel("menu", true), controls = panel("controls", false);
        // left, right and jump open only while the controls panel is active, so they stay closed
        // on the menu until start shows that panel.
        playercontroll pc = runner(n => on(controls));
        GameObject can = new GameObject("can") { tag = "can" };
        can.AddComponent<hardnesscontroll>().inspeed = 10;
        levelscontrol lc = can.AddComponent<levelscontrol>();
        lc.lvls = canvas.AddComponent<Dropdown>();
        seen.Add(() => "levels " + string.Join(",", lc.lvls.options));
        lc.tt = text("level");
        lc.nextlvl = text("next");
        lc.points = text("points");
        lc.per = text("percent");
        lc.victory = panel("victory", false);
        lc.defeat = panel("defeat", false);
        lc.extra_life = panel("extra-life", false);
        lc.condes = new GameObject("condes");
        lc.condes.SetActive(false);
        lc.reqq = ad;
        lc.playercon = controls;
        am.contenue = panel("continue", false);
        player p = pc.gameObject.AddComponent<player>();
        p.pc = pc;
        p.ex = ex;
        p.hptext = text("hp");
        p.hp = 3;
        p.winads = ad;
        p.uads = am;
        am.php = p;

        // The run: cubes on the lanes, the win gate across them and the ezwin markers beside them.
        List<GameObject> run = new List<GameObject>();
        // The cubes in the middle lane (x 0) sit 40 apart. The two later ones sit in the side
        // lanes at x -2 and x 2.
        foreach (float z in new float[] { 40, 80, 120, 160 }) run.Add(cube(0, z));
        run.Add(cube(-2, 200));
        run.Add(cube(2, 310));
        // The gate is 7 wide. Any lane, at x -2, 0 or 2, lies within (7 + 1) / 2 = 4 of its
        // centre, so it meets the player whatever lane it is in.
        GameObject gate = box("gate", "win", 0, 320, 7);
        gate.AddComponent<cubes>().wg = true;
        run.Add(gate);
        foreach ((string tag, float z) in new[] { ("r", 230f), ("l", 250f), ("cc", 270f) })
        {
            // At x 20 the markers are out of reach of the lanes, the land and the gate. Only the
            // ezwin box and the 60-wide end box span that far across.
            GameObject marker = box("marker", tag, 20, z);
            marker.AddComponent<cubes>().wg = true;
            run.Add(marker);
        }
        // The run stays inactive until start. Engine runs no scripts and tests no contacts on
        // inactive objects, so nothing moves on the menu.
        run.ForEach(g => g.SetActive(false));
        box("ezwin", "Untagged", 20, 0).AddComponent<ezwin>().pc = pc;
        movingtowords scenery = box("scenery", "ins", -6, 50).AddComponent<movingtowords>();
        scenery.maxz = -30;
        scenery.newz = 100;
        // The end box is 60 wide, so it spans x -30 to 30 behind the player. That covers all three
        // lanes and the markers.
        box("end", "Untagged", 0, -25, 60).AddComponent<end>();

        // The shop: ball 0 is owned from the start, balls 1-3 are bought, then picked.
        ballscontroll bc = new GameObject("balls").AddComponent<ballscontroll>();
        bc.ball = new GameObject[4];
        var buys = new Dictionary<int, (GameObject, Action)>();
        var picks = new Dictionary<int, (GameObject, Action)>();
        for (int i = 0; i < 4; i++)
        {
            bc.ball[i] = new GameObject("ball" + i);
            // The balls are listed in shown, so the state names whichever ball is active.
            shown.Add(bc.ball[i]);
        }
        pick first = new GameObject("pick0").AddComponent<pick>();
        first.text = text("ball0");
        picks[0] = (first.gameObject, first.pic);
        for (int i = 1; i < 4; i++)
        {
            // Each bought ball has a visible buy panel and a hidden pick panel. The buy panel
            // holds the pick panel in pickbutt.
            buypick buy = panel("buy" + i, true).AddComponent<buypick>();
            buypick pk = panel("pick" + i, false).AddComponent<buypick>();
            buy.ballnumber = pk.ballnumber = i;
            pk.pickk = true;
            pk.picktext = text("ball" + i);
            buy.pickbutt = pk.gameObject;
            buys[i] = (buy.gameObject, buy.buy);
            picks[i] = (pk.gameObject, pk.pick);
        }

        beatlock bl = new GameObject("beatlock").AddComponent<beatlock>();
        bl.locks = new GameObject[4];
        bl.plays = new GameObject[4];
        var stages = new Dictionary<int, (GameObject, Action)>();
        for (int i = 0; i < 4; i++)
        {
            bl.locks[i] = new GameObject("lock" + (i + 1));
            loadscene ls = panel("play" + (i + 1), false).AddComponent<loadscene>();
            // This sets the scene the stage button loads, beat1 to beat4, matching the names
            // registered in the static constructor.
            ls.name = "beat" + (i + 1);
            bl.plays[i] = ls.gameObject;
            stages[i + 1] = (ls.gameObject, ls.load);
        }
        loadscene home = new GameObject("home").AddComponent<loadscene>();
        home.name = "normal";

        // Level numbers count from 1 against the dropdown. With three options, "level 3" passes 2
        // to lvlss and "level 4" is closed.
        taps["level"] = (n => on(menu) && n >= 1 && n <= lc.lvls.options.Count, n => lc.lvlss(n - 1));
        taps["start"] = (n => on(menu), n =>
        {
            lc.start();
            menu.SetActive(false);
            controls.SetActive(true);
            // The run objects become active only here, so their Start runs on the frame after this
            // tap.
            run.ForEach(g => g.SetActive(true));
        });
        taps["video"] = (n => on(lc.extra_life), n => am.shoevideo());
        taps["continue"] = (n => on(am.contenue), n =>
        {
            lc.contenue();
            lc.extra_life.SetActive(false);
            am.contenue.SetActive(false);
        });
        taps["nothanks"] = (n => on(lc.extra_life), n => lc.wad());
        taps["restart"] = (n => on(lc.defeat), n =>
        {
            lc.rstart();
            p.gameObject.SetActive(true);
            menu.SetActive(true);
        });
        // back loads "normal" again through the home loader, which rebuilds the whole level scene.
        taps["back"] = (n => on(lc.victory) || on(lc.defeat), n => home.load());
        taps["reset"] = (n => on(menu), n => lc.reset());
        taps["gem"] = (n => on(menu), n => lc.grtgem());
        taps["exit"] = (n => on(menu), n => lc.exit());
        // Each shop and stage row is a numbered tap on the menu panel.
        numbered("buy", menu, buys);
        numbered("pick", menu, picks);
        numbered("stage", menu, stages);
    }

    // A beat stage: n 1-4, faster and longer the higher it is.
    static void beat(int n)
    {
        begin();
        intersttialad ad = interstitial();
        playercontroll pc = runner(null);
        GameObject can = new GameObject("stage") { tag = "can" };
        hardnesscontroll hc = can.AddComponent<hardnesscontroll>();
        hc.beat = true;
        hc.speed = 10 + 2 * n;
        beatlvlscontroll blc = can.AddComponent<beatlvlscontroll>();
        blc.name = "beat" + n;
        blc.time = 15 + 5 * n;
        blc.oneexlife = true;
        blc.per = text("percent");
        blc.points = text("points");
        blc.victory = panel("victory", false);
        blc.defeat = panel("defeat", false);
        blc.seclife = panel("second-life", false);
        blc.contene = panel("continue", false);
        blc.condes = new GameObject("condes");
        blc.condes.SetActive(false);
        blc.winad = ad;
        blc.music = ad.music;
        GameObject go = panel("start", true);
        beatlayer bp = pc.gameObject.AddComponent<beatlayer>();
        bp.pc = pc;
        bp.ex = ex;
        bp.hptext = text("hp");
        bp.hp = 3;
        blc.php = bp;
        // Four cubes sit in the middle lane, plus one far off at z 600; unlike the level's cubes,
        // these are active from the start.
        foreach (float z in new float[] { 40, 80, 120, 160, 600 }) box("cube", "Untagged", 0, z).AddComponent<beatcubes>().ex = ex;

        taps["start"] = (i => on(go), i =>
        {
            blc.start();
            go.SetActive(false);
        });
        taps["video"] = (i => on(blc.seclife), i => blc.show_video());
        taps["continue"] = (i => on(blc.contene), i =>
        {
            blc.con();
            blc.seclife.SetActive(false);
            blc.contene.SetActive(false);
        });
        taps["nothanks"] = (i => on(blc.seclife), i =>
        {
            blc.no_thanks();
            // The tap hides the second-life panel itself after no_thanks.
            blc.seclife.SetActive(false);
        });
        taps["restart"] = (i => on(blc.victory) || on(blc.defeat), i => blc.restart());
        taps["back"] = (i => on(blc.victory) || on(blc.defeat), i => blc.back());
    }

    /// <summary>
    /// Must run first in every scene, because text(), cube() and the player's scripts use the
    /// canvas, the sounds object and ex made here.
    /// </summary>
    static void begin()
    {
        taps.Clear();
        seen.Clear();
        shown.Clear();
        canvas = new GameObject("canvas");
        GameObject sounds = new GameObject("sounds") { tag = "sm" };
        soundmanager sm = sounds.AddComponent<soundmanager>();
        sm.breaksound = sounds.AddComponent<AudioSource>();
        sm.deathsound = sounds.AddComponent<AudioSource>();
        // The explosion is a prefab: kept out of the scene, copied in by Instantiate.
        ex = new GameObject("explosion");
        ex.AddComponent<lifetime>().lt = 1;
        // Taking the prefab out of Engine.objects keeps it out of frames, contacts and
        // FindWithTag. Without this the prefab itself would show as "explosion" in the state.
        Engine.objects.Remove(ex);
        // "explosion" shows in the state while any copy of the prefab exists.
        seen.Add(() => Engine.objects.Any(g => g.name == "explosion") ? "explosion" : "");
    }

    static intersttialad interstitial()
    {
        GameObject ads = new GameObject("ads");
        intersttialad ad = ads.AddComponent<intersttialad>();
        ad.music = ads.AddComponent<AudioSource>();
        // The music starts playing when the scene is built; the state reports "music on" or "music
        // paused" from isPlaying.
        ad.music.Play();
        seen.Add(() => ad.music.isPlaying ? "music on" : "music paused");
        return ad;
    }

    // The player in the middle of three lanes, standing on the land; without a controls panel the
    // moves are there while the player is.
    static playercontroll runner(Func<int, bool> controls)
    {
        GameObject pg = box("player", "Player", 0, 0);
        controls = controls ?? (n => on(pg));
        playercontroll pc = pg.AddComponent<playercontroll>();
        // Lane 1 of 3 is the middle lane at x 0. One left goes to lane 0 at x -2; a second left
        // does nothing, because l needs lane > 0.
        pc.lane = 1;
        pc.lanes = 3;
        pc.lanewidth = 2;
        pc.jumpspeed = 10;
        pc.gravity = 30;
        GameObject land = box("land", "land", 0, 30);
        // The land's top face lies exactly at the player's bottom edge, and Overlap needs a strict
        // gap below 1, so a player standing at y 0 does not touch it. Only a jump that falls below
        // y 0 makes the two boxes overlap.
        land.transform.position = new Vector3(0, -1, 30);
        land.GetComponent<Collider>().size = new Vector3(20, 1, 100);
        taps["left"] = (controls, n => pc.l());
        taps["right"] = (controls, n => pc.r());
        taps["jump"] = (controls, n => pc.u());
        seen.Add(() => pg.activeSelf ? "lane " + pc.lane + (pc.onair ? " jumping" : "") + ahead(pg) : "player gone");
        return pc;
    }

    static string ahead(GameObject pg)
    {
        // Counts only active cubes ahead (z > 0) within 1 of the player's x, so only cubes in the
        // player's lane. With cubes at 40 and 80 in its lane this gives ", next cube 40.0 ahead".
        float[] zs = Engine.objects.Where(g => g.activeSelf && g.name == "cube" && g.transform.position.z > 0
            && Math.Abs(g.transform.position.x - pg.transform.position.x) < 1).Select(g => g.transform.position.z).ToArray();
        return zs.Length == 0 ? "" : ", next cube " + zs.Min().ToString("0.0", CultureInfo.InvariantCulture) + " ahead";
    }

    static GameObject cube(float x, float z)
    {
        GameObject g = box("cube", "Untagged", x, z);
        g.AddComponent<cubes>().ex = ex;
        return g;
    }

    /// <summary>
    /// Every box is 1 high and 1 deep at y 0; width sets only its size along x.
    /// </summary>
    static GameObject box(string name, string tag, float x, float z, float width = 1)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, 0, z);
        g.AddComponent<Collider>().size = new Vector3(width, 1, 1);
        return g;
    }

    static GameObject panel(string name, bool active)
    {
        GameObject g = new GameObject(name);
        g.SetActive(active);
        // A panel goes into shown, so the state lists its name while it is active.
        shown.Add(g);
        return g;
    }

    static Text text(string label)
    {
        Text t = canvas.AddComponent<Text>();
        // A Text whose text is empty is left out of the state.
        seen.Add(() => t.text == "" ? "" : label + " " + t.text);
        return t;
    }

    static bool on(GameObject g) => g.activeSelf;

    // A row of buttons numbered from the tap's number, all on one panel.
    static void numbered(string tap, GameObject panel, Dictionary<int, (GameObject button, Action click)> set)
    {
        // The tap opens only if the panel is active, the number is in the set and that button is
        // active. For example, "buy 1" needs both the menu and the buy1 panel to be showing.
        taps[tap] = (n => on(panel) && set.ContainsKey(n) && on(set[n].button), n => set[n].click());
    }
}
