/*
 * Forwards trigger hits to the player controller: the tags l, r and cc call l, r and u
 * respectively.
 */
using UnityEngine;

public class ezwin : MonoBehaviour
{
    public playercontroll pc;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "l")
        {
            pc.l();
        }
        if (other.gameObject.tag == "r")
        {
            pc.r();
        }
        if (other.gameObject.tag == "cc")
        {
            pc.u();
        }
    }
}
