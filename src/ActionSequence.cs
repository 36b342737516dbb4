using UnityEngine;

public class ActionSequence : Action
{
    public Action[] actions;
    public override void Do()
    {
        base.Do();
        // Runs the actions in array order within one call; a null entry throws and stops the rest.
        foreach (var a in actions)
        {
            a.Do();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
