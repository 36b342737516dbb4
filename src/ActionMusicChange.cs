using UnityEngine;

public class ActionMusicChange : Action
{
    public AudioClip ChangeTo;
    public override void Do()
    {
        base.Do();
        MusicPlayer.main.GetComponent<AudioSource>().clip = ChangeTo;
        // Play restarts the persistent music source from the start of the new clip.
        MusicPlayer.main.GetComponent<AudioSource>().Play();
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
