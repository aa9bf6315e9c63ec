/*
 * Walks the player through one tap. Any released space key or ended touch moves uiCPT up 20 units
 * and starts a ten-second countdown. The message changes when five seconds are left, and the Start
 * scene loads at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{

    public Text uiText;
    public Image uiCPT;
    public Image uiFinger;
    public float count;
    public bool count_down;

    // Use this for initialization
    void Start()
    {
        count = 10.0f;
        uiText.text = "It's Easy to Fly.  Just Tap the Screen to Fly Up.";
        count_down = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Space))
        {
            uiCPT.transform.Translate(0, 20, 0);
            uiText.text = "Good Job!  That's all you have to do.  Just let gravity do the rest.";
            start_countdown();
        }
        for (var i = 0; i < Input.touchCount; i++)
        {
            var touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Ended)
            {
                uiCPT.transform.Translate(0, 20, 0);
                uiText.text = "Good Job!  That's all you have to do.  Just let gravity do the rest.";
                start_countdown();
            }
        }
        if (count_down)
            count -= Time.deltaTime;

        // This runs after the tap handling, so once five seconds are left this text replaces the
        // praise message even in a frame with a tap.
        if (count <= 5.0f)
            uiText.text = "Okay, let's go fly!";

        if (count <= 0.0f)
            Application.LoadLevel("Start");
    }
    void start_countdown() { count_down = true; }

}
