using UnityEngine;

public class ActionBlackScreen : Action
{
    public override void Do()
    {
        base.Do();
        // Starts the heartbeat blackout; BlackScreenHeartBeat's own timer decides how long it
        // lasts.
        BlackScreenHeartBeat.main.Active = true;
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
