using UnityEngine;
using UnityEngine.UI;

public class BlackScreenHeartBeat : MonoBehaviour
{
    // Start is called before the first frame update
    public static BlackScreenHeartBeat main;
    public bool Active;
    public Image Panel;
    /// <summary>
    /// Seconds of blackout, counted down only while Active.
    /// </summary>
    public float temp = 6;
    void Start()
    {
        main = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Once temp reaches zero the panel stays hidden even if Active stays true.
        if(Active && temp > 0)
        {
            temp -= Time.deltaTime;
            Panel.enabled = true;
        }
        else
        {
            Panel.enabled = false;
        }
    }
}
