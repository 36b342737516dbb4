/*
 * Shows one dialog line at a time: PushLine replaces the text, restarts the countdown and spawns a
 * sound object at the player, and Update keeps the box visible until the countdown runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogSystem : MonoBehaviour
{
    // Start is called before the first frame update
    public static DialogSystem main;
    public Text Line;
    public float UntilDissapear;
    public Image DialogBox;
    public GameObject sound;
    public void PushLine(string text, float time)
    {
        UntilDissapear = time;
        Line.text = text;
        Instantiate(sound, PlayerController.main.transform.position, PlayerController.main.transform.rotation);
    }
    void Start()
    {
        main = this;
    }

    // Update is called once per frame
    void Update()
    {
        if(UntilDissapear > 0)
        {
            UntilDissapear -= Time.deltaTime;
            DialogBox.enabled = true;
        }
        else
        {
            DialogBox.enabled = false;
            // Clearing the text hides it too, since only the box image is toggled.
            Line.text = string.Empty;
        }
    }
}
