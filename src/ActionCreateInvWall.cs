using UnityEngine;

public class ActionCreateInvWall : Action
{
    public Transform aim;
    public GameObject prefab;
    public override void Do()
    {
        base.Do();
        // Spawns the prefab at aim's position and rotation; each call adds another copy.
        Instantiate(prefab, aim.position, aim.rotation);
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
