/*
 * Drives the menu scene through the Game test helper and checks both the panels shown and the
 * shared Globals object reached as Game.G. Most tests begin with Game.Start on Game_Over_Restart.
 * They trigger menu handlers through Game.Click, wait for time or for a scene change, and then
 * assert fields on Game.G or on components found in the scene. Tournament tests seed the save file
 * with SaveProgress before opening the tournament page so that the page reads that progress.
 * WinTournamentRound plays a whole game and ends back on the page. The save file on disk is state
 * shared between steps, written both by the helper and by the game itself.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Path the tests expect the game to use for tournament progress; later asserts read this same
    /// file back after a won round.
    /// </summary>
    static string SaveFile { get { return Application.persistentDataPath + "/MA_data.lvl"; } }

    static void SaveProgress(int level, int round, int levelMax, int roundMax)
    {
        // Builds the JSON by string concatenation and overwrites any existing file;
        // SaveProgress(3, 1, 3, 1), for example, writes TournamentLevel 3, TournamentRound 1 and
        // both maxima equal to those, with TournamentComplete always 0.
        File.WriteAllText(SaveFile, "{\"TournamentLevel\":" + level + ",\"TournamentRound\":" + round + ",\"TournamentLevelMax\":"
            + levelMax + ",\"TournamentRoundMax\":" + roundMax + ",\"TournamentComplete\":0}");
    }

    /// <summary>
    /// Reads a public field of the scene's RestartOrMenu by name through reflection; GetField
    /// returns null for a name that is not a public field, so a wrong name fails here with a null
    /// reference rather than with an assert.
    /// </summary>
    static GameObject Panel(string name) { return (GameObject)typeof(RestartOrMenu).GetField(name).GetValue(Game.Find<RestartOrMenu>()); }

    [Fact]
    public void MenuAndTournamentPageOpenWithNoSaveFile()
    {
        Game.Start("Game_Over_Restart");
        Game.Wait(1);
        // The rest of the test checks that the page still opens at level 1 without saved progress,
        // so this precondition needs the file to be absent when the test runs.
        Assert.False(File.Exists(SaveFile));
        Game.Click<RestartGame>(r => r.GotoTournamentPage());
        Game.Wait(0.5f);
        Assert.True(Panel("TournamentPanel").activeSelf);
        Assert.Equal(1, Game.G.TournamentLevel);
        // The collected log is passed as the failure message, so any exception raised during the
        // steps is reported with context.
        Assert.False(Game.Exceptions, Game.Log.ToString());
    }

    [Fact]
    public void BlitzSliderShowsOnceTheTournamentIsCompleteAndSetsBlitzMode()
    {
        Game.Start("Game_Over_Restart");
        Game.Wait(0.5f);
        Slider slider = Game.Find<RestartOrMenu>().BlitzSlider;
        Assert.False(slider.gameObject.activeSelf);
        // The slider starts hidden and is expected to appear only after TournamentComplete becomes
        // 1 and a short wait has passed.
        Game.G.TournamentComplete = 1;
        Game.Wait(0.1f);
        Assert.True(slider.gameObject.activeSelf);
        Assert.Equal(0f, slider.value);
        // The test expects a slider value of 1 followed by BlitzModeUpdate to turn blitz mode on.
        slider.value = 1;
        Game.Click<RestartGame>(r => r.BlitzModeUpdate());
        Assert.True(Game.G.BlitzMode);
        Assert.False(Game.Exceptions, Game.Log.ToString());
    }

    [Fact]
    public void OnePlayerLevelsStartAGameAtTheComputersSpeed()
    {
        Game.Start("Game_Over_Restart");
        RestartGame menu = Game.Find<RestartGame>();
        Game.Click<RestartGame>(r => r.SinglePlayer());
        Game.Click<RestartGame>(r => r.pressGameMode(1));
        // After choosing mode 1 in single player, level 2 is expected open and level 3 shown only
        // in its locked form.
        Assert.True(menu.ButtonL2.activeSelf);
        Assert.True(menu.ButtonL3_locked.activeSelf);
        Assert.False(menu.ButtonL3.activeSelf);
        Game.Click<RestartGame>(r => r.LoadLevel(1));
        Assert.Equal("SplashScreenCountDown_part2", Game.Scene);
        Assert.True(Game.G.OnePlayerGame);
        // A one-player level 1 game is expected to set player one's bullet speed to 10.
        Assert.Equal(10, Game.G.P1BulletSpeed);
    }

    [Fact]
    public void LockedGameModesChangeNothing()
    {
        Game.Start("Game_Over_Restart");
        Game.Click<RestartGame>(r => r.MultiPlayer());
        Assert.True(Game.Find<RestartGame>().ButtonSymbolStrike_locked.activeSelf);
        Game.Click<RestartGame>(r => r.pressGameMode(3));
        // Mode 3 is locked in multiplayer, so pressing it must leave both transform flags off.
        Assert.False(Game.G.GameTransform || Game.G.GameTransformMix);
        // Restarts the menu so the mode 2 check begins from a fresh scene rather than from what
        // the mode 3 press left.
        Game.Start("Game_Over_Restart");
        Game.Click<RestartGame>(r => r.MultiPlayer());
        Game.Click<RestartGame>(r => r.pressGameMode(2));
        Assert.False(Game.G.GameTransform);
    }

    [Fact]
    public void SettingsShowGlobalsAndSaveSettingsAppliesThemToTheNextGame()
    {
        Game.Start("Game_Over_Restart");
        Game.Click<RestartGame>(r => r.settings());
        Game.Wait(0.1f);
        SettingsMenu settings = Game.Find<SettingsMenu>();
        // Default settings show a max target of 100, a 120 second timer and limited bullets on.
        Assert.Equal("100", settings.maxTargetInput.text);
        Assert.Equal("120", settings.TimedGame.text);
        Assert.True(settings.LimitedBullets.isOn);
        Game.Click<SettingsMenu>(s => s.GamePlayButton());
        Assert.False(settings.minTargetInput.gameObject.activeSelf);
        Assert.True(settings.GamePlayOption1.gameObject.activeSelf);
        Assert.False(Game.Named("SymbolStrike") != null);

        // Sets each value through the same handlers the settings widgets call; SaveSettings then
        // has to carry them into Globals.
        settings.SetMinTarget("5");
        settings.SetMaxTarget("9");
        settings.SetBulletsOnOff(true);
        // A player one count of 0 is expected to be stored as 1, as the assert below shows.
        settings.setPlayer1BulletCount("0");
        settings.setPlayer2BulletCount("4");
        // Speed steps 5 and 2 are expected to become bullet speeds 39 and 26.
        settings.SetP1BulletSpeed(5);
        settings.SetP2BulletSpeed(2);
        settings.SetTimerOnOff(true);
        settings.setTimedGame("60");
        settings.SetSpeedUpOnOff(false);
        settings.SetAmmoOnOff(false);
        // Selecting buttons 3 and 7 is expected to leave index 2 of NumbersInPlayArray on and
        // index 6 off.
        settings.NumButtonSelect(3);
        settings.NumButtonSelect(7);
        settings.GamePlaySelect(2);
        Game.G.P1SessionScore = 2;
        // Turning the reset toggle on and then off must leave the session score of 2 untouched.
        settings.SetResetScore(true);
        settings.SetResetScore(false);
        Game.Click<SettingsMenu>(s => s.SaveSettings());

        Globals g = Game.G;
        Assert.Equal(1, g.WhichMenuPage);
        Assert.Equal(new[] { 5, 9, 1, 4 }, new[] { g.MinTargetVal, g.MaxTargetVal, g.Bullet1CountVal, g.Bullet2CountVal });
        Assert.Equal(new[] { 39f, 26f }, new[] { g.P1BulletSpeed, g.P2BulletSpeed });
        Assert.Equal(2, g.P1SessionScore);
        Assert.Equal(new[] { true, false, false, false }, new[] { g.NumbersInPlayArray[2], g.NumbersInPlayArray[6], g.Last30SpeedUp, g.AmmoAppear });
        Assert.False(g.GameTransform);
        Game.Click<RestartGame>(r => r.MultiPlayer());
        Game.Click<RestartGame>(r => r.pressGameMode(1));
        Assert.True(Game.Until(() => Game.Scene == "MainGame", 5));
        Game.Wait(0.1f);
        // Min 5 and max 9 give a target from 5 to 8, so the upper bound is treated as exclusive.
        Assert.InRange(g.TargetScore, 5, 8);
        // The 60 second timer shows 0 : 59 once the game has run briefly.
        Assert.Equal("0 : 59", Game.Text("TimedGameText"));
        // The count of 1 comes from the 0 entered for player one.
        Assert.Equal("1", Game.Text("Bullet1CountText"));
        Assert.Equal("3", Game.Text("ObjectsInPlayANDROID"));

        // Settings opened while a tournament game is left give the settings back.
        Game.Click<PauseScript>(p => p.LoadMenu());
        Game.Click<RestartGame>(r => r.StartTournament());
        Assert.True(Game.Until(() => Game.Scene == "MainGame", 5));
        // Leaving the tournament game for the settings page must restore the player's own
        // settings, so the same four values are checked again.
        Game.Click<LoadSplashScreen>(l => l.LoadSettingsPg());
        Game.Click<RestartGame>(r => r.settings());
        Assert.Equal(new[] { 5, 9, 1, 4 }, new[] { g.MinTargetVal, g.MaxTargetVal, g.Bullet1CountVal, g.Bullet2CountVal });
    }

    [Fact]
    public void UpgradePageShowsTheStoreAndOpensItsAddress()
    {
        Game.Start("Game_Over_Restart");
        Game.Click<RestartGame>(r => r.SinglePlayer());
        // Level 0 in single player is expected to stay on the menu scene and open the upgrade
        // panel instead of starting a game.
        Game.Click<RestartGame>(r => r.LoadLevel(0));
        Game.Wait(0.1f);
        Assert.Equal("Game_Over_Restart", Game.Scene);
        Assert.True(Panel("UpgradePanel").activeSelf);
        Assert.Equal("Download 'IxnoRaPlus' from Google Play", Game.Text("UpgradeButtonText1"));
        Game.Click<RestartGame>(r => r.upgradePage());
        // The test expects the log to contain an OpenURL entry for the address held in Globals.
        Assert.Contains("OpenURL " + Game.G.upgradeAndroid, Game.Log.ToString());
    }

    [Fact]
    public void HowToPlayPageAndBack()
    {
        Game.Start("Game_Over_Restart");
        Game.Click<RestartGame>(r => r.GamePlayDesc());
        Game.Wait(0.1f);
        Assert.True(Panel("GamePlayDescPanel").activeSelf);
        // Opening the how-to-play page hides the restart panel, and BackToMenu shows it again.
        Assert.False(Panel("RestartPanel").activeSelf);
        Game.Click<RestartGame>(r => r.BackToMenu());
        Assert.True(Panel("RestartPanel").activeSelf);
    }

    [Fact]
    public void TournamentPageReadsTheProgressAndOpensOnlyReachedLevels()
    {
        Game.Start("Game_Over_Restart");
        SaveProgress(3, 1, 3, 1);
        Game.Click<RestartGame>(r => r.GotoTournamentPage());
        Game.Wait(0.1f);
        TournamentIntro page = Game.Find<TournamentIntro>();
        Assert.Equal(new[] { 3, 1 }, new[] { Game.G.TournamentLevel, Game.G.TournamentRound });
        Assert.Equal("Timer = 120 secs\nGame Mode = Symbol Strike", page.TournamentText3.text);
        Assert.True(page.Round2ButtonCurrent.activeSelf);
        // Level colours encode progress: the current level 3 is red, the passed level 2 green and
        // the unreached level 4 black.
        Assert.Equal(Color.red, page.LevelButton3.colors.normalColor);
        Assert.Equal(Color.green, page.LevelButton2.colors.normalColor);
        Assert.Equal(Color.black, page.LevelButton4.colors.normalColor);
        // Selecting an unreached level leaves the current level at 3, while selecting a passed
        // level moves to it with its round reset to 0.
        Game.Click<TournamentIntro>(t => t.LevelButtonSelect(4));
        Assert.Equal(3, Game.G.TournamentLevel);
        Game.Click<TournamentIntro>(t => t.LevelButtonSelect(2));
        Assert.Equal(new[] { 2, 0 }, new[] { Game.G.TournamentLevel, Game.G.TournamentRound });
        Assert.True(page.StartButton.activeSelf);

        Game.Start("Game_Over_Restart");
        // At level 5 round 0 the start button is expected hidden and the upgrade button shown in
        // its place.
        SaveProgress(5, 0, 5, 0);
        Game.Click<RestartGame>(r => r.GotoTournamentPage());
        Game.Wait(0.1f);
        page = Game.Find<TournamentIntro>();
        Assert.False(page.StartButton.activeSelf);
        Assert.True(page.UpgradeAndroidButton.activeSelf);
    }

    // Plays a tournament game from the page and wins it, back to the page.
    static void WinTournamentRound()
    {
        Game.Click<RestartGame>(r => r.StartTournament());
        Assert.True(Game.Until(() => Game.Scene == "MainGame", 5));
        Game.Wait(0.1f);
        // A tournament game is one player with limited bullets and a 120 second timer that has
        // already begun counting down.
        Assert.True(Game.G.OnePlayerGame && Game.G.LimitedBullets == 1 && Game.G.timedGameLeft < 120);
        // Setting player two's score to the target is how the test ends the game; the callers'
        // asserts show that this counts as a won round.
        Game.G.Player2Score = CheckScoreVsTarget.TargetScore;
        // Allows up to 10 seconds for the game to finish and return to the menu scene.
        Assert.True(Game.Until(() => Game.Scene == "Game_Over_Restart", 10));
        Game.Wait(0.1f);
    }

    [Fact]
    public void AWonRoundAdvancesTheRoundAndAThirdTheLevelAndBothAreSaved()
    {
        Game.Start("Game_Over_Restart");
        Game.Click<RestartGame>(r => r.GotoTournamentPage());
        Game.Wait(0.1f);
        WinTournamentRound();
        Assert.True(Game.Find<TournamentIntro>() != null);
        // From a fresh start, one win moves round 0 to 1 and raises both maxima to level 1, round
        // 1.
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Game.G.TournamentLevel, Game.G.TournamentRound, Game.G.TournamentLevelMax, Game.G.TournamentRoundMax });
        Assert.Contains("\"TournamentRound\":1", File.ReadAllText(SaveFile));

        // Seeds round 2 and saves it, so the next win is the third of the level: level 1 round 2
        // plus a win gives level 2 round 0.
        Game.G.TournamentRound = Game.G.TournamentRoundMax = 2;
        TournamentLevelReader.SaveTournamentLevel();
        WinTournamentRound();
        Assert.Equal(new[] { 2, 0, 2, 0 }, new[] { Game.G.TournamentLevel, Game.G.TournamentRound, Game.G.TournamentLevelMax, Game.G.TournamentRoundMax });
        // The file is checked as well as Globals to show that the advance was saved.
        Assert.Contains("\"TournamentLevel\":2,\"TournamentRound\":0", File.ReadAllText(SaveFile));
    }
}
