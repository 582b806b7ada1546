using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuAndTournamentPageOpenWithNoSaveFile()
    {
        Game.Start("Game_Over_Restart");
        Game.Wait(1);
        Assert.False(File.Exists(Application.persistentDataPath + "/MA_data.lvl"));
        Game.Click<RestartGame>(r => r.GotoTournamentPage());
        Game.Wait(0.5f);
        Assert.True(Game.Named("TournamentPanel").activeSelf);
        Assert.Equal(1, Game.G.TournamentLevel);
        Assert.False(Game.Exceptions, Game.Log.ToString());
    }

    [Fact]
    public void BlitzSliderShowsOnlyOnceTheTournamentIsComplete()
    {
        Game.Start("Game_Over_Restart");
        Game.Wait(0.5f);
        Assert.False(Game.Find<RestartOrMenu>().BlitzSlider.gameObject.activeSelf);
        Game.G.TournamentComplete = 1;
        Game.G.BlitzMode = true;
        Game.Wait(0.1f);
        Assert.True(Game.Named("BlitzModeSlider").activeSelf);
        Assert.Equal(1f, Game.Find<RestartOrMenu>().BlitzSlider.value);
        Assert.False(Game.Exceptions, Game.Log.ToString());
    }
}
