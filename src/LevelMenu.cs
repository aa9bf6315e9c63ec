/*
 * Builds the level-select screen from the saved best score, where every 10 points unlocks one more
 * level, up to level 10 at 90. Start reports the matching level achievements to Google Play Games
 * once on load. OnGUI draws a button for each unlocked level every frame, and each button loads a
 * scene named "1." plus the level number. The same thresholds appear in both methods, so changing
 * one unlock score means changing it in both places. For example, a high score of 35 reports
 * level_2 to level_4 and shows buttons 1 to 4.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class LevelMenu : MonoBehaviour
{
    public GUISkin mySkin;

    public GUIText unlockedLevels;
    public int highScore;

    void Start()
    {
        highScore = PlayerPrefs.GetInt("highScore", 0);
        GooglePlayGames.PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
        });
        // The checks are independent, so every achievement at or below the score is reported again
        // on each visit, not only the newest one.
        if (highScore >= 10)
        {
            Social.ReportProgress(GPGSIds.achievement_level_2, 100.0, (bool success) =>
            {
            });
        }

        if (highScore >= 20)
        {
            Social.ReportProgress(GPGSIds.achievement_level_3, 100.0, (bool success) =>
            {
            });
        }
        if (highScore >= 30)
        {
            Social.ReportProgress(GPGSIds.achievement_level_4, 100.0, (bool success) =>
            {
            });
        }
        if (highScore >= 40)
        {
            Social.ReportProgress(GPGSIds.achievement_level_5, 100.0, (bool success) =>
            {
            });
        }
        if (highScore >= 50)
        {
            Social.ReportProgress(GPGSIds.achievement_level_6, 100.0, (bool success) =>
            {
            });
        }
        if (highScore >= 60)
        {
            Social.ReportProgress(GPGSIds.achievement_level_7, 100.0, (bool success) =>
            {
            });
        }
        if (highScore >= 70)
        {
            Social.ReportProgress(GPGSIds.achievement_level_8, 100.0, (bool success) =>
            {
            });
        }
        if (highScore >= 80)
        {
            Social.ReportProgress(GPGSIds.achievement_level_9, 100.0, (bool success) =>
            {
            });
        }
        if (highScore >= 90)
        {
            Social.ReportProgress(GPGSIds.achievement_level_10, 100.0, (bool success) =>
            {
            });
        }
    }

    void OnGUI()
    {
        GUI.skin = mySkin;

        // This is set every frame, and for the legacy GUIText it is a viewport position, placing
        // the text centered horizontally at 80% of the screen height.
        unlockedLevels.transform.position = new Vector3(0.5f, 0.8f, 10);
        // This edits the label style of the shared GUISkin asset, so other code drawing with
        // mySkin also gets centered labels with no left padding.
        mySkin.label.alignment = TextAnchor.MiddleCenter;
        mySkin.label.padding.left = 0;

        // This is always true for stored scores of 0 or more, so level 1 is shown even with no
        // saved score.
        if (highScore >= 0)
        {

            // Level 1 sits alone at 40% height, while levels 2 to 10 fill a three-by-three grid
            // with columns at 20%, 40% and 60% of the width and rows at 50%, 60% and 70% of the
            // height.
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.1f), "1"))
            {//level1 Button
                Application.LoadLevel("1.1"); //loads level 1
            }
        }

        if (highScore >= 10)
        {

            if (GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f), "2"))
            {
                Application.LoadLevel("1.2");
            }

        }
        if (highScore >= 20)
        {

            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f), "3"))
            {
                Application.LoadLevel("1.3");
            }
        }

        if (highScore >= 30)
        {
            if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f), "4"))
            {
                Application.LoadLevel("1.4");
            }

        }
        if (highScore >= 40)
        {
            if (GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f), "5"))
            {
                Application.LoadLevel("1.5");
            }
        }

        if (highScore >= 50)
        {
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f), "6"))
            {
                Application.LoadLevel("1.6");
            }
        }

        if (highScore >= 60)
        {
            if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f), "7"))
            {
                Application.LoadLevel("1.7");
            }
        }

        if (highScore >= 70)
        {
            if (GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f), "8"))
            {
                Application.LoadLevel("1.8");
            }

        }
        if (highScore >= 80)
        {
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f), "9"))
            {
                Application.LoadLevel("1.9");
            }
        }

        if (highScore >= 90)
        {
            if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f), "10"))
            {
                Application.LoadLevel("1.10");
            }
        }
    }

}
