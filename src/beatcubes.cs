/*
 * Moves an obstacle toward the player at the shared hardness speed on each physics step. Touching
 * the player costs one hp and breaks the obstacle, and it also breaks once the level is won or
 * lost. Breaking plays a sound, spawns the ex effect and destroys the object.
 */
using UnityEngine;

public class beatcubes : MonoBehaviour
{
    beatlvlscontroll blc;
    beatlayer php;
    hardnesscontroll hc;
    public GameObject ex;
    public GameObject cu;
    soundmanager sm;
    // Start is called before the first frame update
    void Start()
    {
        // Both controllers sit on the object tagged "can", so a missing tagged object throws when
        // its component is read.
        blc = GameObject.FindWithTag("can").GetComponent<beatlvlscontroll>();
        php = GameObject.FindWithTag("Player").GetComponent<beatlayer>();
        sm = GameObject.FindWithTag("sm").GetComponent<soundmanager>();
        hc = GameObject.FindWithTag("can").GetComponent<hardnesscontroll>();
    }

    // Update is called once per frame
    void Update()
    {
        if (blc.lost || blc.won) {
            die();
        }
    }
    void FixedUpdate()
    {
        this.transform.Translate(Vector3.back * Time.fixedDeltaTime * hc.speed);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            php.hp--;
            die();
        }
    }
    void die()
    {
        sm.breaked();
        Instantiate(ex, this.transform.position, Quaternion.identity);
        Destroy(this.gameObject);
    }
}
