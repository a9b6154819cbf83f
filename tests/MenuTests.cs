using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void MainMenuShowsScoresAndOpensTheTutorialFirst()
    {
        Assert.Contains("Games service: score 0 posted to LEADERBOARD_ID", Run("wait 0.1"));
        Assert.Contains("HighScore: \"High Score 0\"", Show());
        Assert.Contains("Rapid: [button off]", Show());
        Run("press Play", "wait 3.1");
        Assert.Contains("scene Tutorial", Show());
    }
}
