/*
 * The label reads "picked" while PlayerPrefs "ball" equals ball_number and "pick" otherwise; pic
 * stores ball_number as the chosen ball.
 */
using UnityEngine;
using UnityEngine.UI;
public class pick : MonoBehaviour
{
    public Text text;
    public int ball_number;
    private void Update()
    {
        if(PlayerPrefs.GetInt("ball") == ball_number)
        {
            text.text = "picked";
        }
        else
        {
            text.text = "pick";
        }
    }

    public void pic()
    {
        PlayerPrefs.SetInt("ball", ball_number);
    }
}
