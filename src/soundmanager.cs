/*
 * Plays the break or death sound: each method starts one AudioSource.
 */
using UnityEngine;

public class soundmanager : MonoBehaviour
{
    public AudioSource breaksound;
    public AudioSource deathsound;
    public void breaked()
    {
        breaksound.Play();
    }
    public void died()
    {
        deathsound.Play();
    }
}
