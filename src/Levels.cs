using UnityEngine;


/// <summary>
/// Identifies the current arena and level for analytics; Obstacle reads levelNumber from the object
/// tagged GameController to set its difficulty.
/// </summary>
public class Levels : MonoBehaviour
{
    public int arenaNumber;
    public int levelNumber;

    string arenanumber;
    string levelnumber;

    public Score theScore;

    void Start()
    {
        arenanumber = arenaNumber.ToString();
        levelnumber = levelNumber.ToString();
        theScore = GetComponent<Score>();
        // Skipped when no analytics instance exists in the scene.
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen(arenanumber + ":" + levelnumber);
        }
    }
}
