/*
 * Drives the host through text commands and checks the one-line report it returns for the level
 * select and the game scene. Host, PlayerPrefs and levelSelect.chosen are static and outlive each
 * test, so the constructor resets the saved level and that flag before every test. Most tests then
 * start with a scene command so that the scene is rebuilt from scratch.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Jobs {

    public Jobs()
    {
        PlayerPrefs.SetInt("level", 0);
        levelSelect.chosen = false;
    }

    static string Run(params string[] commands)
    {
        // Only the report of the last command is returned; the earlier commands just change state.
        return commands.Aggregate("", (line, command) => Host.Run(command));
    }

    [Fact]
    public void LevelSelectOpensUpToTheSavedLevel()
    {
        PlayerPrefs.SetInt("level", 2);
        // A saved level of 2 opens three buttons, from 1 through the saved level plus one.
        Assert.Equal("buttons 1 .. 200, open: 1 2 3", Run("scene 1"));
    }

    [Fact]
    public void ClickingAnOpenLevelLoadsIt()
    {
        Assert.Equal("buttons 1 .. 200, open: 1", Run("scene 1", "click 2"));
        Assert.StartsWith("LEVEL 1, SCORE 0", Run("click 1"));
    }

    [Fact]
    public void BackLoadsTheSceneBefore()
    {
        Assert.Equal("scene 0", Run("scene 1", "back"));
    }

    [Fact]
    public void TheGameBuildsTheSavedLevel()
    {
        PlayerPrefs.SetInt("level", 4);
        var line = Run("scene 2");
        Assert.StartsWith("LEVEL 5, SCORE 0, rings 17,", line);
        // The colour check passes only if the ring colour was set away from all zeros.
        Assert.DoesNotContain("colour 0.00 0.00 0.00", line);
    }

    [Fact]
    public void HoldDrivesDownAndKeysRecolourOrPause()
    {
        var colour = Run("scene 2").Split("colour")[1];
        Assert.Contains("velocity -5.83", Run("hold"));
        Assert.NotEqual(colour, Run("key c").Split("colour")[1]);
        Assert.EndsWith("paused", Run("key b"));
    }

    [Fact]
    public void SmashingScoresTheCombo()
    {
        Assert.Contains("SCORE 1, rings 8,", Run("scene 2", "hold", "hit enemy"));
        Assert.Contains("SCORE 6, rings 6,", Run("hit enemy", "hit enemy"));
    }

    [Fact]
    public void ReleasedItBouncesAndABlackPieceEndsTheCombo()
    {
        PlayerPrefs.SetInt("level", 30);
        Assert.Contains("SCORE 1, rings 68, velocity 4.17", Run("scene 2", "hold", "hit enemy", "release", "hit plane"));
        Assert.Contains("SCORE 2,", Run("hold", "hit enemy"));
    }

    [Fact]
    public void SmashingABlackPieceBreaksTheBall()
    {
        PlayerPrefs.SetInt("level", 30);
        Assert.Contains("ball broken, sound destroy, retry on,", Run("scene 2", "hold", "hit plane"));
        Assert.Contains("camera 1.00", Run("frames 30"));
    }

    [Fact]
    public void TheFinishSavesThenShowsCompleteAndOneAd()
    {
        Assert.Contains("complete off, ads 0, saved level 1", Run("scene 2", "hit Finish"));
        // The complete panel and its ad appear between 29 and 31 frames after the finish, about
        // half a second at 60 frames per second.
        Assert.Contains("complete off", Run("frames 29"));
        Assert.Contains("complete on, ads 1", Run("frames 2"));
        // A second finish in the same scene must not request another ad.
        Assert.Contains("ads 1,", Run("hit Finish", "frames 60"));
        Assert.Contains("saved level 2", Run("scene 2", "hit Finish", "scene 1", "click 1", "hit Finish"));
    }

    [Fact]
    public void TheTowerTurns()
    {
        Assert.Contains("tower 10.00", Run("scene 2", "frames 6"));
    }

    [Fact]
    public void TheCameraFollowsTheBallDown()
    {
        Assert.Contains("camera 0.92", Run("scene 2", "hit enemy", "frames 1"));
    }

    [Fact]
    public void LevelsAbove100GetTheirTower()
    {
        PlayerPrefs.SetInt("level", 149);
        // Reaching level 150 through the level select, a saved level of 149 opens button 150,
        // which builds 307 rings.
        Assert.StartsWith("LEVEL 150, SCORE 0, rings 307,", Run("scene 1", "click 150"));
    }
}
