/*
 * Each frame, unlocks up to four beat levels from the saved maxlvl: reaching 9, 19, 29 or 39 hides
 * the matching lock and shows its play button.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class beatlock : MonoBehaviour
{
    public GameObject[] locks;
    public GameObject[] plays;
    // Update is called once per frame
    void Update()
    {
        // The checks are independent, so a maxlvl of 25 unlocks entries 0 and 1.
        if (PlayerPrefs.GetInt("maxlvl")>=9)
        {
            locks[0].SetActive(false);
            plays[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("maxlvl") >= 19)
        {
            locks[1].SetActive(false);
            plays[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("maxlvl") >= 29)
        {
            locks[2].SetActive(false);
            plays[2].SetActive(true);
        }
        if (PlayerPrefs.GetInt("maxlvl") >= 39)
        {
            locks[3].SetActive(false);
            plays[3].SetActive(true);
        }

    }
}
