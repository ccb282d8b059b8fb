/*
 * Moves the object backward each physics step at the speed held by the hardnesscontroll on the
 * "can" object, or at 80% of it when gr is set. In Update it jumps back to newz once its z reaches
 * maxz, so it cycles through the same stretch.
 */
using UnityEngine;
public class movingtowords : MonoBehaviour
{
    public bool gr;
    public float maxz;
    public float newz;
    hardnesscontroll hc;
    // Start is called before the first frame update
    void Start()
    {
        hc = GameObject.FindWithTag("can").GetComponent<hardnesscontroll>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if(!gr)
        {
            transform.Translate(Vector3.back * Time.fixedDeltaTime * hc.speed);
        }
        else
        {
            transform.Translate(Vector3.back * Time.fixedDeltaTime * hc.speed * 0.8f);
        }
    }
    private void Update()
    {
        if (transform.position.z <= maxz)
        {
            // Keeps x and y and changes only z.
            transform.position = new Vector3(transform.position.x, transform.position.y, newz);
        }
    }
}
