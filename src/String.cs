using UnityEngine;

public class String : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform Node1;
    LineRenderer lr;
    void Start()
    {
        lr = GetComponent<LineRenderer>();    
    }

    // Update is called once per frame
    void Update()
    {
        // Draws a vertical line from Node1 up 100 units, refreshed every frame.
        lr.positionCount = 2;
        lr.SetPosition(0, Node1.position);
        lr.SetPosition(1, Node1.position + Vector3.up * 100);
    }
}
