/*
 * Runs a timed level loop and its menus, keeping progress in the PlayerPrefs keys "lvl", "maxlvl",
 * "point" and "ball". Update refreshes the UI text every frame, advances the timer only while out
 * of the menu, raises maxlvl to lvl and sets won after 30 seconds. start and rstart request an ad
 * through reqq, then leave the menu or refill hp. lvlchanged, called by player on reaching a win
 * trigger, shows victory, returns to the menu and rebuilds the level dropdown. exlife pauses time
 * until contenue or wad resumes it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class levelscontrol : MonoBehaviour
{
    public Dropdown lvls;
    public bool won;
    public bool exlife;
    public GameObject extra_life;
    public GameObject condes;
    public bool one_extra;
    public bool lost;
    private float timer;
    public intersttialad reqq;
    
    private bool menu = true;
    public Text tt;
    public Text points;
    public Text per;
    public Text nextlvl;
    public GameObject victory;
    public GameObject defeat;
    public GameObject playercon;
    player php;

    // Start is called before the first frame update
    void Start()
    {
        php = GameObject.FindWithTag("Player").GetComponent<player>();
        lvls.ClearOptions();
        List<string> options = new List<string>();

        // Builds maxlvl+1 options, so the option at index k is labelled k+1, matching how tt shows
        // lvl+1; for example maxlvl 2 gives "1", "2", "3".
        for(int i = -1; i < PlayerPrefs.GetInt("maxlvl"); i++)
        {
            options.Add((i + 2).ToString());
        }
        lvls.AddOptions(options);
    }

    // Update is called once per frame
    void Update()
    {
        points.text = PlayerPrefs.GetInt("point").ToString();
        tt.text = (PlayerPrefs.GetInt("lvl") + 1).ToString();
        nextlvl.text = (PlayerPrefs.GetInt("lvl") + 2).ToString();
        // Progress toward the 30-second goal as a whole percent; 15 seconds shows 50.
        per.text = ((int)((timer / 30) * 100f)).ToString();

        // menu starts true and is cleared only by start, so the timer stays frozen on menus.
        if (!menu)
        {
            timer += Time.deltaTime;
        }

        if (PlayerPrefs.GetInt("maxlvl") < PlayerPrefs.GetInt("lvl"))
        {
            PlayerPrefs.SetInt("maxlvl", PlayerPrefs.GetInt("lvl"));
        }

        // Reaching 30 seconds flags won and restarts the count from zero.
        if (timer >= 30)
        {
            won = true;
            timer = 0f;
        }

        // lost is set by player.die and is rechecked every frame, so defeat stays shown until
        // rstart clears it.
        if (lost)
        {
            defeat.SetActive(true);
            playercon.SetActive(false);
            menu = true;
        }
        else
        {
            defeat.SetActive(false);
        }

        if(exlife)
        {
            // Pauses the game while the extra-life offer is shown. contenue and wad set timeScale
            // back to 1.
            Time.timeScale = 0f;
            extra_life.SetActive(true);
        }
    }

    public void grtgem()
    {
        PlayerPrefs.SetInt("ball", 1);
        PlayerPrefs.SetInt("point", PlayerPrefs.GetInt("point") + 10);
        // Selects ball 1, adds 10 points, then zeroes the keys "1" through "6".
        for (int i = 1; i <= 6; ++i)
        {
            PlayerPrefs.SetInt(i.ToString(), 0);

        }
    }
    public void contenue()
    {
        Time.timeScale = 1f;
        condes.SetActive(true);
        one_extra = false;
        exlife = false;
    }

    public void wad()
    {

        one_extra = false;
        exlife = false;
        Time.timeScale = 1f;
        extra_life.SetActive(false);
    }
    public void start()
    {
        reqq.req();
        // one_extra lets the first death of this run offer an extra life instead of dying at once.
        one_extra = true;
        menu = false;
    }

    public void rstart()
    {
        reqq.req();
        // Refills hp to 3 and restarts the timer; clearing lost hides defeat on the next frame.
        php.hp = 3;
        lost = false;
        timer = 0f;
    }
    public void lvlss(int whatlvl)
    {
        PlayerPrefs.SetInt("lvl", whatlvl);
    }

    public void lvlchanged()
    {
        timer = 0f;
        won = false;

        victory.SetActive(true);
        playercon.SetActive(false);
        menu = true;

        lvls.ClearOptions();
        List<string> options = new List<string>();

        // Rebuilt up to the level just reached, since Update raises maxlvl only on the next frame.
        for (int i = -1; i < System.Math.Max(PlayerPrefs.GetInt("maxlvl"), PlayerPrefs.GetInt("lvl")); i++)
        {
            options.Add((i + 2).ToString());
        }
        lvls.AddOptions(options);
    }
    public void reset()
    {
        PlayerPrefs.SetInt("lvl", 0);
        PlayerPrefs.SetInt("maxlvl", 0);
        PlayerPrefs.SetInt("point", 0);
        PlayerPrefs.SetInt("ball", 0);
        PlayerPrefs.SetInt("2", 0);
        PlayerPrefs.SetInt("3", 0);
        PlayerPrefs.SetInt("4", 0);
        PlayerPrefs.SetInt("5", 0);
        PlayerPrefs.SetInt("6", 0);
    }

    public void exit()
    {
        Application.Quit();
    }
}
