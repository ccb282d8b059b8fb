/*
 * Tracks the beat-mode player's hp and shows it in hptext every frame. At zero hp, if the extra
 * life is still unused and a rewarded video is ready, time is paused and the offer is shown;
 * otherwise the player dies and the level is marked lost.
 */
using UnityEngine;
using UnityEngine.UI;

public class beatlayer : MonoBehaviour
{
    public playercontroll pc;
    public GameObject ex;
    public Text hptext;
    public int hp;
    beatlvlscontroll blc;
    soundmanager sm;
    void Start()
    {
        sm = GameObject.FindWithTag("sm").GetComponent<soundmanager>();
        blc = GameObject.FindWithTag("can").GetComponent<beatlvlscontroll>();
    }

    // Update is called once per frame
    void Update()
    {
        hptext.text = hp.ToString();
        if (hp <= 0)
        {
            if (blc.oneexlife)
            {
                if (blc.vidready)
                {
                    Time.timeScale = 0;
                    blc.showextralife();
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
        blc.lost = true;
        Instantiate(ex, this.transform.position, Quaternion.identity);
            // Deactivating the object stops its Update, so the death steps run only once.
            gameObject.SetActive(false);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "land")
        {
            // Touching land clears the controller's airborne flag.
            pc.onair = false;
        }
    }
}
