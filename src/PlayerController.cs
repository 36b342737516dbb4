/*
 * Reads input to move and jump the player, faces the sprite by dir and drives the rocking
 * animation. It also owns the list of followers and the static follower count. KillMinor removes
 * followers, and when none are left it loads the losing scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    // Start is called before the first frame update
    public ShakingObject Anim;
    public float Speed;
    public float JumpForce;
    public Rigidbody2D rigid;
    public Vector2 GrSensor;
    public float GrSensitivity;
    public LayerMask GroundMask;
    public bool Grounded;
    public static PlayerController main;
    /// <summary>
    /// Static, so the count survives scene loads while the Minors list is rebuilt from each scene.
    /// </summary>
    public static int MinorCount = 3;
    public int Health = 6;
    public List<MinorController> Minors = new List<MinorController>();
    public int dir = 1;
    void Start()
    {
        main = this;
        rigid = GetComponent<Rigidbody2D>();
        if(Minors.Count > MinorCount)
        {
            // Drops surplus followers without lowering the count: with 3 in the list and
            // MinorCount 1, extra is 2 and the last two are removed.
            for (int extra = Minors.Count - MinorCount, i = 0; i < extra; i++)
                KillMinor(true);
        }
    }
    public void KillMinor(bool onStart = false)
    {
        if (Minors.Count > 0)
        {
            // Always takes the newest follower, the last one in the list.
            MinorController minorController = Minors[Minors.Count - 1];
            if (!onStart)
                MinorCount--;
            Minors.Remove(minorController);
            Destroy(minorController.gameObject);
        }
        else
            SceneManager.LoadScene("Ending0");
    }
    public void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position + (Vector3)GrSensor, GrSensitivity);
    }
    public void Death()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // The sign of dir mirrors the sprite through its x scale while keeping the scale's size.
        transform.localScale = Mathf.Abs(transform.localScale.x) * dir * Vector3.right + transform.localScale.y * Vector3.up + transform.localScale.z * Vector3.forward;
        if (Health <= 0)
            Death();
        // Input is skipped while time is paused.
        if (Time.timeScale > 0)
        {
            Grounded = Physics2D.OverlapCircle(transform.position + (Vector3)GrSensor, GrSensitivity, GroundMask);
            if(Mathf.Abs(Input.GetAxis("Horizontal")) > 0.1f)
            {
                // Vertical velocity is kept so that a fall or a jump carries on while steering.
                rigid.velocity = rigid.velocity.y * Vector2.up + Speed * Input.GetAxis("Horizontal") * Vector2.right;
                if(Input.GetAxis("Horizontal") > 0f)
                {
                    // Positive input sets dir to −1; the followers and the facing use this same
                    // sign.
                    dir = -1;
                }
                else
                {
                    dir = 1;
                }
                // The animation is changed only on the ground, so in the air the last state stays.
                if(Grounded)
                {
                    Anim.state = ShakingObject.State.Walk;
                }
            }
            else
            {
                if(Grounded)
                {
                    Anim.state = ShakingObject.State.Idle;
                }
            }
            if (Input.GetButtonDown("Jump"))
            {
                if(Grounded)
                {
                    // Replaces the whole velocity, so the horizontal speed is zero on the jump
                    // frame.
                    rigid.velocity = Vector2.up * JumpForce;
                }
            }
        }
    }
}
