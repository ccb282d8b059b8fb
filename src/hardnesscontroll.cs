/*
 * Each frame, unless beat is set, speed is derived from the saved lvl. For example, with inspeed
 * 5, lvl 10 gives 7 and lvl 60 gives 15.7.
 */
using UnityEngine;

public class hardnesscontroll : MonoBehaviour
{
    public float speed;
    public int lvl;
    public bool beat;
    public float inspeed;
    void Update()
    {
        lvl= PlayerPrefs.GetInt("lvl");
        if(beat==false)
        {
            if (lvl <= 50)
            {
                speed = inspeed + (lvl * 0.2f);
            }

            if (lvl > 50)
            {
                speed = inspeed + 10 + ((lvl - 50) * 0.07f);
            }
        }
    }
}
