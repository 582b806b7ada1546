using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MatchTests
{
    // A two-player game started from the menu, with the target fixed.
    static void TwoPlayerMatch(int target, Action<Globals> settings = null)
    {
        Game.Start("Game_Over_Restart");
        Game.G.MinTargetVal = Game.G.MaxTargetVal = target;
        settings?.Invoke(Game.G);
        Game.Click<RestartGame>(r => r.MultiPlayer());
        Game.Click<RestartGame>(r => r.pressGameMode(1));
        Assert.True(Game.Until(() => Game.Scene == "MainGame", 5));
        Game.Wait(0.05f);
    }

    static float Lane(int lane) { return -1 + 2 * lane; }

    // The player touches its lane's button and fires, and a falling object is put in the bullet's way.
    static void Shoot(int player, int lane, Func<RandomNumber, GameObject> falling)
    {
        float side = player == 1 ? -1 : 1;
        Game.Touch(13 * side, Lane(lane), TouchPhase.Began);
        Game.Key(player == 1 ? KeyCode.Space : KeyCode.RightArrow);
        Transform bullet = Game.Named("Bullet" + player + "(Clone)").transform;
        Object.Instantiate(falling(Game.Find<RandomNumber>()), bullet.position + new Vector3(-1.5f * side, 0, 0), bullet.rotation);
        Game.Wait(0.6f);
    }

    [Fact]
    public void ComputerPlaysPlayer1InAOnePlayerGame()
    {
        Game.Start("Game_Over_Restart");
        Game.G.AmmoAppear = false;
        Game.Click<RestartGame>(r => r.SinglePlayer());
        Game.Click<RestartGame>(r => r.pressGameMode(1));
        Game.Click<RestartGame>(r => r.LoadLevel(2));
        Assert.True(Game.Until(() => Game.Scene == "MainGame", 5));
        Assert.Equal(20, Game.G.P1BulletSpeed);
        Assert.True(Game.Until(() => Game.Named("Bullet1(Clone)") != null, 5));
        Assert.True(Game.Until(() => Game.Named("Player1").transform.position.y != -1, 20));
        Assert.Equal("", Game.Text("Player1Score"));
        Assert.Equal("", Game.Text("Bullet1CountText"));
        Assert.Equal(10, Game.G.Bullet1Count);
    }

    [Fact]
    public void KeysKeepToTheLanesAndOneBulletFliesAtATime()
    {
        TwoPlayerMatch(500);
        Game.G.BuildMode = "WEBGL";
        Transform player1 = Game.Named("Player1").transform;
        Game.Key(KeyCode.Z);
        Assert.Equal(-1, player1.position.y);
        for (int press = 0; press < 5; press++)
            Game.Key(KeyCode.A);
        Assert.Equal(5, player1.position.y);
        Game.Key(KeyCode.Z);
        Assert.Equal(3, player1.position.y);
        Game.Key(KeyCode.Space);
        Transform bullet = Game.Named("Bullet1(Clone)").transform;
        Game.Key(KeyCode.Space);
        Assert.Single(GameObject.FindGameObjectsWithTag("Bullet1Tag"));
        Assert.True(bullet.position.x > player1.position.x);
        Assert.Equal(3, bullet.position.y);
        Assert.Equal("9", Game.Text("Bullet1CountText"));
        Game.Key(KeyCode.DownArrow);
        Assert.Equal(-1, Game.Named("Player2").transform.position.y);
    }

    [Fact]
    public void Player1MovementNewMovesOneLaneAKeyAndTheLanesADragAsks()
    {
        TwoPlayerMatch(500);
        GameObject player = new GameObject("Player1New");
        player.AddComponent<SpriteRenderer>();
        player.transform.position = new Vector3(-10, -1, 0);
        Player1MovementNew movement = player.AddComponent<Player1MovementNew>();
        movement.material = new[] { new Material(), new Material() };
        movement.Bullet1CountText = Game.Named("Bullet1CountText").GetComponent<Text>();
        movement.Player1Score = Game.Named("Player1Score").GetComponent<Text>();
        movement.MoveSound = player.AddComponent<AudioSource>();
        Game.Key(KeyCode.A);
        Assert.Equal(1, player.transform.position.y);
        Game.Key(KeyCode.A);
        Game.Key(KeyCode.Z);
        Assert.Equal(1, player.transform.position.y);
        Game.Key(KeyCode.A);
        Game.Key(KeyCode.A);
        Game.Touch(-13, -1, TouchPhase.Moved);
        Assert.Equal(-1, player.transform.position.y);
    }

    [Fact]
    public void TouchingALaneButtonMovesThereAndTheFireButtonFires()
    {
        TwoPlayerMatch(500);
        Game.Touch(-13, 5, TouchPhase.Began);
        Assert.Equal(5, Game.Named("Player1").transform.position.y);
        Game.Touch(13, 3, TouchPhase.Stationary);
        Assert.Equal(3, Game.Named("Player2").transform.position.y);
        Game.Touch(13, -3, TouchPhase.Began);
        Assert.Equal(3, Game.Named("Bullet2(Clone)").transform.position.y);
        Assert.Equal(9, Game.G.Bullet2Count);
    }

    [Fact]
    public void ObjectsInPlayDropAndVanishInThePond()
    {
        TwoPlayerMatch(500);
        Assert.Equal(Game.G.dropSpeedNormal, Game.G.RandomNumWait);
        string[] allowed = { "Num1(Clone)", "Num2(Clone)", "Amo(Clone)", "Reset(Clone)", "ChgTarget(Clone)" };
        Assert.True(Game.Until(() => Game.Find<numberDestroy>() != null, 5));
        numberDestroy falling = Game.Find<numberDestroy>();
        Assert.Contains(falling.name, allowed);
        float lowest = 99;
        Game.Until(() => { lowest = Math.Min(lowest, falling.transform.position.y); return falling == null; }, 3);
        Assert.True(falling == null);
        Assert.InRange(lowest, -2.5f, -1.9f);
        Game.G.GameTransform = true;
        Assert.True(Game.Until(() => Game.Named("AddSymbol(Clone)") != null || Game.Named("MinusSymbol(Clone)") != null, 20));
    }

    [Fact]
    public void DropSpeedFollowsTheSettings()
    {
        TwoPlayerMatch(500, g => g.SpeedUpGameFromStart = true);
        Assert.Equal(Game.G.dropSpeedFast, Game.G.RandomNumWait);
        TwoPlayerMatch(500, g => g.BlitzMode = true);
        Assert.Equal(Game.G.dropSpeedBlitz, Game.G.RandomNumWait);
        TwoPlayerMatch(500);
        Game.G.timedGameLeft = 30.5f;
        Game.Wait(0.1f);
        Assert.Equal(Game.G.dropSpeedFast, Game.G.RandomNumWait);
        Assert.True(Game.Named("CountdownSmoke").activeSelf);
    }

    [Fact]
    public void AHitChangesTheShootersScoreByTheLaneOfTheShot()
    {
        TwoPlayerMatch(500);
        Game.G.Player1Score = 12;
        Shoot(1, 0, s => s.RandomNum3);
        Assert.Equal(4, Game.G.Player1Score);
        Shoot(1, 0, s => s.RandomNum3);
        Assert.Equal(4, Game.G.Player1Score);
        Shoot(1, 1, s => s.RandomNum3);
        Assert.Equal(12, Game.G.Player1Score);
        Shoot(1, 2, s => s.RandomNum2);
        Assert.Equal(14, Game.G.Player1Score);
        Shoot(1, 3, s => s.RandomNum4);
        Assert.Equal(10, Game.G.Player1Score);
        Assert.Equal("10", Game.Text("Player1Score"));
        Shoot(2, 2, s => s.RandomNum5);
        Assert.Equal(5, Game.G.Player2Score);
        Assert.Equal("5", Game.Text("Player2Score"));
    }

    [Fact]
    public void SymbolStrikeAppliesTheSymbolWithTheLanesGridNumber()
    {
        TwoPlayerMatch(500);
        Globals g = Game.G;
        Assert.Equal(new[] { 1, 2 }, new[] { g.Grid1Val, g.Grid2Val });
        Assert.Equal(4, new[] { g.Grid1Val, g.Grid2Val, g.Grid3Val, g.Grid4Val }.Distinct().Count());
        Assert.Equal("x", Game.Text("LeftGrid2"));
        g.GameTransform = true;
        g.Player2Score = 6;
        Shoot(2, 1, s => s.RandomMultiply);
        Assert.Equal(12, g.Player2Score);
        Assert.Equal("2", Game.Text("RightGrid2"));
        Shoot(2, 2, s => s.RandomAdd);
        Assert.Equal(12 + g.Grid3Val, g.Player2Score);
    }

    [Fact]
    public void PowerUpsGiveAmmoResetTheOpponentChangeTheTargetAndSwitchTheMode()
    {
        TwoPlayerMatch(500);
        Game.G.Player2Score = 7;
        Shoot(1, 0, s => s.ResetOppScoreObject);
        Assert.Equal(0, Game.G.Player2Score);
        Shoot(1, 0, s => s.Amo);
        Assert.Equal(10 - 2 + 10, Game.G.Bullet1Count);
        Game.G.MinTargetVal = 1;
        Game.G.MaxTargetVal = 100;
        Shoot(2, 0, s => s.ChangeTarget);
        Assert.NotEqual("500", Game.Text("TargetScoreText"));
        Assert.True(Game.Named("ChangeTargetSmoke").activeSelf);
        Shoot(2, 0, s => s.SwitchObject);
        Assert.True(Game.G.GameTransform);
        Assert.Equal(Game.G.Grid1Val.ToString(), Game.Text("LeftGrid1"));
    }

    [Fact]
    public void ABulletReachingThePlayerFreezesItForTenSeconds()
    {
        TwoPlayerMatch(500);
        Game.G.P2BulletSpeed = 10;
        Game.Touch(13, 1, TouchPhase.Began);
        Game.Key(KeyCode.RightArrow);
        Game.Touch(13, -1, TouchPhase.Began);
        GameObject inFlight = Game.Named("Bullet2(Clone)");
        Game.Key(KeyCode.Space);
        Assert.True(Game.Until(() => Game.G.Player2Freeze == 1, 1));
        Game.Wait(0.05f);
        Assert.True(inFlight == null);
        Game.Wait(0.5f);
        Assert.Equal(Game.Find<Player2Sprite>().BlueCircle, Game.Named("Player2").GetComponent<SpriteRenderer>().sprite);
        Assert.True(Game.Named("FreezeClamp2").activeSelf);
        Assert.StartsWith("9.", Game.Text("Freeze2Timer"));
        Game.Key(KeyCode.RightArrow);
        Assert.NotNull(Game.Named("SmokePuff(Clone)"));
        Assert.Null(Game.Named("Bullet2(Clone)"));
        Game.Wait(9.5f);
        Assert.Equal(0, Game.G.Player2Freeze);
        Assert.Equal("10.0", Game.Text("Freeze2Timer"));
        Assert.False(Game.Find<FreezeClamp2>().FreezeClamp.activeSelf);
    }

    [Fact]
    public void ReachingTheTargetWinsAndTheMenuCountsTheSession()
    {
        TwoPlayerMatch(20);
        Game.G.Player2Score = 17;
        Shoot(2, 2, s => s.RandomNum3);
        Assert.Equal(2, Game.G.GameOver);
        Assert.Equal("Winner Player 1", Game.Text("WinnerMsg1"));
        Assert.Equal("Player 1 score = target", Game.Text("WinnerMsg2"));
        Assert.True(Game.Until(() => Game.Scene == "Game_Over_Restart", 10));
        Assert.Equal(new[] { 0, 1 }, new[] { Game.G.P1SessionScore, Game.G.P2SessionScore });
    }

    // The timer runs out on these scores, with the target 15.
    static void TimeRunsOut(int player1Score, int player2Score)
    {
        TwoPlayerMatch(15);
        Game.G.Player1Score = player1Score;
        Game.G.Player2Score = player2Score;
        Game.G.timedGameLeft = 0.01f;
        Game.Wait(0.1f);
    }

    [Fact]
    public void WhenTimeRunsOutTheCloserScoreWinsOrItIsADraw()
    {
        TimeRunsOut(14, 20);
        Assert.Equal(1, Game.G.GameOver);
        Assert.Equal("Winner Player 2", Game.Text("WinnerMsg1"));
        TimeRunsOut(10, 20);
        Assert.Equal(3, Game.G.GameOver);
        Assert.Equal("Draw", Game.Text("WinnerMsg1"));
        Assert.True(Game.Until(() => Game.Scene == "Game_Over_Restart", 10));
        Assert.Equal(new[] { 1, 1 }, new[] { Game.G.P1SessionScore, Game.G.P2SessionScore });
    }

    [Fact]
    public void APlayerOutOfBulletsLosesOnceTheLastBulletIsGone()
    {
        TwoPlayerMatch(500);
        Game.G.Bullet1Count = 1;
        Game.Key(KeyCode.Space);
        Assert.Equal(0, Game.G.GameOver);
        Game.Wait(0.7f);
        Assert.Equal(2, Game.G.GameOver);
        Assert.Equal("Player 2 has run out of bullets", Game.Text("WinnerMsg2"));
    }

    [Fact]
    public void PauseStopsTheGameAndItsButtonsLeaveIt()
    {
        TwoPlayerMatch(500);
        Game.Click<PauseScript>(p => p.Puase());
        string timer = Game.Text("TimedGameText");
        Game.Wait(2);
        Assert.Equal(timer, Game.Text("TimedGameText"));
        Game.Click<PauseScript>(p => p.Resume());
        Game.Wait(2);
        Assert.NotEqual(timer, Game.Text("TimedGameText"));

        Game.Click<PauseScript>(p => p.Puase());
        Game.Click<LoadSplashScreen>(l => l.LoadSplashScreenPg());
        Assert.True(Game.Until(() => Game.Scene == "MainGame", 5));
        Game.Click<LoadSplashScreen>(l => l.LoadSettingsPg());
        Game.Wait(0.1f);
        Assert.True(Game.Named("SettingsPanel").activeSelf);

        Game.G.TournamentMode = true;
        Game.G.TournamentLevel = Game.G.TournamentLevelMax = 3;
        Game.G.TournamentRound = 2;
        Game.Click<RestartGame>(r => r.StartTournament());
        Assert.True(Game.Until(() => Game.Scene == "MainGame", 5));
        Game.Click<PauseScript>(p => p.QuitGame());
        Assert.True(Engine.QuitRequested);
        Game.Click<PauseScript>(p => p.Puase());
        Game.Click<PauseScript>(p => p.LoadMenu());
        Assert.Equal("Game_Over_Restart", Game.Scene);
        string saved = File.ReadAllText(Application.persistentDataPath + "/MA_data.lvl");
        Assert.Contains("\"TournamentLevel\":3,\"TournamentRound\":0", saved);
    }

    [Fact]
    public void BulletIconsShowTheBulletsLeftAndWarnAtThree()
    {
        TwoPlayerMatch(500);
        BulletIconsP1 icons = Game.Find<BulletIconsP1>();
        Assert.All(icons.bulletCountIcons, icon => Assert.True(icon.activeSelf));
        Game.G.Bullet1Count = 3;
        Game.Wait(0.1f);
        Assert.Equal(3, icons.bulletCountIcons.Count(icon => icon.activeSelf));
        Assert.True(icons.ThreeBulletsRemaining.isPlaying);
        Assert.True(icons.GreenSmoke.activeSelf);
        Material first = icons.rend1.sharedMaterial;
        Assert.True(Game.Until(() => icons.rend1.sharedMaterial != first, 5));
    }

    [Fact]
    public void AdBannerIsBlankAndItsLinkOpensTheSite()
    {
        Game.Start("Game_Over_Restart");
        Game.Click<RestartGame>(r => r.multiplayerStart());
        Game.Wait(0.1f);
        AdvImage1 banner = Game.Find<SplashPgAndroidWebgl>().Adv1.GetComponent<AdvImage1>();
        Assert.Same(banner.GetComponent<RawImage>(), banner.img);
        banner.OpenURLImage1();
        Assert.Contains("OpenURL http://www.numbergame.example", Game.Log.ToString());
    }
}
