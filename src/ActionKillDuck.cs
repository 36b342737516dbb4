using UnityEngine;

public class ActionKillDuck : Action
{
    public override void Do()
    {
        // Removes the last duckling; with none left this loads Ending0.
        PlayerController.main.KillMinor();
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
