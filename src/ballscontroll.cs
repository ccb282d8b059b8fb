/*
 * Each frame, activates only the ball whose index equals the saved "ball" value and hides the
 * others, so an out-of-range value hides every ball.
 */
using UnityEngine;

public class ballscontroll : MonoBehaviour
{
    public GameObject[] ball;
    public int bn;
    // Update is called once per frame
    void Update()
    {
        bn = PlayerPrefs.GetInt("ball");
        for(int i=0; i<ball.Length; i++)
        {
            if (PlayerPrefs.GetInt("ball") == i)
            {
                ball[i].SetActive(true);
            }
            else
            {
                ball[i].SetActive(false);
            }
        }
    }
}
