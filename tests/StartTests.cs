/*
 * Checks two ways into play: the logo scene handing over to the menu on a timer, and a two-player
 * game passing through the countdown scene into the match with its target score carried along.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void LogoSplashOpensTheMenu()
    {
        Game.Start("IxnoRaIntro");
        // After 7 seconds the logo is still showing, and by 8 seconds the menu scene with its
        // restart panel is open.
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
        // Min 20 and max 30 are expected to give a target from 20 to 29, shown on both the
        // countdown screen and in the match.
        Game.G.MinTargetVal = 20;
        Game.G.MaxTargetVal = 30;
        Game.Click<RestartGame>(r => r.MultiPlayer());
        Game.Click<RestartGame>(r => r.pressGameMode(1));
        Game.Wait(0.05f);
        Assert.Equal("SplashScreenCountDown_part2", Game.Scene);
        Assert.False(Game.G.OnePlayerGame);
        Assert.InRange(Game.G.TargetScore, 20, 29);
        Assert.Equal(Game.G.TargetScore.ToString(), Game.Text("TargetScoreTextStartUp"));
        Assert.True(Game.Find<SplashPgAndroidWebgl>().Androidp1.activeSelf);
        Assert.True(Game.Until(() => Game.Scene == "MainGame", 5));
        Game.Wait(0.1f);
        Assert.Equal(Game.G.TargetScore.ToString(), Game.Text("TargetScoreText"));
        // The default 120 second timer shows 1 : 59 once the match has started.
        Assert.Equal("1 : 59", Game.Text("TimedGameText"));
    }
}
