/*
 * Moves the camera each frame part of the way toward a point above and ahead of the player, then
 * clamps it inside bounds, and exposes itself through a static reference for other scripts.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    // Start is called before the first frame update
    public PlayerController FollowObject;
    public float Approx = 0.1f;
    public static CameraControl main;
    public Vector2 LowerRight, UpperLeft;
    public float Amplifyer = 2;
    void Start()
    {
        main = this;
    }

    // Update is called once per frame
    void Update()
    {
        // The target sits 3 units above the player, keeps the camera's own z, and leads by
        // Amplifyer times the player's x velocity; with Amplifyer 2 and velocity 4 it leads 8
        // units, and Approx 0.1 closes 10% of the gap per frame.
        transform.position = Vector3.Lerp(transform.position, 3 * Vector3.up + FollowObject.transform.position + Vector3.forward * transform.position.z + Amplifyer * FollowObject.rigid.velocity.x * Vector3.right, Approx);
        // LowerRight gives the minimum x and y, and UpperLeft the maximum x.
        if (transform.position.x < LowerRight.x)
        {
            transform.position -= Vector3.right * (transform.position.x - LowerRight.x);
        }
        if(transform.position.y < LowerRight.y)
        {
            transform.position -= Vector3.up * (transform.position.y - LowerRight.y);
        }
        if (transform.position.x > UpperLeft.x)
        {
            transform.position -= Vector3.right * Mathf.Abs(transform.position.x - UpperLeft.x);
        }
    }
}
