using UnityEngine;

public class ActionTrigger : MonoBehaviour
{
    public Action action;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only colliders whose object has a PlayerController fire the action, and it fires on
        // every entry.
        if (collision.gameObject.GetComponent<PlayerController>() != null)
        {
            action.Do();
            Debug.Log("Triggered");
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
