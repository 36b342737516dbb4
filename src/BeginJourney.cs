using UnityEngine;
using UnityEngine.SceneManagement;

public class BeginJourney : MonoBehaviour
{
    // Start is called before the first frame update
    public void Journey()
    {
        // Loads by name, so the scene must be included in the build settings.
        SceneManager.LoadScene("SampleScene");
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
