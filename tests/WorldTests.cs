/*
 * Plays the endless World scene, in normal and Rapid modes, checking scoring, the game-over
 * screen, the rewarded continue, slow-time charges, the meteor shower, the boss round, pause,
 * achievements, orientation warnings and skins. Each test reaches World through ToWorld, lands
 * with aim and ends runs with Miss, which leaps into empty space. Many tests set
 * PlayerController.points right after a landing so a threshold can be checked without playing up
 * to it. Results are read from PlayerPrefs, Time.timeScale, the Show listing and UI positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Game
{
    /// <summary>
    /// Horizontal anchored position of a UI element, used to see Restart move aside while Continue
    /// is offered.
    /// </summary>
    static float ButtonX(string name) => GameObject.Find(name).GetComponent<RectTransform>().anchoredPosition.x;

    [Fact]
    public void EndlessRunScoresLandingsAndEndsOnAMiss()
    {
        ToWorld();
        // A run starts on lowpoly_earth (3); one aimed leap lands on lowpoly_earth (1), scores 1
        // and plays the landing sound.
        Assert.Contains("player on lowpoly_earth (3)", Show());
        Run("aim", "wait 0.8");
        string screen = Show();
        Assert.Contains("Score: \"1\"", screen);
        Assert.Contains("PlanetName: \"Earth (Instance)\"", screen);
        Assert.Contains("player on lowpoly_earth (1)", screen);
        Assert.True(GameObject.Find("LandingSound").GetComponent<AudioSource>().isPlaying);
        Miss();
        // Six seconds after the miss the game-over screen shows the run's score with its effects,
        // time runs at 0.1 and the score becomes the high score.
        Run("wait 6");
        screen = Show();
        Assert.Contains("RetryScore: \"1\"", screen);
        Assert.Contains("Effect: {Effect}", screen);
        Assert.Contains("Main Camera: {CameraEffect}", screen);
        Assert.Equal(0.1f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("HIGHSCORE"));
        Run("press Restart", "wait 0.1");
        Assert.Contains("Score: \"0\"", Show());
        Assert.Equal(1f, Time.timeScale);
        Run("press Pause", "press Menu", "wait 0.1");
        Assert.Contains("scene MainMenu", Show());
    }

    [Fact]
    public void QuickHopsScoreTwiceTheStreakAndTheFourthRestartsIt()
    {
        ToWorld();
        int[] scores = new int[6];
        for (int i = 0; i < 5; i++)
        {
            Run("aim", "wait 0.8");
            scores[i] = PlayerController.points;
        }
        // The extra 1.3 s makes the sixth landing follow a long stay.
        Run("wait 1.3", "aim", "wait 0.8");
        scores[5] = PlayerController.points;
        // A first landing scores 1, then +2, +4, +6; the fourth quick hop plays Plus and scores 1,
        // and so does a landing after a long stay.
        Assert.Equal(new[] { 1, 3, 7, 13, 14, 15 }, scores);
    }

    [Fact]
    public void AHopJustUnderTheQuickLimitScoresItsStreak()
    {
        ToWorld();
        Run("aim", "wait 0.8", "aim", "wait 0.8");
        // Tapped three frames after the first aimed one, the player lands high on the next planet,
        // so the leap from there comes just under the quick-hop limit.
        Run("wait 0.28", "tap", "wait 1");
        // Two landings give 3, the streak landing adds 4 for 7, and the next aimed hop adds 6 for
        // 13.
        Assert.Equal(7, PlayerController.points);
        Run("aim", "wait 0.8");
        Assert.Equal(13, PlayerController.points);
    }

    [Fact]
    public void RewardedContinueKeepsThePointsOncePerRun()
    {
        ToWorld();
        Run("aim", "wait 0.8");
        PlayerController.points = 25;
        Miss();
        Run("wait 1");
        Assert.Contains("Continue: [button]", Show());
        // With Continue offered, Restart sits at x 64; once it is gone, Restart is back at x 0.
        Assert.Equal(64, ButtonX("Restart"));
        // Continue plays a rewarded ad and resumes the run with its 25 points; the second miss of
        // that run offers no continue.
        string log = Run("press Continue", "wait 0.1");
        Assert.Contains("Ad shown: rewardedVideo", log);
        Assert.Contains("Score: \"25\"", Show());
        Miss();
        Run("wait 1");
        Assert.DoesNotContain("Continue", Show());
        Assert.Equal(0, ButtonX("Restart"));
        // Restart begins a new run, which may offer the ad again.
        Run("press Restart", "wait 0.1", "aim", "wait 0.8");
        PlayerController.points = 21;
        Miss();
        Run("wait 1");
        Assert.Contains("Continue: [button]", Show());
    }

    [Fact]
    public void SlowTimeSpendsAChargeForEightSeconds()
    {
        ToWorld();
        Run("press SlowTime");
        // The press spends a charge, shown as 9, slows time to 0.6 and disables the button.
        Assert.Equal(0.6f, Time.timeScale);
        Assert.Contains("SlowTime: [button off]", Show());
        Assert.Contains("TimeLeft: \"9\"", Show());
        // Eight game seconds at 0.6 take about 13.33 real seconds, so time is still slow at 13.2 s
        // and normal at 13.4 s.
        Run("wait 13.2");
        Assert.Equal(0.6f, Time.timeScale);
        Run("wait 0.2");
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("SlowTime: [button]", Show());
        // The stored count is still 10 after the slowdown; the spent charge is saved only when the
        // run ends.
        Assert.Equal(10, PlayerPrefs.GetInt("TIME"));
        Run("aim", "wait 0.8");
        Miss();
        Run("wait 1");
        Assert.Equal(9, PlayerPrefs.GetInt("TIME"));
    }

    [Fact]
    public void SlowTimeWithNoChargeLeftSlowsNothing()
    {
        PlayerPrefs.SetInt("TIME", 0);
        ToWorld();
        Run("press SlowTime");
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("TimeLeft: \"0\"", Show());
    }

    [Fact]
    public void OneBonusChargeAtAHundredPoints()
    {
        ToWorld();
        Run("aim", "wait 0.8");
        // A run ending at 99 points gives no bonus charge and one ending at 100 gives one, 10 to
        // 11.
        PlayerController.points = 99;
        Miss();
        Run("wait 1");
        Assert.Equal(10, PlayerPrefs.GetInt("TIME"));
        Run("press Restart", "wait 0.1", "aim", "wait 0.8");
        PlayerController.points = 100;
        Miss();
        Run("wait 1");
        Assert.Equal(11, PlayerPrefs.GetInt("TIME"));
    }

    [Fact]
    public void MeteorShowerFollowsTheCountdownAndAHitEndsTheRun()
    {
        ToWorld();
        // The countdown starts at ten seconds; near its end it animates, shows a 3 s timer and
        // starts the spawner's sound.
        Assert.Contains("MeteorTime: \"Meteor Shower in 0:10\"", Show());
        Run("aim", "wait 7.5");
        string screen = Show();
        Assert.Contains("MeteorTime: \"Meteor Shower in 0:03\" {MeteorTime}", screen);
        Assert.Contains("Timer: \"3\"", screen);
        Assert.True(GameObject.Find("MeteoriteSpawner").GetComponent<AudioSource>().isPlaying);
        // After Be quick, meteors strike: the player's planet leaves the listing, an explosion
        // appears, the run ends and the trail on that planet's third child is off.
        Run("wait 3");
        Assert.Contains("BeQuick: \"Be quick!\"", Show());
        Run("wait 2");
        screen = Show();
        Assert.Contains("Explosion(Clone)", screen);
        Assert.DoesNotContain("lowpoly_earth (1):", screen);
        Assert.Contains("RetryScore", screen);
        Assert.False(GameObject.Find("lowpoly_earth (1)").transform.GetChild(2).GetComponent<TrailRenderer>().enabled);
    }

    [Fact]
    public void RapidDeathSendsMeteorsFromTheFirstTapWithNoBossOrAd()
    {
        ToWorld("Rapid");
        // In Rapid mode its own music plays at 0.9 and the countdown text is dimmed to 0.4 alpha.
        Run("wait 1.5");
        Assert.Contains("Rapid Music: volume 0.9", Show());
        Run("aim", "wait 0.8");
        PlayerController.points = 35;
        Assert.Equal(0.4f, GameObject.Find("MeteorTime").GetComponent<UnityEngine.UI.Text>().color.a, 3);
        // Three seconds after the first landing a meteor ends the run; even at 35 points there is
        // no boss round or continue, and only RAPIDHIGH takes the score.
        Run("wait 3");
        string screen = Show();
        Assert.Contains("Explosion(Clone)", screen);
        Assert.Contains("Restart: [button]", screen);
        Assert.DoesNotContain("Continue", screen);
        Assert.DoesNotContain("Bonus", screen);
        Assert.Equal(35, PlayerPrefs.GetInt("RAPIDHIGH"));
        Assert.Equal(0, PlayerPrefs.GetInt("HIGHSCORE"));
    }

    [Fact]
    public void BossRoundScoresHitsAndEndsOnAMiss()
    {
        ToWorld();
        Run("aim", "wait 0.8");
        // Ending a run at 33 points starts the bonus round: a numbered boss, with lowpoly_earth
        // (4) as the only planet.
        PlayerController.points = 33;
        Miss();
        Run("wait 2.5");
        string screen = Show();
        Assert.Contains("Bonus: \"Bonus round!\"", screen);
        Assert.Matches("Boss: Boss [0-9]+ \\(Instance\\)", screen);
        Assert.Contains("lowpoly_earth (4)", screen);
        Assert.Single(GameObject.FindGameObjectsWithTag("PLANET"));
        Run("aim", "wait 0.5");
        // A hit adds 3, 33 to 36, shown as +3; a later miss ends the round and keeps 36 as the
        // high score.
        Assert.Equal(36, PlayerController.points);
        Assert.Contains("Plus3: \"+3\"", Show());
        Assert.NotNull(GameObject.Find("Hit"));
        Run("wait 1", "tap", "wait 1.5");
        Assert.Contains("RetryScore", Show());
        Assert.Equal(36, PlayerPrefs.GetInt("HIGHSCORE"));
    }

    [Fact]
    public void ABarHitPast30PointsBeginsTheBossRound()
    {
        ToWorld();
        Run("aim", "wait 0.8");
        PlayerController.points = 33;
        Transform player = GameObject.Find("Sphere").transform;
        // Waits until the player is within about 14 degrees of straight above its planet's centre.
        while ((player.position - player.parent.position).normalized.y < 0.97f)
            Run("wait 0.02");
        // The bar ends the leap; the air time running out afterwards must not toggle the boss off.
        Run("tap", "wait 2");
        Assert.True(player.GetComponent<PlayerController>().boss);
    }

    [Fact]
    public void BossRoundNeedsMoreThan30Points()
    {
        ToWorld();
        Run("aim", "wait 0.8");
        // 30 points end the run normally and 31 start the bonus round, so the boss needs more than
        // 30.
        PlayerController.points = 30;
        Miss();
        Run("wait 2");
        Assert.Contains("RetryScore", Show());
        Assert.Null(GameObject.Find("Bonus"));
        Run("press Restart", "wait 0.1", "aim", "wait 0.8");
        PlayerController.points = 31;
        Miss();
        Run("wait 2");
        Assert.NotNull(GameObject.Find("Bonus"));
        Assert.Null(GameObject.Find("RetryScore"));
        // On a score ending in 1 the boss comes beside the arena, 5 left and 5 up.
        Run("wait 2");
        Vector3 arena = GameObject.Find("lowpoly_earth (4)").transform.position;
        Vector3 boss = GameObject.Find("Boss").transform.position;
        Assert.Equal(arena.x - 5, boss.x, 1);
        Assert.Equal(arena.y + 5, boss.y, 1);
    }

    [Fact]
    public void PauseHoldsTheLeapUntilResume()
    {
        ToWorld();
        // A resume before time stops leaves it running.
        Run("press Pause", "press Resume", "wait 0.3");
        Assert.Equal(1f, Time.timeScale);
        // Once paused, time stops and a tap is held: the player stays on lowpoly_earth (3) and
        // Rate still works.
        Run("press Pause", "tap", "wait 0.3");
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("Resume: [button]", Show());
        Assert.Contains("player on lowpoly_earth (3)", Show());
        Assert.Contains("Open URL", Run("press Rate"));
        Run("press Resume", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        // After Resume the held leap is taken, and leaving for the menu from pause restores normal
        // time.
        Assert.Contains("player on nothing", Show());
        Run("press Pause", "press Menu", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("scene MainMenu", Show());
    }

    [Fact]
    public void AchievementsUnlockOncePastTheirScores()
    {
        ToWorld();
        // From 10 points a landing unlocks the Candy achievement only; at 71 the Astronaut and
        // Mars ones unlock within a second and Candy is not sent again.
        PlayerController.points = 10;
        string log = Run("aim", "wait 0.8");
        Assert.Contains("achievement ACHIEVEMENT_CANDY_ID unlocked", log);
        Assert.DoesNotContain("ASTRONAUT", log);
        PlayerController.points = 71;
        log = Run("wait 1");
        Assert.Contains("achievement ACHIEVEMENT_ASTRONAUT_ID unlocked", log);
        Assert.Contains("achievement ACHIEVEMENT_MARS_ID unlocked", log);
        Assert.DoesNotContain("CANDY", log);
    }

    [Fact]
    public void LandscapeHidesTheGameBehindAWarning()
    {
        ToWorld();
        // LandscapeLeft hides the screen and pause behind PortraitWarning, LandscapeRight shows
        // UpsideDownWarning instead, and Portrait brings the game back.
        Run("tilt LandscapeLeft");
        string screen = Show();
        Assert.Contains("PortraitWarning", screen);
        Assert.DoesNotContain("Screen", screen);
        Assert.DoesNotContain("Pause", screen);
        Run("tilt LandscapeRight");
        Assert.Contains("UpsideDownWarning", Show());
        Assert.DoesNotContain("PortraitWarning", Show());
        Run("tilt Portrait");
        screen = Show();
        Assert.Contains("Screen: [button]", screen);
        Assert.DoesNotContain("Warning", screen);
    }

    [Fact]
    public void SkinsSpawnPastTheirScoreOrByTheirKey()
    {
        PlayerPrefs.SetInt("HIGHSCORE", 20);
        ToWorld();
        // Ten seconds let planets spawn; at a high score of 20 they may wear Rock but not Mercury
        // or Venus, and at 21, with the Venus key set, both appear.
        Run("wait 10");
        string[] skins = Skins();
        Assert.Contains("Rock (Instance)", skins);
        Assert.DoesNotContain("Mercury (Instance)", skins);
        Assert.DoesNotContain("Venus (Instance)", skins);
        PlayerPrefs.SetInt("HIGHSCORE", 21);
        PlayerPrefs.SetInt("Venus (Instance)", 1);
        Run("wait 10");
        skins = Skins();
        Assert.Contains("Mercury (Instance)", skins);
        Assert.Contains("Venus (Instance)", skins);
    }

    /// <summary>
    /// Distinct material names worn by every object named Mercury(Clone).
    /// </summary>
    static string[] Skins() => Engine.Objects().Where(o => o.name == "Mercury(Clone)")
        .Select(o => o.GetComponent<MeshRenderer>().material.name).Distinct().ToArray();
}
