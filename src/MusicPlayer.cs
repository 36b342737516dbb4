using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    public static MusicPlayer main;
    // Start is called before the first frame update
    void Start()
    {
        // The first instance survives scene loads, and copies from reloaded scenes destroy
        // themselves so the music continues.
        if(main == null)
        {
            main = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = CameraControl.main.transform.position;
    }
}
