/*
 * Acts as the per-frame referee of a match, reading and writing the shared Globals instance on
 * every frame. Start copies the target into the static TargetScore. Update then mirrors state into
 * the UI (winner texts, session scores, numbers in play, timer) and turns one-shot flags into
 * sounds, clearing each flag. It also decides the result by writing a GameOver code of 1, 2 or 3.
 * Once GameOver is set and GameOverCounter passes 400, it banks session points, saves tournament
 * progress, calls postTournamentReset and loads the restart scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CheckScoreVsTarget : MonoBehaviour {

    public bool TargetScoreSetBool = false;
    public GameObject GenNumBlocker;
    public AudioSource WinnerSound;
    /// <summary>
    /// Static, so every instance shares one value. Start seeds it, a change-target hit rerolls it,
    /// and all win checks below compare against it rather than Globals.TargetScore.
    /// </summary>
    public static int TargetScore = 0; 
	public Text TargetScoreText;
    public AudioSource AmmoImpactSound;
    public AudioSource ResetImpactSound;
    public AudioSource CountdownBong30;
    public AudioSource ChangeTargetAudio;
    public Text P1SessionScoreText;
    public Text P2SessionScoreText;
    public GameObject ChangeTargetSmoke;
    public GameObject CountdownSmoke;
    public GameObject GameOverIxnoRaLogo;
    public Text TimedGameText;
    public Text WinnerMsg1;
    public Text WinnerMsg2;
    public Text ObjectsInPlayWEBGL;
    public Text ObjectsInPlayANDROID; 
    public Text ObjectsInPlayHeaderWEBGL;
    public Text ObjectsInPlayHeaderANDROID; 
    public GameObject P1MovesANDROID;
    public GameObject P2MovesANDROID;
    public GameObject P1MovesWEBGL;
    public GameObject P2MovesWEBGL;    
    public Text TargetScoreTextStartUp;
    public GameObject WinnerMsg1GameObject;
    public GameObject WinnerMsg2GameObject;
    public AudioSource SwitchSound;
    

    /// <summary>
    /// Runs once. Besides this method, only a change-target hit rewrites the target label.
    /// </summary>
    void Start()
    {
        TargetScore = Globals.instanace.TargetScore;
        TargetScoreText.text = TargetScore.ToString();
    }

    void Update()
    {

        // Any non-zero GameOver code shows both winner texts; 0 means the match is still running.
        if (Globals.instanace.GameOver == 0)
        {
            WinnerMsg1GameObject.SetActive(false);
            WinnerMsg2GameObject.SetActive(false);
        }
        else
        {
            WinnerMsg1GameObject.SetActive(true);
            WinnerMsg2GameObject.SetActive(true);
        }



        // While the intro plays, the target is overwritten with a fixed value on every frame. The
        // label is not refreshed here, so the shown target can differ from the one the checks use.
        if (Globals.instanace.IntroPlaying)
            TargetScore = 25012;

        if (Globals.instanace.GameOver != 0)
            GameOverIxnoRaLogo.SetActive(true);
        else
        GameOverIxnoRaLogo.SetActive(false);

        // For text in 2 nd window (scores)
        P1SessionScoreText.text = Globals.instanace.P1SessionScore.ToString();
        P2SessionScoreText.text = Globals.instanace.P2SessionScore.ToString();



        // Builds a list of the 1-based positions of true entries in NumbersInPlayArray.
        // objectsInPlayCount only marks that the first entry is written, so later entries get a
        // separator. Example: indexes 1, 3 and 4 true give "2,  4,  5".
        string outputList = string.Empty;
        int objectsInPlayCount = 0;
        for (int i = 0; i < Globals.instanace.NumbersInPlayArray.Length; i++)
        {
            int idx = i + 1;
            if (Globals.instanace.NumbersInPlayArray[i])
            {
                if (objectsInPlayCount == 0)
                {
                outputList +=  idx;
                    objectsInPlayCount++;
                } else
                {
                   outputList += ",  " + idx;
                }

            }
        }


        


        // "WEBGL" selects the WebGL widgets. Any other BuildMode, including the default "ANDROID",
        // selects the Android ones, and the other set is hidden and blanked.
        if (Globals.instanace.BuildMode == "WEBGL")
        {
        P1MovesWEBGL.SetActive(true);
        P2MovesWEBGL.SetActive(true);
        P1MovesANDROID.SetActive(false);
        P2MovesANDROID.SetActive(false);

        // The numbers list is hidden only when GameTransform is on and GameTransformMix is off.
        if (Globals.instanace.GameTransform && !Globals.instanace.GameTransformMix)
        {
           
                ObjectsInPlayHeaderWEBGL.text = string.Empty;
                ObjectsInPlayWEBGL.text = string.Empty;
            
        }
        else
        {
          ObjectsInPlayHeaderWEBGL.text = "Numbers in Play:";
          ObjectsInPlayWEBGL.text = outputList;
        }
        ObjectsInPlayHeaderANDROID.text = string.Empty;
        ObjectsInPlayANDROID.text = string.Empty;

        }
        else
        {
            P1MovesWEBGL.SetActive(false);
            P2MovesWEBGL.SetActive(false);
            P1MovesANDROID.SetActive(true);
            P2MovesANDROID.SetActive(true);

            // Same rule as the WebGL branch.
            if (Globals.instanace.GameTransform && !Globals.instanace.GameTransformMix)
            {
                
                    ObjectsInPlayHeaderANDROID.text = string.Empty;
                    ObjectsInPlayANDROID.text = string.Empty;
                
            } else
            {
                ObjectsInPlayHeaderANDROID.text = "Numbers in Play:";
                ObjectsInPlayANDROID.text = outputList;
            }
            ObjectsInPlayHeaderWEBGL.text = string.Empty;
            ObjectsInPlayWEBGL.text = string.Empty;

        }

        // For Timed Game Setting Only //
        if (Globals.instanace.isTimedGame == 1)
        {


            // Fires once when under 31 seconds remain. Setting CountdownBong30Played to 1 stops
            // the bong and smoke from restarting on later frames.
            if (Globals.instanace.timedGameLeft < 31f && Globals.instanace.CountdownBong30Played == 0)
            {
                CountdownBong30.Play();
                Globals.instanace.CountdownBong30Played = 1;
                CountdownSmoke.SetActive(true);

                // For the final stretch, shortens RandomNumWait to the fast drop value, except in
                // blitz mode.
                if (Globals.instanace.Last30SpeedUp && !Globals.instanace.BlitzMode)
                    Globals.instanace.RandomNumWait = Globals.instanace.dropSpeedFast;

            }

            // Splits the remaining time for display; milliSecs holds tenths. Example: 95.4 gives 1
            // minute and 35 seconds. For 25.37, (25.37 - 0 - 25) * 10 = 3.7, truncated to 3.
            int seconds = (int)(Globals.instanace.timedGameLeft % 60);
            int minutes = (int)(Globals.instanace.timedGameLeft / 60) % 60;
            int milliSecs = (int) ((Globals.instanace.timedGameLeft - (minutes * (60)) - seconds) * 10);

            // COLOR CODE CLOSER TO TARGET SCORE//
            if (System.Math.Abs(Globals.instanace.Player1Score - TargetScore)>System.Math.Abs(Globals.instanace.Player2Score-TargetScore))
                TimedGameText.color = new Color(1, 0, 0, 1);
            else if (System.Math.Abs(Globals.instanace.Player2Score - TargetScore) > System.Math.Abs(Globals.instanace.Player1Score - TargetScore))
                TimedGameText.color = new Color(0, 1, 0, 1);
            else
                TimedGameText.color = new Color(1, 1, 1, 1);

            // Tenths appear only under 30 seconds, and seconds below 10 get a leading zero. So
            // 25.37 shows "0 : 25 .3" and 95.4 shows "1 : 35".
            if (Globals.instanace.timedGameLeft < 30f)
            {
                if (seconds < 10)
                    TimedGameText.text = minutes + " : " + "0" + seconds + " ." + milliSecs;
                else
                TimedGameText.text = minutes + " : " + seconds + " ." + milliSecs;
            }
            else
            {
                if (seconds < 10)
                    TimedGameText.text = minutes + " : " + "0" + seconds;
                else
                    TimedGameText.text = minutes + " : " + seconds;

            }

            // Counts down by frame time while positive, so the value can end slightly below zero.
            // The result is decided on the first frame it is no longer positive while GameOver is
            // still 0.
            if (Globals.instanace.timedGameLeft > 0)
                Globals.instanace.timedGameLeft = Globals.instanace.timedGameLeft - Time.deltaTime;
            else if (Globals.instanace.GameOver == 0)
            {
                WinnerSound.Play();

                // In a one-player game only Player2Score is checked. A miss gives GameOver 1 with
                // the computer-wins text. An exact hit is left to the Player2Score check further
                // down.
                if (Globals.instanace.OnePlayerGame)
                {
                    if (Globals.instanace.Player2Score - TargetScore != 0)
                    {
                        WinnerMsg1.color = new Color(0, 1, 0, 1);
                        Globals.instanace.GameOver = 1;

                        WinnerMsg1.text = "Computer wins";
                        WinnerMsg2.text = "You didn't hit the target";

                        // A tournament loss sends the round back to 0. RoundMax is cleared only
                        // when playing at the highest level reached.
                        if (Globals.instanace.TournamentMode)
                        {
                            Globals.instanace.TournamentRound = 0;
                            if (Globals.instanace.TournamentLevel == Globals.instanace.TournamentLevelMax)
                                Globals.instanace.TournamentRoundMax = 0;
                        }
                    }
                }
                else if (System.Math.Abs(Globals.instanace.Player1Score - TargetScore) > System.Math.Abs(Globals.instanace.Player2Score - TargetScore))
                {
                    // Two-player timeout. When Player1Score is farther from the target than
                    // Player2Score, the code sets GameOver 2 with red "Winner Player 1" text.
                    Instantiate(GenNumBlocker, transform.position, transform.rotation);
                    Globals.instanace.GameOver = 2;
                    WinnerMsg1.color = new Color(1, 0, 0, 1);
                    WinnerMsg1.text = "Winner Player 1";
                    WinnerMsg2.text = "Player 1 score closer to target";
                }
                else if (System.Math.Abs(Globals.instanace.Player2Score - TargetScore) > System.Math.Abs(Globals.instanace.Player1Score - TargetScore))
                {
                    // The opposite order gives GameOver 1 in green. Equal distances fall to the
                    // draw, GameOver 3, in white.
                    Instantiate(GenNumBlocker, transform.position, transform.rotation);
                    Globals.instanace.GameOver = 1;
                    WinnerMsg1.color = new Color(0, 1, 0, 1);
                    WinnerMsg1.text = "Winner Player 2";
                    WinnerMsg2.text = "Player 2 score closer to target";
                }
                else
                {
                    Instantiate(GenNumBlocker, transform.position, transform.rotation);
                    Globals.instanace.GameOver = 3;
                    WinnerMsg1.color = new Color(1, 1, 1, 1);
                    WinnerMsg1.text = "Draw";
                    WinnerMsg2.text = "Player 1 and 2 are the same distance from target";
                }
            }

        }






        // One-shot flag: play the sound, then clear the flag so it sounds once per set.
        if (Globals.instanace.ResetCounterHit == 1)
        {
            ResetImpactSound.Play();
            Globals.instanace.ResetCounterHit = 0;
        }

        if (Globals.instanace.BulletPackHit == 1)
        {
            AmmoImpactSound.Play();
            Globals.instanace.BulletPackHit = 0;
        }

        // If player1 score equals target
        if (Globals.instanace.Player1Score == TargetScore && !Globals.instanace.OnePlayerGame)
        {
            // This check runs only in two-player games. The blocker spawns on every frame the
            // match holds. The sound, GameOver 1 and the green text are written only on the first
            // frame, because GameOver is non-zero afterwards.
            Instantiate(GenNumBlocker, transform.position, transform.rotation);

            if (Globals.instanace.GameOver == 0)
            {
                WinnerSound.Play();
                Globals.instanace.GameOver = 1;
                WinnerMsg1.color = new Color(0, 1, 0, 1);
                WinnerMsg1.text = "Winner Player 2";
                WinnerMsg2.text = "Player 2 score = target";

                
            }
        }

        // If player2 score equals target
        if (Globals.instanace.Player2Score == TargetScore)
        {
            // Checked in both modes. On the first frame it sets GameOver 2 with red text, and in
            // tournament mode it advances progress.
            Instantiate(GenNumBlocker, transform.position, transform.rotation);

            if (Globals.instanace.GameOver == 0)
            {
                WinnerSound.Play();
                Globals.instanace.GameOver = 2;
                WinnerMsg1.color = new Color(1, 0, 0, 1);
                WinnerMsg1.text = "Winner Player 1";
                WinnerMsg2.text = "Player 1 score = target";


                if (Globals.instanace.TournamentMode)
                {
                    // Round 2 ends a level. At level 20 the round rises to 3, both maxima are
                    // recorded, and since round is now 3 the completion flags are set. Below 20
                    // the level rises and the round restarts. Example: level 5 round 2 becomes
                    // level 6 round 0.
                    if (Globals.instanace.TournamentRound == 2)
                    {
                        if (Globals.instanace.TournamentLevel == 20)
                        {
                            Globals.instanace.TournamentRound++;
                            Globals.instanace.TournamentLevelMax = Globals.instanace.TournamentLevel;
                            Globals.instanace.TournamentRoundMax = Globals.instanace.TournamentRound;
                            if (Globals.instanace.TournamentLevel == 20 && Globals.instanace.TournamentRound == 3)
                            {
                                print("setting tournament complete to 1");
                                Globals.instanace.TournamentComplete = 1;
                                Globals.instanace.TournamentCompleteMessage = true;
                            }
                        } else
                        {
                            Globals.instanace.TournamentLevel++;
                            Globals.instanace.TournamentRound = 0;
                        }
                        // A newly reached level resets RoundMax to 0. At level 20 the maximum was
                        // already written, so this test fails there.
                        if (Globals.instanace.TournamentLevel > Globals.instanace.TournamentLevelMax)
                        {
                            Globals.instanace.TournamentLevelMax = Globals.instanace.TournamentLevel;
                            Globals.instanace.TournamentRoundMax = 0;
                        }
                    }
                    else
                    {
                        // Any other round just advances. The maxima follow only at or above the
                        // best level; for example, level 3 round 0 becomes round 1, with RoundMax
                        // 1 if TournamentLevelMax is 3.
                        Globals.instanace.TournamentRound++;
                        if (Globals.instanace.TournamentLevel >= Globals.instanace.TournamentLevelMax)
                        {
                            Globals.instanace.TournamentLevelMax = Globals.instanace.TournamentLevel;
                            Globals.instanace.TournamentRoundMax = Globals.instanace.TournamentRound;
                        }
                    }
                }
            }
        }

        // If player2 runs out of ammo
        if (Globals.instanace.Bullet1Count <= 0 && Globals.instanace.GameOver == 0 && Globals.instanace.BulletCountDelayCheck == 1)
        {
            // Bullet1Count at or below zero gives GameOver 2 with "Winner Player 1", but only once
            // BulletCountDelayCheck is 1. If both counts run out in one frame, this block decides,
            // because it sets GameOver before the next check.
            Instantiate(GenNumBlocker, transform.position, transform.rotation);

            WinnerSound.Play();
            Globals.instanace.GameOver = 2;
            WinnerMsg1.color = new Color(1, 0, 0, 1);
            WinnerMsg1.text = "Winner Player 1";
            WinnerMsg2.text = "Player 2 has run out of bullets";
        }

        // If player1 runs out of ammo
        if (Globals.instanace.Bullet2Count <= 0 && Globals.instanace.GameOver == 0 && Globals.instanace.BulletCountDelayCheck == 1)
        {
            // Bullet2Count running out gives GameOver 1 in green. The text names the computer in
            // one-player games and Player 2 otherwise.
            Instantiate(GenNumBlocker, transform.position, transform.rotation);

            WinnerSound.Play();
            Globals.instanace.GameOver = 1;
            WinnerMsg1.color = new Color(0, 1, 0, 1);
            if (Globals.instanace.OnePlayerGame)
            {
                WinnerMsg1.text = "Computer Wins";
            }
            else
            {
                WinnerMsg1.text = "Winner Player 2";
            }
            WinnerMsg2.text = "Player 1 has run out of bullets";
        }

        if (Globals.instanace.ChangeTargetHit)
        {
            
            // Unity's integer Random.Range excludes its maximum, so the Globals defaults of 1 and
            // 100 yield 1 to 99. Clearing the flag makes each hit reroll once.
            TargetScore = Random.Range(Globals.instanace.MinTargetVal, Globals.instanace.MaxTargetVal);
            TargetScoreText.text = TargetScore.ToString();
            ChangeTargetAudio.Play();
            ChangeTargetSmoke.SetActive(true);
            Globals.instanace.ChangeTargetHit = false;
        }

        if (Globals.instanace.SwitchObjectSound)
        {
            SwitchSound.Play();
            Globals.instanace.SwitchObjectSound = false;
            print("in check score 4");
            
        }

        // GameOverCounter is not changed in this file. The session point follows the code: 1 adds
        // to P1SessionScore, 2 adds to P2SessionScore, and 3 adds to both.
        if (Globals.instanace.GameOver > 0 && Globals.instanace.GameOverCounter > 400)
        {

            print("in check score 5");
            if (Globals.instanace.GameOver == 1)
                Globals.instanace.P1SessionScore = Globals.instanace.P1SessionScore + 1;
            else if (Globals.instanace.GameOver == 2)
                Globals.instanace.P2SessionScore = Globals.instanace.P2SessionScore + 1;
            else if (Globals.instanace.GameOver == 3)
            {
                Globals.instanace.P1SessionScore = Globals.instanace.P1SessionScore + 1;
                Globals.instanace.P2SessionScore = Globals.instanace.P2SessionScore + 1;
            }    

            // Page 1 is the game over menu in Globals' list; it is set before the restart scene
            // loads.
            Globals.instanace.WhichMenuPage = 1;
            print("in check score 6");


            if (Globals.instanace.TournamentMode)
            {
                // In tournament mode GameOver 1 counts as a loss, resetting the round as in the
                // one-player timeout.
                if (Globals.instanace.GameOver==1)
                {
                    Globals.instanace.TournamentRound = 0;
                    if (Globals.instanace.TournamentLevel == Globals.instanace.TournamentLevelMax)
                        Globals.instanace.TournamentRoundMax = 0;
                }
                    // Saving comes before postTournamentReset restores the backed-up settings.
                    TournamentLevelReader.SaveTournamentLevel(); 
              
                postTournamentReset();
            }


           

            //restart game
            SceneManager.LoadScene("Game_Over_Restart");
           
        }

    }



    /// <summary>
    /// Copies each *_tmp backup in Globals into its live setting: target range, timer, bullets,
    /// helper toggles, P1 bullet speed and transform modes. It does not touch timedGameLeft,
    /// P2BulletSpeed or the scores.
    /// </summary>
    public void postTournamentReset()
    {
        Globals.instanace.MinTargetVal = Globals.instanace.MinTargetVal_tmp;
        Globals.instanace.MaxTargetVal = Globals.instanace.MaxTargetVal_tmp;

        Globals.instanace.isTimedGame = Globals.instanace.isTimedGame_tmp;

        Globals.instanace.timedGameLeftVal = Globals.instanace.timedGameLeftVal_tmp; 
        Globals.instanace.LimitedBullets = Globals.instanace.LimitedBullets_tmp;
        Globals.instanace.Bullet1CountVal = Globals.instanace.Bullet1CountVal_tmp;
        Globals.instanace.Bullet2CountVal = Globals.instanace.Bullet2CountVal_tmp;
        Globals.instanace.ResetAppear = Globals.instanace.ResetAppear_tmp;
        Globals.instanace.ChgTargetAppear = Globals.instanace.ChgTargetAppear_tmp;
        Globals.instanace.AmmoAppear = Globals.instanace.AmmoAppear_tmp;
        Globals.instanace.ResetAppear = Globals.instanace.ResetAppear_tmp;
        Globals.instanace.ChgTargetAppear = Globals.instanace.ChgTargetAppear_tmp;

        Globals.instanace.P1BulletSpeed = Globals.instanace.P1BulletSpeed_tmp;


        Globals.instanace.GameTransform = Globals.instanace.GameTransform_tmp;
        Globals.instanace.GameTransformMix = Globals.instanace.GameTransformMix_tmp;
    }
}
