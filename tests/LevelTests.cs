/*
 * Drives the Tutorial and Level scenes through typed commands and checks screen text,
 * Time.timeScale and PlayerPrefs. Each test reaches its scene from the menus or through Open, then
 * alternates Run steps with Show snapshots. A wait advances real seconds while game time runs at
 * the current scale, so 13.4 s of waiting at 0.6 is about 8 s of game time.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
    /// <summary>
    /// A level button opens once the key of its own name is 1, so every level except Earth, which
    /// is open from the start, gets that key before the menu is visited.
    /// </summary>
    void Open(string button)
    {
        if (button != "Earth")
            PlayerPrefs.SetInt(button, 1);
        Run("wait 0.1", "press Levels", "wait 0.6", "press " + button, "wait 0.2");
    }

    [Fact]
    public void TutorialFreezesAtEachCubeAndEndsInWorld()
    {
        // About 1.5 s in, the tutorial has reached its first cube and frozen, so the first hint is
        // on screen.
        Run("wait 0.1", "press Tutorial", "wait 1.5");
        Assert.Contains("Tutorial: \"Tap to go to the next Planet.\" {Tutorial}", Show());
        Run("tap", "wait 1");
        Assert.Contains("player on Planet 2", Show());
        Run("wait 1.5", "tap", "wait 1");
        string screen = Show();
        Assert.Contains("player on Planet 3", screen);
        Assert.Contains("Tutorial: \"Now try yourself.\"", screen);
        // From Planet 3 the leaps are the player's own: aim taps at a moment that lands, which
        // brings the closing text, and World follows 2 s later.
        Run("aim", "wait 1");
        Assert.Contains("Tutorial: \"Now you are ready.\"", Show());
        Run("wait 2");
        Assert.Contains("scene World", Show());
    }

    [Fact]
    public void CubeFreezeWaitsForTheTapAndAMissReloadsTheTutorial()
    {
        Run("wait 0.1", "press Tutorial", "wait 1.5");
        // Time stands still at the cube: after a 2 s wait the player has not moved at two decimals
        // and is still on Planet 1.
        Assert.Equal(0f, Time.timeScale);
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        Vector3 before = player.position;
        Run("wait 2");
        Assert.Equal(before.x, player.position.x, 2);
        Assert.Contains("player on Planet 1", Show());
        Run("tap");
        Assert.Equal(1f, Time.timeScale);
        Run("wait 1");
        // Away from a tryYourself planet, a tap before the next freeze does nothing.
        Run("tap", "wait 0.1");
        Assert.Contains("player on Planet 2", Show());
        // On Planet 3 the tap 0.2 s after arriving misses, so the tutorial says Try again and, 3 s
        // later, starts over on Planet 1 with the message gone.
        Run("wait 1.5", "tap", "wait 1", "wait 0.2", "tap", "wait 1.5");
        Assert.Contains("Tutorial: \"Try again.\"", Show());
        Run("wait 3");
        Assert.Contains("player on Planet 1", Show());
        Assert.DoesNotContain("Try again", Show());
    }

    [Fact]
    public void EarthLevelPlayedToItsEndOpensMercury()
    {
        Open("Earth");
        Assert.Contains("Slider: slider 0/2", Show());
        Run("aim", "wait 0.8");
        Assert.Contains("Slider: slider 1/2", Show());
        Run("aim", "wait 0.8");
        string screen = Show();
        Assert.Contains("Well done: \"Level complete\"", screen);
        // Completing a level slows time to 0.4 and stores 1 under the level's key, which opens its
        // button in the level menu 3.6 s later.
        Assert.Equal(0.4f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("Earth (Instance)"));
        Run("wait 3.6");
        Assert.Contains("scene Levels", Show());
        Assert.Contains("Earth (Instance): [button]", Show());
    }

    [Fact]
    public void ThemedLevelKeepsOnlyItsPlanetsAndObstacles()
    {
        // The Candy button loads Helling planets, spaced 10 apart on x, with only the Helling
        // obstacle colliders enabled.
        Open("Candy (Instance)");
        Assert.Equal("Helling", PlayerPrefs.GetString("PLANET_NAME"));
        string screen = Show();
        Assert.Contains("Helling 1: Helling (Instance) at 0.0, 0.0", screen);
        Assert.Contains("Helling 3: Helling (Instance) at 20.0, 0.0", screen);
        Assert.DoesNotContain("lowpoly_earth", screen);
        Assert.DoesNotContain("Mercury 1", screen);
        Assert.False(GameObject.Find("Obstacles").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(GameObject.Find("Obstacles_H").transform.GetChild(0).GetComponent<CircleCollider2D>().enabled);
        Assert.False(GameObject.Find("Obstacles_M").transform.GetChild(0).GetComponent<CircleCollider2D>().enabled);
        Assert.Contains("Slider: slider 0/2", Show());
    }

    [Fact]
    public void ALevelEndsOnItsLastPlanetBeforeTheSliderIsFull()
    {
        // One landing reaches Pluto 3 and ends the level while the slider reads 1/2; the finish is
        // stored under Pluto (Instance), not the button's key.
        Open("Eris (Instance)");
        Run("aim", "wait 0.8");
        string screen = Show();
        Assert.Contains("player on Pluto 3", screen);
        Assert.Contains("Slider: slider 1/2", screen);
        Assert.Contains("Well done", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("Pluto (Instance)"));
    }

    [Fact]
    public void TitanIsFramedUpwardWithAHint()
    {
        // Titan planets run upward, Titan 2 at y 10, and the camera starts raised to y 4.
        Open("Pluto (Instance)");
        Run("wait 1");
        string screen = Show();
        Assert.Contains("camera 0.0, 4.0", screen);
        Assert.Contains("Hint: \"Go straight ahead\"", screen);
        Assert.Contains("Titan 2: Titan (Instance) at 0.0, 10.0", screen);
    }

    [Fact]
    public void AMissedLeapFailsTheLevelBackToTheLevelMenu()
    {
        Open("Earth");
        // An immediate tap leaps into nothing: the level fails at scale 0.6 and, 2.2 s later, the
        // level menu opens still showing the failure text.
        Run("tap", "wait 1.1");
        Assert.Contains("Failed: \"Level failed\"", Show());
        Assert.Equal(0.6f, Time.timeScale);
        Run("wait 2.2");
        string screen = Show();
        Assert.Contains("scene Levels", screen);
        Assert.Contains("Failed: \"Level failed\"", screen);
        Assert.DoesNotContain("Choose", screen);
    }

    [Fact]
    public void SlowTimeInALevelSpendsACharge()
    {
        Open("Earth");
        Run("press SlowTime");
        Assert.Equal(0.6f, Time.timeScale);
        // The charge comes off TIME, 10 down to 9.
        Assert.Equal(9, PlayerPrefs.GetInt("TIME"));
        Run("wait 13.4");
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("Back", Show());
        Run("press Back", "wait 0.1");
        Assert.Contains("scene Levels", Show());
        // With no charge left the button slows nothing.
        PlayerPrefs.SetInt("TIME", 0);
        Run("press Earth", "wait 0.2", "press SlowTime");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("TIME"));
    }
}
