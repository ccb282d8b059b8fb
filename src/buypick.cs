/*
 * Drives a shop entry for one ball. In buy mode it trades 10 points for ownership, then swaps
 * itself for the pick button once ownership is saved. In pick mode it saves this ball as the
 * chosen one and shows whether it is picked.
 */
using UnityEngine;
using UnityEngine.UI;

public class buypick : MonoBehaviour
{
    public Text picktext;
    public int ballnumber;
    public bool pickk;
    public GameObject pickbutt;
    // Update is called once per frame
    void Update()
    {
        if (pickk == true) {
            if (PlayerPrefs.GetInt("ball") == ballnumber)
            {
                picktext.text = "Picked";

            }
            else
            {
                picktext.text = "Pick";
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(ballnumber.ToString()) == 1)
            {
                pickbutt.SetActive(true);
                gameObject.SetActive(false);
            }
        }
    }
    public void buy()
    {
         // With fewer than 10 points, buying does nothing.
         if (PlayerPrefs.GetInt("point") >= 10)
         {
            PlayerPrefs.SetInt("point", PlayerPrefs.GetInt("point")-10);
            PlayerPrefs.SetInt(ballnumber.ToString(), 1);
         }
    }
    public void pick()
    {
        PlayerPrefs.SetInt("ball", ballnumber);
    }
}
