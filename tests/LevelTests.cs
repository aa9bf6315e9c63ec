/*
 * Plays arena 1 levels through the host's commands and checks what show and prefs print. Each test
 * starts from the fresh run that Game's constructor makes. Later Play calls in a test go on in the
 * same scene, so a test reads as one session. The expected numbers follow from the host's 0.02 s
 * frame and the stub's physics and prefs.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
    [Fact]
    public void TheLevelWaitsForTheButton()
    {
        // Splitting on the scene header gives the text before it, the first show and the second
        // show. The two shows match because at time scale 0 a second of frames moves nothing.
        var paused = Play("scene 1.2", "show", "wait 1", "show").Split("scene 1.2, ");
        Assert.StartsWith("time scale 0\nbutton Keep Tapping to Fly\n", paused[1]);
        Assert.Equal(paused[1], paused[2]);

        var played = Play("click Keep Tapping to Fly", "wait 1.1", "show");
        Assert.Contains("scene 1.2, time scale 1\n", played);
        Assert.DoesNotContain("Keep Tapping", played);
    }

    [Fact]
    public void ALevelLogsItsArenaAndNumber()
    {
        Assert.Contains("Analytics: screen 1:2", Play("scene 1.2"));
    }

    [Fact]
    public void TapsLiftThePlaneAndFallingOffTheScreenCrashesIt()
    {
        var tapped = Play("scene 1.1", "click Keep Tapping to Fly", "tap", "show", "wait 0.5", "show");
        Assert.Contains("velocity (0.00, 6.00)", tapped);
        Assert.Contains("engine at (0.00, 0.00) audio 0.40 on", tapped);
        // From velocity 6 at about y 0, 25 frames of 0.02 s under gravity 9.81 rise 0.02 × (25 × 6
        // − 0.1962 × 325) ≈ 1.72.
        Assert.Contains("plane at (0.00, 1.72)", tapped);

        var fallen = Play("wait 2", "show");
        Assert.Single(Regex.Matches(fallen, "vibrate"));
        Assert.Contains("sprite prop hidden", fallen);
        Assert.Contains("smokeTrail inactive", fallen);
        Assert.Contains("explosion at", fallen);
        Assert.Contains("fire at", fallen);
        Assert.Contains("scene Final", Play("wait 3", "show"));
    }

    [Theory]
    [InlineData(0, "prop", 3, "engine at (0.00, 0.00) audio 0.20 on", "jet at (0.00, 0.00) audio 1.00 off")]
    [InlineData(1, "jet", 8, "engine at (0.00, 0.00) audio 1.00 off", "jet at (0.00, 0.00) audio 0.90 on")]
    [InlineData(2, "commercial", 13, "engine at (0.00, 0.00) audio 1.00 off", "jet at (0.00, 0.00) audio 0.90 on")]
    public void EachPlaneHasItsSpriteHeartsAndSound(int plane, string sprite, int hearts, string engine, string jet)
    {
        PlayerPrefs.SetInt("myPlane", plane);
        var output = Play("scene 1.1", "show");
        Assert.Contains("sprite " + sprite + " audio", output);
        // Splitting on the heart texture gives one more part than there are hearts drawn.
        Assert.Equal(hearts, output.Split("texture heart").Length - 1);
        Assert.Contains(engine, output);
        Assert.Contains(jet, output);
    }

    [Theory]
    [InlineData(0, "engine at (0.00, 0.00) audio 0.92 on", "jet at (0.00, 0.00) audio 0.00 off")]
    [InlineData(1, "jet at (0.00, 0.00) audio 0.92 on", "engine at (0.00, 0.00) audio 0.00 off")]
    public void PastFullVolumeThePlanesOwnSoundDropsBackAndTheOtherStaysSilent(int plane, string used, string unused)
    {
        PlayerPrefs.SetInt("myPlane", plane);
        var output = Play("scene 1.1", "key Space", "key Space", "key Space", "key Space", "show");
        Assert.Contains(used, output);
        Assert.Contains(unused, output);
    }

    [Theory]
    [InlineData(0, 2, -2, 2)]
    [InlineData(1, 2, -3, 3)]
    [InlineData(0, 5, -5, 5)]
    [InlineData(0, 6, -4, 5)]
    public void ObstaclesMoveAndSpreadByLevelAndPlane(int plane, int level, float speed, float spread)
    {
        PlayerPrefs.SetInt("myPlane", plane);
        // The pattern captures each obstacle's y, which must lie from -spread to 0, and its x
        // velocity, which must equal speed.
        var obstacles = Regex.Matches(Play("scene 1." + level, "show"), @"obstacle \d at \([\d.]+, ([-\d.]+)\) velocity \(([-\d.]+), 0.00\)");
        Assert.Equal(3, obstacles.Count);
        foreach (Match obstacle in obstacles)
        {
            Assert.InRange(float.Parse(obstacle.Groups[1].Value, CultureInfo.InvariantCulture), -spread, 0);
            Assert.Equal(speed, float.Parse(obstacle.Groups[2].Value, CultureInfo.InvariantCulture));
        }
    }

    [Fact]
    public void CoinsScoreAndAreSaved()
    {
        var taken = Play("scene 1.2", "click Keep Tapping to Fly", "coin 12", "show");
        // The drawn score text begins with a space, so the line has two spaces after label.
        Assert.Contains("label  Score: 12\n", taken);
        Assert.Contains("collected at (0.00, 0.00) audio 1.00 on", taken);
        Assert.Contains("coin at", taken);
        // The five frames of wait 0.1 are enough for the taken coin to be destroyed.
        Assert.DoesNotContain("coin at", Play("wait 0.1", "show"));
        // Prefs print in the sorted order of their keys.
        Assert.Contains("1.2_completed 1\n1.2_star_1 1\n1.2_star_2 1\nbank 12\nhighScore 12\nsessionScore 12\n", Play("prefs"));

        // A second visit adds 3 to the bank, 12 + 3 = 15, keeps the high score of 12 and starts
        // the session score again at 3.
        Assert.Contains("bank 15\nhighScore 12\nsessionScore 3\n", Play("scene 1.2", "coin 3", "prefs"));
    }

    [Fact]
    public void StarsComeOnlyInsideTheirScoreRanges()
    {
        // Coins add up across the calls: 1 gives no star, 10 the first star, 11 the second and
        // completion, 50 still no third, and 51 the third.
        Assert.DoesNotContain("star", Play("scene 1.3", "coin", "prefs"));
        var second = Play("coin 9", "prefs");
        Assert.Contains("1.3_star_1 1", second);
        Assert.DoesNotContain("1.3_star_2", second);
        Assert.Contains("1.3_completed 1\n1.3_star_1 1\n1.3_star_2 1\n", Play("coin", "prefs"));
        Assert.DoesNotContain("1.3_star_3", Play("coin 39", "prefs"));
        Assert.Contains("1.3_star_3 1", Play("coin", "prefs"));
    }

    [Fact]
    public void HitsCostHeartsAndAHitWithNoneLeftCrashes()
    {
        // With the prop plane's three hearts, the third hit takes the last heart yet the plane
        // flies on, and only the fourth hit crashes it.
        Play("scene 1.1", "click Keep Tapping to Fly");
        var first = Play("hit", "show");
        Assert.Contains("sparks at", first);
        Assert.Contains("smoke2d inactive", first);
        Assert.Contains("smoke2d at", Play("hit", "show"));

        var third = Play("hit", "show");
        Assert.DoesNotContain("texture heart", third);
        Assert.Contains("sprite prop audio", third);
        Assert.Contains("sprite prop hidden", Play("hit", "show"));
        Assert.Contains("scene Final", Play("wait 3", "show"));
    }
}
