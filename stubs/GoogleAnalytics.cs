// Stand-in for Google Analytics, a service that cannot be had here: it prints each screen that
// the game logs.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void Awake()
    {
        instance = this;
    }

    public void LogScreen(string title)
    {
        Debug.Log("Analytics: screen " + title);
    }
}
