using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void LogoSplashOpensTheMenu()
    {
        Game.Start("IxnoRaIntro");
        Game.Wait(7);
        Assert.Equal("IxnoRaIntro", Game.Scene);
        Game.Wait(1);
        Assert.Equal("Game_Over_Restart", Game.Scene);
        Assert.True(Game.Named("RestartPanel").activeSelf);
    }

    [Fact]
    public void TwoPlayerGameGoesThroughTheCountdownIntoTheMatch()
    {
        Game.Start("Game_Over_Restart");
        Game.G.MinTargetVal = 20;
        Game.G.MaxTargetVal = 30;
        Game.Click<RestartGame>(r => r.MultiPlayer());
        Game.Click<RestartGame>(r => r.pressGameMode(1));
        Game.Wait(0.05f);
        Assert.Equal("SplashScreenCountDown_part2", Game.Scene);
        Assert.False(Game.G.OnePlayerGame);
        Assert.InRange(Game.G.TargetScore, 20, 29);
        Assert.Equal(Game.G.TargetScore.ToString(), Game.Text("TargetScoreTextStartUp"));
        Assert.True(Game.Until(() => Game.Scene == "MainGame", 5));
        Game.Wait(0.1f);
        Assert.Equal(Game.G.TargetScore.ToString(), Game.Text("TargetScoreText"));
        Assert.Equal("1 : 59", Game.Text("TimedGameText"));
    }

    [Fact]
    public void KeysMoveAPlayerOneLaneAndFireTowardsTheOther()
    {
        Game.Start("MainGame");
        Game.G.BuildMode = "WEBGL";
        Game.Key(KeyCode.UpArrow);
        Assert.Equal(1, Game.Named("Player2").transform.position.y);
        Game.Key(KeyCode.Space);
        GameObject bullet = Game.Named("Bullet1(Clone)");
        float x = bullet.transform.position.x;
        Game.Wait(0.1f);
        Assert.True(bullet.transform.position.x > x);
        Assert.Equal(-1, bullet.transform.position.y);
    }
}
