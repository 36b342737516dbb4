using UnityEngine;

public class InteractionTrigger : MonoBehaviour
{
    public Action action;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Within 1 unit the tip is requested every frame, and each Use press fires the action
        // again.
        if(Vector3.Distance(PlayerController.main.transform.position, transform.position) < 1)
        {
            UseTip.main.AskForTip();
            if(Input.GetButtonDown("Use"))
            {
                action.Do();
            }
        }
    }
}
