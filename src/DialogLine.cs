using UnityEngine;

public class DialogLine : Action
{
    public string Line;
    public float Time;
    public override void Do()
    {
        base.Do();
        // Time is how many seconds the line stays shown.
        DialogSystem.main.PushLine(Line, Time);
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
