using UnityEngine;
using UnityEngine.SceneManagement;

public class Ending : MonoBehaviour
{
    // Start is called before the first frame update
    public void OnTriggerEnter2D(Collider2D collision)
        {
            if(collision.gameObject.GetComponent<PlayerController>() != null)
        {
            // MinorCount is static and outlives scene loads, so it holds the ducklings surviving
            // the whole run. 2 loads Ending1, 1 loads Ending2 and 0 loads Ending3.
            if (PlayerController.MinorCount == 2)
                SceneManager.LoadScene("Ending1");
            if(PlayerController.MinorCount == 1)
                SceneManager.LoadScene("Ending2");
            if (PlayerController.MinorCount == 0)
                SceneManager.LoadScene("Ending3");
            }
        }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
