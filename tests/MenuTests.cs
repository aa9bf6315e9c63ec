/*
 * Drives scripted sessions through the Game base class and checks the text each Play call returns
 * for the Final screen, level selection and the tutorial. Later Play calls in a test continue the
 * same session, so waits add up and clicks act on the last scene shown.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void TheFinalScreenReportsTheRunThenOffersTheMenus()
    {
        // Thirty coins in level 1.1 and four seconds reach the Final screen; the expected block
        // fixes the order of the reports, the analytics screen and the ad.
        var output = Play("scene 1.1", "click Keep Tapping to Fly", "coin 30", "wait 4", "show");
        Assert.Contains("Play Games: progress achievement_first_flight 100\nPlay Games: progress achievement_new_record 100\nPlay Games: progress achievement_quarter 100\nPlay Games: score leaderboard_line_high_score 30\nAnalytics: screen Final\nAdMob: interstitial shown\n", output);
        Assert.DoesNotContain("button", output.Substring(output.IndexOf("scene Final")));

        // Three more seconds, seven in all, bring the menu buttons; the score text has two spaces
        // after the colon.
        var offered = Play("wait 3", "show");
        Assert.Contains("button Play Game\nbutton Menu\n", offered);
        Assert.Contains("text \"Your Score is:  30\"", offered);
        var left = Play("click Play Game", "show");
        Assert.Contains("AdMob: interstitial destroyed", left);
        Assert.Contains("scene LevelManager", left);
    }

    [Theory]
    [InlineData(0, 0, "increment INCREMENTAL_ACHIEVEMENT_ID 1", "achievement_quarter")]
    [InlineData(10, 20, "increment INCREMENTAL_ACHIEVEMENT_ID 1", "achievement_new_record")]
    [InlineData(11, 11, "achievement_new_record", "increment")]
    [InlineData(50, 60, "achievement_half", "achievement_full")]
    [InlineData(100, 100, "achievement_full", "increment")]
    public void AchievementsFollowTheScore(int score, int highScore, string reported, string notReported)
    {
        // Prefs are set before Final is loaded directly; 11 against 11 reports
        // achievement_new_record without an increment, while 10 against 20 only increments.
        PlayerPrefs.SetInt("sessionScore", score);
        PlayerPrefs.SetInt("highScore", highScore);
        var output = Play("scene Final", "wait 4", "show");
        Assert.Contains(reported, output);
        Assert.DoesNotContain(notReported, output);
        Assert.Contains("text \"Your Score is:  " + score + "\"", output);
    }

    [Fact]
    public void LevelsOpenWithTheHighScore()
    {
        PlayerPrefs.SetInt("highScore", 25);
        var output = Play("scene LevelManager", "show");
        // A high score of 25 unlocks the level 3 achievement, not level 4, and buttons 1 to 3.
        Assert.Contains("achievement_level_3 100", output);
        Assert.DoesNotContain("achievement_level_4", output);
        Assert.Contains("button 1\nbutton 2\nbutton 3\nanalytics", output);
        Assert.Contains("scene 1.3", Play("click 3", "show"));
    }

    [Fact]
    public void AFreshRunOpensOnlyTheFirstLevel()
    {
        var output = Play("scene LevelManager", "show", "click 2");
        Assert.Contains("button 1\nanalytics", output);
        Assert.Contains("no button 2", output);
        Assert.DoesNotContain("Play Games: progress", output);
    }

    [Fact]
    public void TheTutorialCountsDownOnlyAfterATap()
    {
        // Twenty seconds without a tap leave the first instruction showing.
        Assert.Contains("text \"It's Easy to Fly.  Just Tap the Screen to Fly Up.\"", Play("scene Tutorial", "wait 20", "show"));
        var tapped = Play("tap", "show");
        Assert.Contains("text \"Good Job!  That's all you have to do.  Just let gravity do the rest.\"", tapped);
        Assert.Contains("uiCPT at (0.00, 20.00)", tapped);
        // Five seconds after the tap give the closing line, and five more load Start.
        Assert.Contains("text \"Okay, let's go fly!\"", Play("wait 5", "show"));
        Assert.Contains("scene Start", Play("wait 5", "show"));
    }
}
