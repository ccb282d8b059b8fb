/*
 * Counts elapsed time and, after lt seconds, destroys its object, or when sa is set, hides it and
 * restarts the count.
 */
using UnityEngine;

public class lifetime : MonoBehaviour
{
    public bool sa;
    public float lt;
    float timer;
    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= lt)
        {
            if(!sa)
            {
                Destroy(gameObject);
            }
            else
            {
                gameObject.SetActive(false);
                // Reset so a reactivated object waits a full lt again.
                timer = 0f;
            }
        }
    }
}
