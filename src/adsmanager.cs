using UnityEngine;
using UnityEngine.Advertisements;

public class adsmanager : MonoBehaviour

{
    public bool vid_ready;
    public GameObject contenue;
    public player php;
    // Start is called before the first frame update
    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID",false);
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, so vid_ready always mirrors whether the rewarded video placement is
        // ready at this moment.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            vid_ready = true;
        }
        else
        {
            vid_ready = false;
        }
    }
    public void shoevideo()
    {
        php.hp++;
        Advertisement.Show("rewardedVideo");
        contenue.SetActive(true);
    }
}
