/*
 * Checks the main, planet and level menus: what they read from PlayerPrefs, the scenes their
 * buttons open, the calls they log for leaderboard, share, rate and ads, and which locks and level
 * buttons open. Tests set PlayerPrefs before a relaunch or a short wait, since the menus read them
 * as they come up, and each Run returns only what was printed during that call.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void MainMenuShowsScoresAndPlaysIntoTheTutorialTheFirstTime()
    {
        PlayerPrefs.SetInt("HIGHSCORE", 12);
        PlayerPrefs.SetInt("RAPIDHIGH", 4);
        // Relaunching posts the stored high score to the leaderboard; with no TIME key set, ten
        // charges are shown.
        Assert.Contains("Games service: score 12 posted to LEADERBOARD_ID", Relaunch());
        Run("wait 1");
        string menu = Show();
        Assert.Contains("HighScore: \"High Score 12\"", menu);
        Assert.Contains("RapidScore: \"Rapid Death High Score: 4\"", menu);
        Assert.Contains("Rapid: [button off]", menu);
        Assert.Contains("TimeCount: \"10\"", menu);
        Assert.Contains("Music: volume 0.9", menu);
        Run("press Settings", "wait 0.6");
        // Settings pans the camera down to y -12.7 and Return brings it back to 0.9.
        Assert.Contains("camera 0.0, -12.7", Show());
        Run("press Return", "wait 0.6");
        Assert.Contains("camera 0.0, 0.9", Show());
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer", Run("press More"));
        // Without FIRST TIME set, Play starts its animations and fades the music to 0, then about
        // 2 s later opens the Tutorial and stores FIRST TIME as 1.
        Run("press Play", "wait 1.1");
        menu = Show();
        Assert.Contains("Earth: {EarthPlay}", menu);
        Assert.Contains("PlayText: {SizeIncrease}", menu);
        Assert.Contains("Image: {Reverse}", menu);
        Assert.Contains("Music: volume 0.0", menu);
        Run("wait 2");
        Assert.Contains("scene Tutorial", Show());
        Assert.Equal(1, PlayerPrefs.GetInt("FIRST TIME"));
    }

    [Fact]
    public void MenuButtonsOpenTheirScenesAndQuitEnds()
    {
        Run("wait 0.1", "press Planets", "wait 0.1");
        Assert.Contains("scene Planets", Show());
        // Levels takes between 0.4 s and 0.6 s to switch scene.
        Run("press Back", "wait 0.1", "press Levels", "wait 0.4");
        Assert.Contains("scene MainMenu", Show());
        Run("wait 0.2");
        Assert.Contains("scene Levels", Show());
        Run("press Menu", "wait 0.1", "press Tutorial", "wait 0.1");
        Assert.Contains("scene Tutorial", Show());
        // Reaching the Tutorial through the level menu leaves FIRST TIME unset.
        Assert.Equal(0, PlayerPrefs.GetInt("FIRST TIME"));
        // A second Start returns to the main menu, where Quit can be pressed.
        Host.Start();
        Run("wait 0.1", "press Quit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void ShareSendsTheHighScoreThroughAnAndroidChooserAndRateOpensTheStore()
    {
        PlayerPrefs.SetInt("HIGHSCORE", 42);
        Relaunch();
        // Share builds an Android send intent whose subject carries the high score, 42 here, and
        // whose text is the store link, and starts it through a chooser; Rate opens the same link.
        string log = Run("press Share");
        Assert.Contains("Android: new android.content.Intent()", log);
        Assert.Contains("setAction(\"android.content.Intent.ACTION_SEND\")", log);
        Assert.Contains("setType(\"text/plain\")", log);
        Assert.Contains("putExtra(\"android.content.Intent.EXTRA_SUBJECT\", \"Voyager. My high score is 42\")", log);
        Assert.Contains("putExtra(\"android.content.Intent.EXTRA_TEXT\", \"https://play.google.com/store/apps/details?id=com.example.game\")", log);
        Assert.Contains("createChooser(android.content.Intent, \"Share Via\")", log);
        Assert.Contains("currentActivity.startActivity(android.content.Intent)", log);
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.game", Run("press Rate"));
    }

    [Fact]
    public void PlanetsMenuScrollsTogglesAsteroidsAndHidesUnlockedLocks()
    {
        PlayerPrefs.SetInt("HIGHSCORE", 21);
        Run("wait 0.1", "press Planets", "wait 0.1");
        string screen = Show();
        // At a high score of 21 the Mercury, Candy and Rock locks are gone while Helling's stays.
        Assert.DoesNotContain("Mercury Lock", screen);
        Assert.DoesNotContain("Candy Lock", screen);
        Assert.DoesNotContain("Rock Lock", screen);
        Assert.Contains("Helling Lock", screen);
        Assert.Contains("Asteroids: \"Asteroids\" [button]", screen);
        // A drag of -100 moves the camera to x 5; a far larger drag stops at x 120.
        Run("drag -100");
        Assert.Contains("camera 5.0, 1.0", Show());
        Run("drag -10000");
        Assert.Contains("camera 120.0, 1.0", Show());
        // Asteroids drops the camera to y -8.4 at the same x and relabels itself Back.
        Run("press Asteroids", "wait 1");
        screen = Show();
        Assert.Contains("Asteroids: \"Back\" [button]", screen);
        Assert.Contains("camera 120.0, -8.4", screen);
        Run("drag 10");
        Assert.Contains("camera 20.0, -8.4", Show());
        Run("press Back", "wait 0.1");
        Assert.Contains("scene MainMenu", Show());
    }

    [Fact]
    public void LockLabelsHideOnlyPastTheirThresholdOrByTheirKey()
    {
        // At 50 the Venus and Gold locks stay and at 51 they go, so the scores must be passed, not
        // met; the 0.1 s wait lets the menu read the new values.
        PlayerPrefs.SetInt("HIGHSCORE", 50);
        PlayerPrefs.SetInt("RAPIDHIGH", 50);
        PlayerPrefs.SetInt("Mars (Instance)", 1);
        Run("wait 0.1", "press Planets", "wait 0.1");
        string screen = Show();
        Assert.Contains("Venus Lock", screen);
        Assert.Contains("Gold Lock", screen);
        Assert.DoesNotContain("Mars Lock", screen);
        PlayerPrefs.SetInt("HIGHSCORE", 51);
        PlayerPrefs.SetInt("RAPIDHIGH", 51);
        screen = Run("wait 0.1", "show");
        Assert.DoesNotContain("Venus Lock", screen);
        Assert.DoesNotContain("Gold Lock", screen);
        Assert.Contains("Ice Lock", screen);
    }

    [Fact]
    public void LevelMenuOpensEarthAndGrantsChargesForAnAd()
    {
        Run("wait 0.1", "press Levels", "wait 0.6");
        string screen = Show();
        Assert.Contains("Earth: [button]", screen);
        Assert.Contains("Earth (Instance): [button off]", screen);
        Assert.Contains("TimeCount: \"10\"", screen);
        // Watching the ad adds five charges, 10 to 15, while the unfinished Earth (Instance)
        // button refuses the press.
        Assert.Contains("Ad shown: rewardedVideo", Run("press Ad"));
        Assert.Contains("TimeCount: \"15\"", Show());
        Assert.Contains("Earth (Instance) is not interactable", Run("press Earth (Instance)"));
        Run("press Earth", "wait 0.1");
        Assert.Contains("scene Level", Show());
        Assert.Equal(0, PlayerPrefs.GetInt("M"));
    }

    [Fact]
    public void AFinishedLevelsKeyOpensTheNextLevelsButton()
    {
        // With this key at 1, the Mercury (Instance) button is interactable and full red on its
        // third child's image while Candy stays locked; pressing it sets up the Candy planets and
        // Obstacles_C.
        PlayerPrefs.SetInt("Mercury (Instance)", 1);
        Run("wait 0.1", "press Levels", "wait 0.6");
        Button candy = GameObject.Find("Mercury (Instance)").GetComponent<Button>();
        Assert.True(candy.interactable);
        Assert.True(candy.transform.GetChild(2).GetComponent<Image>().color.r >= 1);
        Assert.False(GameObject.Find("Candy (Instance)").GetComponent<Button>().interactable);
        Run("press Mercury (Instance)", "wait 0.1");
        Assert.Equal("Candy", PlayerPrefs.GetString("PLANET_NAME"));
        Assert.Equal("Obstacles_C", PlayerPrefs.GetString("OBSTACLE_NAME"));
    }
}
