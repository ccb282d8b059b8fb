using UnityEngine;

public class playercontroll : MonoBehaviour
{
    public bool onair;
    /// <summary>
    /// lane counts from 0, the leftmost, to lanes - 1; lanewidth is the step between two lanes.
    /// </summary>
    public int lane;
    public int lanes;
    public float lanewidth;
    public float jumpspeed;
    public float gravity;
    float vy;
    float groundy;
    public void l()
    {
        if (lane > 0)
        {
            lane--;
            transform.Translate(Vector3.left * lanewidth);
        }
    }
    public void r()
    {
        if (lane < lanes - 1)
        {
            lane++;
            transform.Translate(Vector3.right * lanewidth);
        }
    }
    public void u()
    {
        if (!onair)
        {
            onair = true;
            vy = jumpspeed;
            groundy = transform.position.y;
        }
    }
    void FixedUpdate()
    {
        // The jump rises and falls until touching "land" clears onair, then the player stands
        // where it took off.
        if (onair)
        {
            vy -= gravity * Time.fixedDeltaTime;
            transform.Translate(Vector3.up * vy * Time.fixedDeltaTime);
        }
        else if (vy != 0)
        {
            vy = 0;
            transform.position = new Vector3(transform.position.x, groundy, transform.position.z);
        }
    }
}
