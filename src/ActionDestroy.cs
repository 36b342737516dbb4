using UnityEngine;

public class ActionDestroy : Action
{
    // Start is called before the first frame update
    public GameObject aim;
    public override void Do()
    {
        base.Do();
        // Unity reports a destroyed object as null, so repeated calls are skipped.
        if(aim != null)
        Destroy(aim);
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
