/*
 * Rocks an object about z between −MaxAngle and +MaxAngle degrees, at a speed set by its state. An
 * object with a parent also follows the parent, shifted sideways and lifted in step with the tilt.
 */
using UnityEngine;

public class ShakingObject : MonoBehaviour
{
    public enum State
    {
        Idle = 0,
        Walk = 1,
        Swim = 2
    }
    public State state = State.Walk;
    protected float temp;
    public float MaxAngle, WalkSpeed, SwimSpeed, Offset, yOffset;
    protected int dir = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        switch(state)
        {
            case State.Idle:
                // Idle shrinks the angle by a factor of 1.3 each frame, so it settles toward zero
                // at a rate tied to the frame rate.
                temp /= 1.3f;
                break;
            case State.Walk:
                temp += dir * WalkSpeed * Time.deltaTime;
                break;
            case State.Swim:
                temp += dir * SwimSpeed * Time.deltaTime;
                break;
        }
        // Reaching either limit clamps the angle and reverses the sweep.
        if (temp > MaxAngle)
        {
            temp = MaxAngle;
            dir *= -1;
        }
        if (temp < -MaxAngle)
        {
            temp = -MaxAngle;
            dir *= -1;
        }
        transform.rotation = Quaternion.Euler(0, 0, temp);
        if (transform.parent != null)
        {
            // At full tilt the object sits Offset to the side and is raised by yOffset times (1 −
            // cos MaxAngle).
            transform.position = transform.parent.position + Vector3.right * temp / MaxAngle * Offset + yOffset * Vector3.up * (1 - Mathf.Cos(temp * Mathf.Deg2Rad));
        }
    }
}
