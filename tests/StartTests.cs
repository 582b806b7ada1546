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
        Assert.NotNull(Game.Named("RestartPanel"));
    }
}
