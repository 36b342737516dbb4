using UnityEngine;

public class WaterCurrent : MonoBehaviour
{
    Renderer r;
    // Start is called before the first frame update
    void Start()
    {
        r = GetComponent<Renderer>();    
    }

    // Update is called once per frame
    void Update()
    {
        // The texture offset swings between -1 and 1 over time.
        r.material.mainTextureOffset = Vector2.right * Mathf.Sin(Time.time);
    }
}
