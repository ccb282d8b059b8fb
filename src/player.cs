/*
 * Shows hp and, once it is zero or below, either offers an extra life or calls die. The offer is
 * made only while lc.one_extra is set and uads reports a video ready. die plays a sound, marks the
 * level lost, spawns ex and hides the player. Touching "land" clears pc.onair; touching "win"
 * advances the level and score.
 */
using UnityEngine;
using UnityEngine.UI;
public class player : MonoBehaviour
{
    public playercontroll pc;
    public GameObject ex;
    public Text hptext;
    public int hp;
    levelscontrol lc;
    soundmanager sm;
    public intersttialad winads;
    public adsmanager uads;
    // Start is called before the first frame update
    void Start()
    {
        sm = GameObject.FindWithTag("sm").GetComponent<soundmanager>();
        lc = GameObject.FindWithTag("can").GetComponent<levelscontrol>();
    }

    // Update is called once per frame
    void Update()
    {
        hptext.text = hp.ToString();
        if(hp <= 0)
        {
            // Once contenue or wad clears one_extra, an hp still at or below zero falls through to
            // die on the next frame.
            if(lc.one_extra)
            {
                if(uads.vid_ready)
                {
                    lc.exlife = true;
                }
                else
                {
                    die();
                }
            }
            else
            {
                die();
            }
            
        }
    }
    void die()
    {
        sm.died();
        lc.lost = true;
        Instantiate(ex, transform.position, Quaternion.identity);
        gameObject.SetActive(false);
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "land")
        {
            pc.onair = false;
        }

        if(other.gameObject.tag == "win")
        {
            sm.breaked();
            // lvl is raised before lvlchanged, which rebuilds the dropdown up to the larger of
            // maxlvl and lvl.
            PlayerPrefs.SetInt("lvl", PlayerPrefs.GetInt("lvl") + 1);
            lc.lvlchanged();
            PlayerPrefs.SetInt("point", PlayerPrefs.GetInt("point") + 1);
            winads.showInterstitialAd();
        }
    }
}
