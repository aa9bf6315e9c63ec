/*
 * Closes a run by reading the run's score and the best score from PlayerPrefs, activating Google
 * Play Games and signing in, then reporting achievements and the leaderboard score and logging the
 * screen to analytics. Two coroutines then run side by side. AddScore counts the shown score up
 * from 0 over about three seconds. PauseforAd sets adShown after three seconds, and that flag is
 * what makes OnGUI draw the Play Game and Menu buttons. Either button loads another scene and
 * destroys the interstitial held by myadmob.
 */
using UnityEngine;
using System.Collections;
using admob;
using UnityEngine.SocialPlatforms; 
using GooglePlayGames;

public class FinalScreen : MonoBehaviour
{
    public GUISkin mySkin;
    public GUIText loading;
    public myAds myadmob;
    /// <summary>
    /// Gates the buttons in OnGUI, and stays false until PauseforAd or an outside call to ShownAd
    /// sets it.
    /// </summary>
    public bool adShown;

    float highScore;

    float sessionScore;

    void Start()
    {
        adShown = false;
        sessionScore = PlayerPrefs.GetInt("sessionScore");
        highScore = PlayerPrefs.GetInt("highScore", 0);

        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        GooglePlayGames.PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
        });

        Social.ReportProgress(GPGSIds.achievement_first_flight, 100.0, (bool success) =>
        {
        });

        // Score.CollectItem writes highScore whenever the run's score passes it, so after a record
        // the two stored values are equal, which is why this test uses >= rather than >.
        if (sessionScore >= highScore)
        {
            Social.ReportProgress(GPGSIds.achievement_new_record, 100.0, (bool success) =>
            {
            });
        }

        // These thresholds stack, so a score of 60 reports quarter and half but not full.
        if (sessionScore >= 25.0f)
        {
            Social.ReportProgress(GPGSIds.achievement_quarter, 100.0, (bool success) =>
            {
            });
        }

        if (sessionScore >= 50.0f)
        {
            Social.ReportProgress(GPGSIds.achievement_half, 100.0, (bool success) =>
            {
            });
        }

        if (sessionScore >= 100.0f)
        {
            Social.ReportProgress(GPGSIds.achievement_full, 100.0, (bool success) =>
                {
                });
        }

        int intScore = (int)sessionScore;

        Social.ReportScore(intScore, GPGSIds.leaderboard_line_high_score, (bool success) =>
        {
        });

        if (intScore <= 10)
        {
            ((PlayGamesPlatform)Social.Active).IncrementAchievement("INCREMENTAL_ACHIEVEMENT_ID", 1, (bool success) =>
                {
                });

        }

        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Final");
        }
        StartCoroutine("PauseforAd");
        StartCoroutine("AddScore");
    }

    IEnumerator AddScore()
    {
        float addScore = 0;

        // Counts 0 through sessionScore inclusive, each step 3/sessionScore seconds apart; a score
        // of 30 gives 31 updates 0.1 s apart.
        while (addScore <= sessionScore)
        {
            loading.guiText.text = "Your Score is:  " + addScore.ToString("0");
            yield return new WaitForSeconds(3.0f / sessionScore);
            addScore++;
        }
    }


    void OnGUI()
    {
        GUI.skin = mySkin;
        if (adShown)
        {
            if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.7f, Screen.width * 0.5f, Screen.height * 0.1f), "Play Game"))
            {
                Application.LoadLevel("LevelManager");
                myadmob.interstitial.Destroy();
            }
            if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.8f, Screen.width * 0.5f, Screen.height * 0.1f), "Menu"))
            {
                Application.LoadLevel("Start");
                myadmob.interstitial.Destroy();
            }
        }
    }

    IEnumerator PauseforAd()
    {
        yield return new WaitForSeconds(3);
        ShownAd();
    }

    public void ShownAd()
    {
        adShown = true;
    }
}
