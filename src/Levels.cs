/*
 * Logs the analytics screen as "arena:level" (arena 1 level 3 logs "1:3") and finds its Score.
 */
using UnityEngine;


public class Levels : MonoBehaviour
{
    public int arenaNumber;
    public int levelNumber;

    public Score theScore;

    void Start()
    {
        theScore = GetComponent<Score>();
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen(arenaNumber + ":" + levelNumber);
        }
    }
}
