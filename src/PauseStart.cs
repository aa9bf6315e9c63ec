/*
 * Freezes the game with timeScale 0 until the centered button at 70% height is pressed, then
 * restores time and removes itself one second later.
 */
using UnityEngine;

public class PauseStart : MonoBehaviour
{
    public GUISkin mySkin;
    public float buttonLocX, buttonLocY, buttonW, buttonH;

    void Start()
    {
        Time.timeScale = 0;

        buttonW = Screen.width * 0.4f;
        buttonH = Screen.height * 0.1f;

        buttonLocX = (Screen.width * 0.5f) - buttonW * 0.5f;
        buttonLocY = Screen.height * 0.7f;

    }



    void OnGUI()
    {
        GUI.skin = mySkin;

        if (GUI.Button(new Rect(buttonLocX, buttonLocY, buttonW, buttonH), "Keep Tapping to Fly"))
        {
            Destroy(gameObject, 1f);
            Time.timeScale = 1;
        }

    }





}
