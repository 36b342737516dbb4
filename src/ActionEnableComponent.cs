using UnityEngine;

/// <summary>
/// Not an Action subclass, so triggers and sequences cannot reference it.
/// </summary>
public class ActionEnableComponent : MonoBehaviour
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
