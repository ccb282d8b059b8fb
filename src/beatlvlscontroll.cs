/*
 * Runs a timed beat level. The timer advances while the level is neither won nor lost, progress is
 * shown as a percent of time, and reaching time sets won. After won or lost is set, the matching
 * panel is activated every frame, and the interstitial is shown only once. The extra-life flow
 * runs in steps: showextralife pauses the music, show_video grants one hp and spends the extra
 * life, con resumes play, and no_thanks gives the life up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class beatlvlscontroll : MonoBehaviour
{
    public float time;
    public Text per;
    public Text points;
    float timer;
    public string name;
    public bool oneexlife;
    public bool lost;
    public bool won;
    public bool vidready;
    public GameObject victory;
    public GameObject defeat;
    public GameObject seclife;
    public GameObject contene;
    public GameObject condes;
    public beatlayer php;
    public intersttialad winad;
    bool one_winad = true;
    public AudioSource music;
    // Start is called before the first frame update
    void Start()
    {
        // The level starts frozen, and start() sets timeScale back to 1.
        Time.timeScale = 0;
        winad.req();
        Advertisement.Initialize("YOUR_GAME_ID", false);
    }

    // Update is called once per frame
    void Update()
    {
        if (won == false && lost == false)
        {
            // The timer uses Time.deltaTime, so it stops while timeScale is 0.
            timer += Time.deltaTime;
        }
        points.text = PlayerPrefs.GetInt("point").ToString();
        // For example, a timer of 15 with a time of 60 shows 25.
        per.text = ((int)((timer / time) * 100)).ToString();
        if (timer >= time)
        {
            won = true;
        }
        // win() runs every frame once won is set; one_winad limits the interstitial to one showing.
        if (won == true)
        {
            win();
        }
        if (lost == true)
        {
            lose();
        }
        if (Advertisement.IsReady("rewardedVideo"))
        {
            vidready = true;
        }
        else
        {
            vidready = false;
        }
    }
    public void start()
    {
        Time.timeScale = 1;
    }
    public void showextralife()
    {
        seclife.SetActive(true);
        music.Pause();
    }
    public void no_thanks()
    {
        oneexlife = false;
        Time.timeScale = 1;
        music.UnPause();
    }
    public void show_video()
    {
        Advertisement.Show("rewardedVideo");
        contene.SetActive(true);
        php.hp++;
        oneexlife = false;
    }
    public void con()
    {
        Time.timeScale = 1;
        condes.SetActive(true);
        music.UnPause();
    }
    public void win()
    {
        victory.SetActive(true);
        if (one_winad == true)
        {
            winad.showInterstitialAd();
            one_winad = false;
        }     
    }
    public void lose()
    {
        defeat.SetActive(true);
    }
    public void restart()
    {
        // Reloads the scene whose name is stored in the name field.
        SceneManager.LoadScene(name);
    }
    public void back()
    {
        SceneManager.LoadScene("normal");
    }
} 
