using UnityEngine;

/// <summary>
/// Base for trigger effects; subclasses override Do, which does nothing here.
/// </summary>
public class Action : MonoBehaviour
{
    public virtual void Do(){}

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
