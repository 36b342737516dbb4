using UnityEngine;

public class RefreshDucks : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Resets the duckling count to three every frame while this object exists.
        PlayerController.MinorCount = 3;
    }
}
