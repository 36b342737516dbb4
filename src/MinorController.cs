/*
 * Makes a follower hop after the player (Mom) once it falls behind by its own spacing. In Idle it
 * picks a free landing spot ahead of Mom; in Jumping it moves along a scripted arc with physics
 * turned off, then lands and returns to Idle.
 */
using UnityEngine;

public class MinorController : MonoBehaviour
{
    // Start is called before the first frame update
    public int Number;
    public PlayerController Mom;
    public float dist;
    public LayerMask ground;
    public MinState st = MinState.Idle;
    public enum MinState
    {
        Idle = 0,
        Jumping = 1
    }
    public Vector3 NewPlace, OldPlace;
    private float temp;
    private Rigidbody2D rigid;
    public ShakingObject Anim;
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(st == MinState.Idle)
        {
            // Each follower waits at its own distance: with dist 1, follower Number 2 hops once
            // the horizontal gap exceeds 2 units.
            if(Mathf.Abs(Mom.transform.position.x - transform.position.x) > dist * Number)
            {
                bool clear = false;
                int i = 0;
                // With dist 1 and Number 2 the spot is 0.7 + 1 = 1.7 units from Mom, signed by
                // Mom.dir.
                Vector3 ahead = dist * 0.7f * Vector3.right * Mom.dir + dist * Vector3.right * (Number - 1) * Mom.dir;
                while(clear == false)
                {
                    // Steps up 1 unit at a time from Mom's position plus the offset until a
                    // 0.45-radius circle no longer overlaps ground, so the spot ends up above any
                    // wall there.
                    if(!Physics2D.OverlapCircle(Mom.transform.position + i * Vector3.up + ahead, 0.45f, ground))
                    {
                        clear = true;
                        break;
                    }
                    i++;
                }
                transform.localScale = Mathf.Abs(transform.localScale.x) * Mom.dir * Vector3.right + transform.localScale.y * Vector3.up + transform.localScale.z * Vector3.forward;
                OldPlace = transform.position;
                RaycastHit2D hit = Physics2D.Raycast(Mom.transform.position + i * Vector3.up + ahead, Vector3.down, 10000, ground);
                Anim.state = ShakingObject.State.Idle;
                // The landing point takes x and z from Mom plus the offset, and y from the ground
                // below the free spot plus 0.45 so the body rests on top of it.
                NewPlace = Mom.transform.position - Mom.transform.position.y * Vector3.up + (hit.point.y + 0.45f) * Vector3.up + ahead;
                st = MinState.Jumping;
            }
        }
        if(st == MinState.Jumping)
        {
            Anim.state = ShakingObject.State.Walk;
            rigid.simulated = false;
            // temp runs from 0 to 1, so a faster player shortens the hop.
            temp += 1.75f * Mom.Speed * Time.deltaTime;
            Vector3 velocity = NewPlace - OldPlace;
            // A straight line from OldPlace to NewPlace plus an upward bump of temp(1 − temp),
            // which is 0 at both ends and peaks at 0.25 when temp is 0.5.
            transform.position = OldPlace + velocity.x * Vector3.right * temp + velocity.y * temp * Vector3.up - temp * (temp - 1) * Vector3.up;
            if(temp > 1)
            {
                // Snaps exactly onto NewPlace, because the last step usually overshoots temp 1.
                transform.position = NewPlace;
                st = MinState.Idle;
                temp = 0;
                rigid.simulated = true;
                Anim.state = ShakingObject.State.Idle;
            }
        }
    }
}
