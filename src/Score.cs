/*
 * Counts collected items for the run. Each trigger tagged Collect adds one to score and to the
 * persistent bank, saves sessionScore (and highScore on a record), plays the sound and sets
 * level-manager stars. Every trigger touched is sent CollectMe, which coin answers by destroying
 * itself.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Score : MonoBehaviour
{
    public int score;
    int sessionScore;
    int highScore;
    [SerializeField]
    protected int bank;
    public AudioSource collected;
    public GUISkin mySkin;

    void Start()
    {
        sessionScore = PlayerPrefs.GetInt("sessionScore");
        highScore = PlayerPrefs.GetInt("highScore", 0);
        bank = PlayerPrefs.GetInt("bank", 0);
        // sessionScore here is the previous run's saved score, so a record from that run raises
        // the in-memory best.
        if (sessionScore > highScore)
        {
            highScore = sessionScore;
        }
        collected.volume = options.coinVolume;
    }

    void OnGUI()
    {
        GUI.skin = mySkin;
        mySkin.label.alignment = TextAnchor.MiddleCenter;
        GUI.Label(new Rect((Screen.width * 0.5f) - (Screen.width * 0.1f), 20, Screen.width * 0.2f, Screen.width * 0.1f),

            " Score: " + score);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Collect")
        {
            CollectItem();
        }
        other.gameObject.SendMessage("CollectMe");
    }

    void CollectItem()
    {
        score++; //coin collected
        bank++;
        PlayerPrefs.SetInt("bank", bank);
        //reset session score
        sessionScore = score;
        PlayerPrefs.SetInt("sessionScore", score);
        //reset high score
        if (score > highScore)
        {
            PlayerPrefs.SetInt("highScore", score);
        }
        collected.Play();
        LevelChecks();
        
    }

    void LevelChecks()
    {
        // Score rises by one at a time, so it passes through each band: star_1 is set at 2 to 10,
        // star_2 and completion at 11 to 20, and star_3 above 50, while a score of 1 sets nothing.
        if (score > 1 && score <= 10)
        {
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
        }
        if (score > 10 && score <= 20)
        {
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
            MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
        }
        if (score > 50)
        {
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_3", true);
        }
    }

}
