using UnityEngine;

/// <summary>
/// Singleton holding the shared game state across scenes; other scripts reach it through instanace.
/// </summary>
public class Globals : MonoBehaviour {
    public static Globals instanace;
    public string upgradeAndroid = "http://www.upgrade-site.example/upgradeandroid.html";
    public string upgradeIOS = "http://www.upgrade-site.example/upgradeios.html";

    public bool isIOS = false;
    /// <summary>
    /// Compared as exact strings. In CheckScoreVsTarget, "WEBGL" selects the WebGL layout and any
    /// other value the Android one.
    /// </summary>
    public string BuildMode = "ANDROID";
    public bool LockedGame = true;

    public int WhichMenuPage = 1; // 0 game over final menu, 1 game over menu, 2 settings menu 1, 3 setting menu 2, 4 - setting menu 3
   
    public bool GameTransform = false;
    public bool GameTransformMix = false;
    public bool GameTransformOrig = false;
    public bool GameTransformMixOrig = false;
    /// <summary>
    /// The _tmp fields hold the settings that postTournamentReset copies back after a tournament
    /// game.
    /// </summary>
    public bool GameTransform_tmp = false;
    public bool GameTransformMix_tmp = false;

    //use tournament level if there is a reset
    public int TournamentLevel = 1;
    public int TournamentLevelMax = 1;
    public bool OnePlayerGame = false;
    public bool TournamentMode = false;
    public int TournamentRound = 0;
    public int TournamentRoundMax = 0;
    public int TournamentComplete = 0; /// used to print in program if the game is complete
    public bool TournamentCompleteMessage = false;



    public bool BlitzMode = false;
 
    public int AndroidTextSize = 30;

    // Intro
    public bool IntroPlaying = false;
    public int introMovesRight = 0;
    public int introFiredBullet = 0;
    public int introObjectHitCount = 0;

    public bool IntroShowMoveArrow = true;
    public bool IntroShowFireArrow = false;

    public int Player1Freeze = 0;
    public int Player2Freeze = 0;
    public float timeLeft1 = 10.0f;
    public float timeLeft2 = 10.0f;

    public int Player1Score = 0;
    public int Player2Score = 0;

    /// <summary>
    /// 0 while playing. CheckScoreVsTarget sets 1, 2 or 3 (3 is a draw) and reloads the menu once
    /// GameOverCounter exceeds 400.
    /// </summary>
    public int GameOver = 0;
    public int GameOverCounter = 0;

    public int MinTargetVal = 1;
    public int MaxTargetVal = 100;
    public int MinTargetVal_tmp = 1;
    public int MaxTargetVal_tmp = 100;


    public int LimitedBullets = 1;
    public int LimitedBullets_tmp = 1;
    public int Bullet1CountVal = 10;
    public int Bullet2CountVal = 10;
    public int Bullet1CountVal_tmp = 10;
    public int Bullet2CountVal_tmp = 10;

    public int Bullet1Count = 0;
    public int Bullet2Count = 0;
    /// <summary>
    /// Out-of-ammo results are ignored until this is 1.
    /// </summary>
    public int BulletCountDelayCheck = 0;

    // In Secs - set if game is on a timer for gameplay
    public int isTimedGame = 1;
    public int isTimedGame_tmp = 1;
    public float timedGameLeft = 120.0f;
    public float timedGameLeftVal = 120.0f;
    public float timedGameLeftTournament = 120.0f;
    public float timedGameLeft_tmp= 120.0f;
    public float timedGameLeftVal_tmp = 120; 
    /// <summary>
    /// Set to 1 after the 30-second bong so it plays only once.
    /// </summary>
    public int CountdownBong30Played = 0;

    //drop speed of numbers
    public float dropSpeedFast = 1;
    public float dropSpeedNormal = 1.5f;
    public float dropSpeedBlitz = 0.5f;
    public bool SpeedUpGameFromStart = false;
    public bool Last30SpeedUp = true;

    //Set update on helpers
    public int ResetCounterHit = 0;
    public int BulletPackHit = 0;
    public int BulletPackVal = 10;
    

    //Used to indicate player's bullet count
    public int Bullet1IconFlash = 0;
    public int Bullet2IconFlash = 0;
    public bool Bullet1IconFlashActive = true;
    public bool Bullet2IconFlashActive = true;
    public bool Bullet1CountPlayed = true;
    public bool Bullet2CountPlayed = true;

    //Used to keep track of player sessions.
    public int P1SessionScore = 0;
    public int P2SessionScore = 0;

    //Showing which numbers are active
    public bool[] NumbersInPlayArray = new bool[10];

    //Character Speed for next local game
    public float P1BulletSpeed = 39f;
    public float P2BulletSpeed = 39f;
    public float P1BulletSpeed_tmp = 39f;

    //Toggles for helpers
    public bool AmmoAppear = true;
    public bool ResetAppear = true;
    public bool ChgTargetAppear = true;
    public bool AmmoAppear_tmp = true;
    public bool ResetAppear_tmp = true;
    public bool ChgTargetAppear_tmp = true;
    public bool ChangeTargetHit = false;
    public bool StartPress = false;

    public bool IntroOnBoardNextString = false;
    public bool IntroOnBoardStringComplete = false;
    public bool IntroOnBoardStringComplete2 = false; // Used to stop 1 play string
    /// <summary>
    /// CheckScoreVsTarget copies this into its static TargetScore in its Start.
    /// </summary>
    public int TargetScore = -1;
    public float RandomNumWait = 2f;

    // Grid Values
    public int Grid1Val=1;
    public int Grid2Val=2;
    public int Grid3Val=3;
    public int Grid4Val=4;


    //For switching the numbers at different levels
    public bool SwitchActivated = false;
    public bool SwitchObjectSound = false;

    void Start () {

        // Survives scene loads. A later copy finds instanace already set and destroys itself, so
        // the first instance's values persist.
        DontDestroyOnLoad(gameObject);

        if (instanace == null)
            instanace = this;
        else if (instanace != this)
            Destroy(gameObject);

        // Initialize count of ammo
        Bullet1Count = Bullet1CountVal;
        Bullet2Count = Bullet2CountVal;
    }
}
