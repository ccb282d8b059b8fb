/*
 * Destroys anything that enters its trigger, except objects tagged "ins".
 */
using UnityEngine;

public class end : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ins")
        {

        }
        else
        {
            Destroy(other.gameObject);
        }
    }
}
