/*
 * Shows a use prompt above the player only while something keeps calling AskForTip, since each
 * call restarts a 0.2 second countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UseTip : MonoBehaviour
{
    // Start is called before the first frame update
    public bool ShowTip;
    public Image panel;
    public Text text;
    public static UseTip main;
    float temp;
    public void AskForTip()
    {
        temp = 0.2f;
        ShowTip = true;
    }
    void Start()
    {
        main = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Checked before the countdown step, so the prompt hides the frame after temp drops below
        // zero.
        if (temp < 0)
            ShowTip = false;
        if (temp > 0)
            temp -= Time.deltaTime;
        if (ShowTip)
        {
            // Turns a point 1.3 units above the player into screen space for the UI panel.
            panel.transform.position = CameraControl.main.GetComponent<Camera>().WorldToScreenPoint(PlayerController.main.transform.position + 1.3f * Vector3.up);
            panel.enabled = true;
            text.enabled = true;
        }
        else
        {
            panel.enabled = false;
            text.enabled = false;
        }
    }
}
