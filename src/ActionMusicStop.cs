using UnityEngine;

public class ActionMusicStop : Action
{
    public override void Do()
    {
        base.Do();
        // Stops the shared music source, which survives scene loads.
        MusicPlayer.main.GetComponent<AudioSource>().Stop();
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
