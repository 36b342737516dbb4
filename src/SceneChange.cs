using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChange : Action
{
    public string SceneName;
    public override void Do()
    {
        // The load happens later in the frame, so later entries in a sequence still run.
        SceneManager.LoadScene(SceneName);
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
