/*
 * An obstacle that moves toward the player at the shared hardness speed on each physics step.
 * Unless wg is set, hitting the player costs one hp and breaks the obstacle, and it also breaks
 * once the level is won or lost. Breaking plays a sound, spawns ex and destroys the object.
 */
using UnityEngine;

public class cubes : MonoBehaviour
{
    hardnesscontroll hc;
    public GameObject ex;
    player php;
    levelscontrol lc;
    public bool wg;
    soundmanager sm;
    // Start is called before the first frame update
    void Start()
    {
        sm = GameObject.FindWithTag("sm").GetComponent<soundmanager>();
        lc = GameObject.FindWithTag("can").GetComponent<levelscontrol>();
        hc = GameObject.FindWithTag("can").GetComponent<hardnesscontroll>();
    }

    // Update is called once per frame
    void Update()
    {
        if (wg == false)
        {
            if (lc.lost == true || lc.won == true)
            {
                die();
            }
        }
    }
    void FixedUpdate()
    {
        this.transform.Translate(Vector3.back * Time.fixedDeltaTime * hc.speed);

    }
    private void OnTriggerEnter(Collider other)
    {
        if (wg == false)
        {
            if (other.gameObject.tag == "Player")
            {
                // The player component is read from the collider at the moment of the hit, not
                // found in Start.
                php = other.gameObject.GetComponent<player>();
                php.hp--;
                die();
            }
        }
        
    }
    void die()
    {
            sm.breaked();
            Instantiate(ex, this.transform.position, Quaternion.identity);
            Destroy(this.gameObject);
    }
}
