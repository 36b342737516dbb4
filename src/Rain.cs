using UnityEngine;

/// <summary>
/// Has no behavior; attaching it changes nothing.
/// </summary>
public class Rain : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
