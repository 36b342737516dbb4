using UnityEngine;

public class Background : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform aim;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Copies aim's x and z while pinning y to zero.
        transform.position = aim.transform.position - aim.transform.position.y * Vector3.up;
    }
}
