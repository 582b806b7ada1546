/*
 * Keeps the tournament level-select screen and the shared state in Globals.instanace in step,
 * every frame. Start pulls saved level and round progress into Globals once. Each Update then
 * derives the timer, ammo rule and game mode from the current level and round, recolours the
 * twenty level buttons and redraws the round indicators. It also picks between the start and
 * upgrade buttons and rebuilds the summary text. LevelButtonSelect changes the selected level and
 * round in Globals without drawing anything, so its effect shows on the next Update, which reads
 * Globals afresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class TournamentIntro : MonoBehaviour {

    //UI Objects
    public Text TournamentText3;
    /// <summary>
    /// Buttons 1 to 20 are matched by field number to TournamentLevel and TournamentLevelMax in
    /// setbuttonColours. The mapping is fixed per field, so another level needs both a new field
    /// and a matching block there.
    /// </summary>
    public Button LevelButton1;       // Level 1 button
    public Button LevelButton2;       // Level 2 button
    public Button LevelButton3;       // Level 3 button
    public Button LevelButton4;       // Level 4 button
    public Button LevelButton5;       // Level 5 button  
    public Button LevelButton6;       // Level 6 button
    public Button LevelButton7;       // Level 7 button
    public Button LevelButton8;       // Level 8 button
    public Button LevelButton9;       // Level 9 button  
    public Button LevelButton10;      // Level 10 button 		   
    public Button LevelButton11;      // Level 11 button 		
    public Button LevelButton12;      // Level 12 button 		
    public Button LevelButton13;      // Level 13 button 		
    public Button LevelButton14;      // Level 14 button 		
    public Button LevelButton15;      // Level 15 button 		
    public Button LevelButton16;      // Level 16 button 		
    public Button LevelButton17;      // Level 17 button 		
    public Button LevelButton18;      // Level 18 button 		
    public Button LevelButton19;      // Level 19 button 		
    public Button LevelButton20;      // Level 20 button  

    /// <summary>
    /// Update leaves exactly one of these three active: the start button, or one of the two upgrade
    /// buttons when a locked game is past level 4 on an ANDROID build.
    /// </summary>
    public GameObject StartButton;
    public GameObject UpgradeAndroidButton;
    public GameObject UpgradeIOSButton;

    public GameObject Round1ButtonCurrent;
    public GameObject Round2ButtonCurrent;
    public GameObject Round3ButtonCurrent;

    public GameObject Round1ButtonComplete;
    public GameObject Round2ButtonComplete;
    public GameObject Round3ButtonComplete;

    public GameObject Round1ButtonBorderComplete;
    public GameObject Round2ButtonBorderComplete;
    public GameObject Round3ButtonBorderComplete;

    public GameObject Round2ButtonTodo;
    public GameObject Round3ButtonTodo;

    public GameObject TournamentCompleteText;
    public GameObject OpponentText;

    /// <summary>
    /// Pieces of the summary text, rebuilt on every Update. LimitedBulletTxt and gamemode begin
    /// with a newline so they stack under the timer line.
    /// </summary>
    private string LimitedBulletTxt = string.Empty;
    private string TimeValTxt;
    private string gamemode = string.Empty;

    /// <summary>
    /// Button colours: red for the selected level, black for a level above the reached maximum,
    /// green for any other reachable level.
    /// </summary>
    private Color NumLevel = Color.red;
    private Color NumLevelLocked = Color.black;
    private Color NumLevelOpen = Color.green;

    /// <summary>
    /// Gate for the one-time block in Update. It is 0 only on this component's first Update, so the
    /// completion banner is decided once and then left as set.
    /// </summary>
    int i;

    /// <summary>
    /// Runs before the first Update, so setLevelParams already sees the loaded values. Each
    /// LoadTournamentLevel call re-reads and parses the save file, so the file is read four times.
    /// When no file exists, every call returns a new PlayerData and all four values come from that.
    /// </summary>
    void Start () {
        Globals.instanace.TournamentLevel = TournamentLevelReader.LoadTournamentLevel().TournamentLevel;
        Globals.instanace.TournamentRound = TournamentLevelReader.LoadTournamentLevel().TournamentRound;
        Globals.instanace.TournamentLevelMax = TournamentLevelReader.LoadTournamentLevel().TournamentLevelMax;
        Globals.instanace.TournamentRoundMax = TournamentLevelReader.LoadTournamentLevel().TournamentRoundMax;
    }
	
	/// <summary>
	/// The order matters. setLevelParams runs before the summary text so the timer, ammo and mode
	/// shown match the current level and round. setbuttonColours and RoundButtonSelect run before
	/// the unlock adjustment further down, so a raised maximum only shows on the following frame.
	/// </summary>
	void Update () {
        setLevelParams();
        setbuttonColours();
        RoundButtonSelect();
        print("i = " + i);
        // First frame only: chooses between the tournament-complete banner and the opponent text.
        if (i == 0) {
            print("in tournament win - Globals.instanace.TournamentCompleteMessage = " + Globals.instanace.TournamentCompleteMessage);
            // The flag is consumed here. It is reset to false once the banner is shown, so the
            // next time this screen starts it shows the opponent text unless something sets the
            // flag true again.
            if (Globals.instanace.TournamentCompleteMessage) {
                TournamentCompleteText.SetActive(true);
                OpponentText.SetActive(false);
                Globals.instanace.TournamentCompleteMessage = false;
            }
            else {
                TournamentCompleteText.SetActive(false);
                OpponentText.SetActive(true);
            }
            // After this the counter is no longer 0, and nothing else changes it, so the block
            // never runs again for this component.
            i = i + 1;
        }

        // Only a locked game whose selected level is above 4 can hide the start button, and only
        // when BuildMode is exactly "ANDROID"; any other build mode keeps Start visible even when
        // locked. For example, LockedGame true, level 5, ANDROID and isIOS false show only
        // UpgradeAndroidButton, while the same with level 4 shows only Start.
        if (Globals.instanace.LockedGame == true && Globals.instanace.TournamentLevel > 4) {     //correct building to unlock to
			if (Globals.instanace.BuildMode == "ANDROID")                             //game so show start button if webgl
				{
					// Within the ANDROID build mode, isIOS picks which upgrade button to show.
					// Each branch hides the other one, so the two are never visible together.
					if (Globals.instanace.isIOS == true) {
					UpgradeIOSButton.SetActive(true);
					UpgradeAndroidButton.SetActive(false);
					}
					else 
					{
					UpgradeIOSButton.SetActive(false);
					UpgradeAndroidButton.SetActive(true);
					}
					StartButton.SetActive(false);
				}
			else
				{
				StartButton.SetActive(true);                                       
				UpgradeIOSButton.SetActive(false);
				UpgradeAndroidButton.SetActive(false);
				}
			}
		else
		{
			StartButton.SetActive(true);
			UpgradeIOSButton.SetActive(false);
			UpgradeAndroidButton.SetActive(false);
		}
        
        // An unlocked game never keeps a maximum below 5. For example, a maximum of 3 becomes 5
        // and the round maximum resets to 0, so levels 1 to 5 turn green and selecting level 5
        // then starts at its first round. A maximum of 5 or more is left alone, and only Globals
        // is changed here.
        if (Globals.instanace.LockedGame == false && Globals.instanace.TournamentLevelMax < 5) { // force max level progress to 5 if unlocked
            Globals.instanace.TournamentLevelMax = 5;
            Globals.instanace.TournamentRoundMax = 0;
        }  
                            
        // timedGameLeftTournament was just set by setLevelParams, so the timer follows the level
        // band. Example: level 16, round 1 gives "Timer = 90 secs", then "No Ammo refills!" and
        // "Game Mode = Symbol Strike" on separate lines.
        TimeValTxt = "Timer = " + Globals.instanace.timedGameLeftTournament + " secs";
        // In setLevelParams, AmmoAppear is false only from level 15 up, so the warning line
        // appears only in that band.
        if (Globals.instanace.AmmoAppear == false)
            {
            LimitedBulletTxt = "\nNo Ammo refills!";
            }
        else
            {
            LimitedBulletTxt = string.Empty;
            }
        // setLevelParams sets both flags earlier in this frame, and only to the three combinations
        // tested here. So one branch always matches and gamemode never keeps a stale value.
        if (Globals.instanace.GameTransform == false && Globals.instanace.GameTransformMix == false) {
            gamemode = "\nGame Mode = Number Drop";
        } else if (Globals.instanace.GameTransform == true && Globals.instanace.GameTransformMix == false) {
            gamemode = "\nGame Mode = Symbol Strike";
        } else if (Globals.instanace.GameTransform == true && Globals.instanace.GameTransformMix == true) {
            gamemode = "\nGame Mode = Mix It Up";
        }
        // Assigned every frame, so a change of level or round shows immediately.
        TournamentText3.text = TimeValTxt + LimitedBulletTxt + gamemode;
    }

    /// <summary>
    /// Writes four Globals values every frame: two mode flags chosen from the round and a timer and
    /// ammo rule chosen from the level. Nothing here reads the UI, so it can be called on its own
    /// to prepare a game's settings.
    /// </summary>
    public void setLevelParams()                      // set game play levels based on level building setting
    {
        // Round 0 is plain play and round 1 sets GameTransform only. Any other round value, 2 or
        // anything out of range, sets both flags.
        if(Globals.instanace.TournamentRound == 0)
        {
            Globals.instanace.GameTransform = false;
            Globals.instanace.GameTransformMix = false;
        }
        else if (Globals.instanace.TournamentRound == 1)
        {
            Globals.instanace.GameTransform = true;
            Globals.instanace.GameTransformMix = false;
        }
        else
        {
            Globals.instanace.GameTransform = true;
            Globals.instanace.GameTransformMix = true;
        }

        //global time params
        if (Globals.instanace.TournamentLevel < 5)
        {
            // First of four level bands, tested in order: below 5 gives 120 seconds, 5 to 9 gives
            // 110, 10 to 14 gives 100, and 15 or more gives 90 with ammo refills off. Example:
            // level 12 fails < 5 and < 10 but passes < 15, so it gets 100 seconds with ammo.
            // Levels of 0 or below fall into this first band.
            Globals.instanace.timedGameLeftTournament = 120;
            Globals.instanace.AmmoAppear = true;
        }
        else if (Globals.instanace.TournamentLevel < 10)
        {
            Globals.instanace.timedGameLeftTournament = 110;
            Globals.instanace.AmmoAppear = true;
        }
        else if (Globals.instanace.TournamentLevel < 15)
        {
            Globals.instanace.timedGameLeftTournament = 100;
            Globals.instanace.AmmoAppear = true;
        }
        else
        {
            Globals.instanace.timedGameLeftTournament = 90;
            Globals.instanace.AmmoAppear = false;
        }
    }

    /// <summary>
    /// Recolours each level button with the same three-way test, in this order. The selected level
    /// is red even if it lies above the maximum; otherwise a level above TournamentLevelMax is
    /// black; otherwise it is green, and the maximum itself counts as reachable. Example: level 3
    /// with maximum 5 gives button 3 red, buttons 1, 2, 4 and 5 green, and 6 to 20 black.
    /// </summary>
    public void setbuttonColours()
    {
        // Button.colors returns a ColorBlock struct. The copy is edited and then assigned back,
        // and editing the copy alone would not change the button.
        var colourTest1 = LevelButton1.colors;  // set colour of level button
        if (Globals.instanace.TournamentLevel == 1) //selected level colour
        {
            // Normal, highlighted and pressed all get the same colour, so hovering or pressing
            // does not change the look. The disabled colour is left as it was.
            colourTest1.normalColor = NumLevel;
            colourTest1.highlightedColor = NumLevel;
            colourTest1.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 1) //not allowed yet colour
        {
            // Locked only when TournamentLevelMax is below the button's number. A button equal to
            // the maximum falls through to the open branch, matching LevelButtonSelect, which
            // accepts the maximum level itself.
            colourTest1.normalColor = NumLevelLocked;
            colourTest1.highlightedColor = NumLevelLocked;
            colourTest1.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest1.normalColor = NumLevelOpen;
            colourTest1.highlightedColor = NumLevelOpen;
            colourTest1.pressedColor = NumLevelOpen;
        }
        LevelButton1.colors = colourTest1;

        var colourTest2 = LevelButton2.colors;  // set colour of level 2 button
        if (Globals.instanace.TournamentLevel == 2)  //selected level colour
        {
            colourTest2.normalColor = NumLevel;
            colourTest2.highlightedColor = NumLevel;
            colourTest2.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 2) //not allowed yet colour
        {
            colourTest2.normalColor = NumLevelLocked;
            colourTest2.highlightedColor = NumLevelLocked;
            colourTest2.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest2.normalColor = NumLevelOpen;
            colourTest2.highlightedColor = NumLevelOpen;
            colourTest2.pressedColor = NumLevelOpen;
        }
        LevelButton2.colors = colourTest2;

        var colourTest3 = LevelButton3.colors;  // set colour of level 3 button
        if (Globals.instanace.TournamentLevel == 3)  //selected level colour
        {
            colourTest3.normalColor = NumLevel;
            colourTest3.highlightedColor = NumLevel;
            colourTest3.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 3) //not allowed yet colour
        {
            colourTest3.normalColor = NumLevelLocked;
            colourTest3.highlightedColor = NumLevelLocked;
            colourTest3.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest3.normalColor = NumLevelOpen;
            colourTest3.highlightedColor = NumLevelOpen;
            colourTest3.pressedColor = NumLevelOpen;
        }
        LevelButton3.colors = colourTest3;

        var colourTest4 = LevelButton4.colors;  // set colour of level 4 button
        if (Globals.instanace.TournamentLevel == 4)  //selected level colour
        {
            colourTest4.normalColor = NumLevel;
            colourTest4.highlightedColor = NumLevel;
            colourTest4.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 4) //not allowed yet colour
        {
            colourTest4.normalColor = NumLevelLocked;
            colourTest4.highlightedColor = NumLevelLocked;
            colourTest4.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest4.normalColor = NumLevelOpen;
            colourTest4.highlightedColor = NumLevelOpen;
            colourTest4.pressedColor = NumLevelOpen;
        }
        LevelButton4.colors = colourTest4;

        var colourTest5 = LevelButton5.colors;  // set colour of level 5 button
        if (Globals.instanace.TournamentLevel == 5)  //selected level colour
        {
            colourTest5.normalColor = NumLevel;
            colourTest5.highlightedColor = NumLevel;
            colourTest5.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 5) //not allowed yet colour
        {
            colourTest5.normalColor = NumLevelLocked;
            colourTest5.highlightedColor = NumLevelLocked;
            colourTest5.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest5.normalColor = NumLevelOpen;
            colourTest5.highlightedColor = NumLevelOpen;
            colourTest5.pressedColor = NumLevelOpen;
        }
        LevelButton5.colors = colourTest5;

        // Blocks 6 to 20 repeat the level 1 pattern with the number swapped in both tests. A block
        // whose two numbers disagree would colour its button against a different level.
        var colourTest6 = LevelButton6.colors;
        if (Globals.instanace.TournamentLevel == 6)  //selected level colour
        {
            colourTest6.normalColor = NumLevel;
            colourTest6.highlightedColor = NumLevel;
            colourTest6.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 6) //not allowed yet colour
        {
            colourTest6.normalColor = NumLevelLocked;
            colourTest6.highlightedColor = NumLevelLocked;
            colourTest6.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest6.normalColor = NumLevelOpen;
            colourTest6.highlightedColor = NumLevelOpen;
            colourTest6.pressedColor = NumLevelOpen;
        }
        LevelButton6.colors = colourTest6;

        var colourTest7 = LevelButton7.colors;
        if (Globals.instanace.TournamentLevel == 7)  //selected level colour
        {
            colourTest7.normalColor = NumLevel;
            colourTest7.highlightedColor = NumLevel;
            colourTest7.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 7) //not allowed yet colour
        {
            colourTest7.normalColor = NumLevelLocked;
            colourTest7.highlightedColor = NumLevelLocked;
            colourTest7.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest7.normalColor = NumLevelOpen;
            colourTest7.highlightedColor = NumLevelOpen;
            colourTest7.pressedColor = NumLevelOpen;
        }
        LevelButton7.colors = colourTest7;

        var colourTest8 = LevelButton8.colors;
        if (Globals.instanace.TournamentLevel == 8)  //selected level colour
        {
            colourTest8.normalColor = NumLevel;
            colourTest8.highlightedColor = NumLevel;
            colourTest8.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 8) //not allowed yet colour
        {
            colourTest8.normalColor = NumLevelLocked;
            colourTest8.highlightedColor = NumLevelLocked;
            colourTest8.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest8.normalColor = NumLevelOpen;
            colourTest8.highlightedColor = NumLevelOpen;
            colourTest8.pressedColor = NumLevelOpen;
        }
        LevelButton8.colors = colourTest8;

        var colourTest9 = LevelButton9.colors;
        if (Globals.instanace.TournamentLevel == 9)  //selected level colour
        {
            colourTest9.normalColor = NumLevel;
            colourTest9.highlightedColor = NumLevel;
            colourTest9.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 9) //not allowed yet colour
        {
            colourTest9.normalColor = NumLevelLocked;
            colourTest9.highlightedColor = NumLevelLocked;
            colourTest9.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest9.normalColor = NumLevelOpen;
            colourTest9.highlightedColor = NumLevelOpen;
            colourTest9.pressedColor = NumLevelOpen;
        }
        LevelButton9.colors = colourTest9;

        var colourTest10 = LevelButton10.colors;
        if (Globals.instanace.TournamentLevel == 10)  //selected level colour
        {
            colourTest10.normalColor = NumLevel;
            colourTest10.highlightedColor = NumLevel;
            colourTest10.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 10) //not allowed yet colour
        {
            colourTest10.normalColor = NumLevelLocked;
            colourTest10.highlightedColor = NumLevelLocked;
            colourTest10.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest10.normalColor = NumLevelOpen;
            colourTest10.highlightedColor = NumLevelOpen;
            colourTest10.pressedColor = NumLevelOpen;
        }
        LevelButton10.colors = colourTest10;

        var colourTest11 = LevelButton11.colors;
        if (Globals.instanace.TournamentLevel == 11)  //selected level colour
        {
            colourTest11.normalColor = NumLevel;
            colourTest11.highlightedColor = NumLevel;
            colourTest11.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 11) //not allowed yet colour
        {
            colourTest11.normalColor = NumLevelLocked;
            colourTest11.highlightedColor = NumLevelLocked;
            colourTest11.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest11.normalColor = NumLevelOpen;
            colourTest11.highlightedColor = NumLevelOpen;
            colourTest11.pressedColor = NumLevelOpen;
        }
        LevelButton11.colors = colourTest11;

        var colourTest12 = LevelButton12.colors;
        if (Globals.instanace.TournamentLevel == 12)  //selected level colour
        {
            colourTest12.normalColor = NumLevel;
            colourTest12.highlightedColor = NumLevel;
            colourTest12.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 12) //not allowed yet colour
        {
            colourTest12.normalColor = NumLevelLocked;
            colourTest12.highlightedColor = NumLevelLocked;
            colourTest12.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest12.normalColor = NumLevelOpen;
            colourTest12.highlightedColor = NumLevelOpen;
            colourTest12.pressedColor = NumLevelOpen;
        }
        LevelButton12.colors = colourTest12;

        var colourTest13 = LevelButton13.colors;
        if (Globals.instanace.TournamentLevel == 13)  //selected level colour
        {
            colourTest13.normalColor = NumLevel;
            colourTest13.highlightedColor = NumLevel;
            colourTest13.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 13) //not allowed yet colour
        {
            colourTest13.normalColor = NumLevelLocked;
            colourTest13.highlightedColor = NumLevelLocked;
            colourTest13.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest13.normalColor = NumLevelOpen;
            colourTest13.highlightedColor = NumLevelOpen;
            colourTest13.pressedColor = NumLevelOpen;
        }
        LevelButton13.colors = colourTest13;

        var colourTest14 = LevelButton14.colors;
        if (Globals.instanace.TournamentLevel == 14)  //selected level colour
        {
            colourTest14.normalColor = NumLevel;
            colourTest14.highlightedColor = NumLevel;
            colourTest14.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 14) //not allowed yet colour
        {
            colourTest14.normalColor = NumLevelLocked;
            colourTest14.highlightedColor = NumLevelLocked;
            colourTest14.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest14.normalColor = NumLevelOpen;
            colourTest14.highlightedColor = NumLevelOpen;
            colourTest14.pressedColor = NumLevelOpen;
        }
        LevelButton14.colors = colourTest14;

        var colourTest15 = LevelButton15.colors;
        if (Globals.instanace.TournamentLevel == 15)  //selected level colour
        {
            colourTest15.normalColor = NumLevel;
            colourTest15.highlightedColor = NumLevel;
            colourTest15.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 15) //not allowed yet colour
        {
            colourTest15.normalColor = NumLevelLocked;
            colourTest15.highlightedColor = NumLevelLocked;
            colourTest15.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest15.normalColor = NumLevelOpen;
            colourTest15.highlightedColor = NumLevelOpen;
            colourTest15.pressedColor = NumLevelOpen;
        }
        LevelButton15.colors = colourTest15;

        var colourTest16 = LevelButton16.colors;
        if (Globals.instanace.TournamentLevel == 16)  //selected level colour
        {
            colourTest16.normalColor = NumLevel;
            colourTest16.highlightedColor = NumLevel;
            colourTest16.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 16) //not allowed yet colour
        {
            colourTest16.normalColor = NumLevelLocked;
            colourTest16.highlightedColor = NumLevelLocked;
            colourTest16.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest16.normalColor = NumLevelOpen;
            colourTest16.highlightedColor = NumLevelOpen;
            colourTest16.pressedColor = NumLevelOpen;
        }
        LevelButton16.colors = colourTest16;

        var colourTest17 = LevelButton17.colors;
        if (Globals.instanace.TournamentLevel == 17)  //selected level colour
        {
            colourTest17.normalColor = NumLevel;
            colourTest17.highlightedColor = NumLevel;
            colourTest17.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 17) //not allowed yet colour
        {
            colourTest17.normalColor = NumLevelLocked;
            colourTest17.highlightedColor = NumLevelLocked;
            colourTest17.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest17.normalColor = NumLevelOpen;
            colourTest17.highlightedColor = NumLevelOpen;
            colourTest17.pressedColor = NumLevelOpen;
        }
        LevelButton17.colors = colourTest17;

        var colourTest18 = LevelButton18.colors;
        if (Globals.instanace.TournamentLevel == 18)  //selected level colour
        {
            colourTest18.normalColor = NumLevel;
            colourTest18.highlightedColor = NumLevel;
            colourTest18.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 18) //not allowed yet colour
        {
            colourTest18.normalColor = NumLevelLocked;
            colourTest18.highlightedColor = NumLevelLocked;
            colourTest18.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest18.normalColor = NumLevelOpen;
            colourTest18.highlightedColor = NumLevelOpen;
            colourTest18.pressedColor = NumLevelOpen;
        }
        LevelButton18.colors = colourTest18;

        var colourTest19 = LevelButton19.colors;
        if (Globals.instanace.TournamentLevel == 19)  //selected level colour
        {
            colourTest19.normalColor = NumLevel;
            colourTest19.highlightedColor = NumLevel;
            colourTest19.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 19) //not allowed yet colour
        {
            colourTest19.normalColor = NumLevelLocked;
            colourTest19.highlightedColor = NumLevelLocked;
            colourTest19.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest19.normalColor = NumLevelOpen;
            colourTest19.highlightedColor = NumLevelOpen;
            colourTest19.pressedColor = NumLevelOpen;
        }
        LevelButton19.colors = colourTest19;

        var colourTest20 = LevelButton20.colors;
        if (Globals.instanace.TournamentLevel == 20)  //selected level colour
        {
            colourTest20.normalColor = NumLevel;
            colourTest20.highlightedColor = NumLevel;
            colourTest20.pressedColor = NumLevel;
        }
        else if (Globals.instanace.TournamentLevelMax < 20) //not allowed yet colour
        {
            colourTest20.normalColor = NumLevelLocked;
            colourTest20.highlightedColor = NumLevelLocked;
            colourTest20.pressedColor = NumLevelLocked;
        }
        else //available to play colour
        {
            colourTest20.normalColor = NumLevelOpen;
            colourTest20.highlightedColor = NumLevelOpen;
            colourTest20.pressedColor = NumLevelOpen;
        }
        // Last button. A TournamentLevel above 20 matches no block, so every button ends up green
        // or black and none red.
        LevelButton20.colors = colourTest20;
    }

    /// <summary>
    /// Changes the selection only for reachable levels. Below the maximum, the round is reset to 0.
    /// At the maximum, it resumes at TournamentRoundMax. Above the maximum, nothing changes.
    /// Example: maximum 7 with round maximum 2: choosing 4 gives level 4 round 0, choosing 7 gives
    /// round 2, and choosing 9 is ignored. The next Update turns the new round into a game mode
    /// through setLevelParams.
    /// </summary>
    public void LevelButtonSelect(int levelSelect) {
        if (levelSelect < Globals.instanace.TournamentLevelMax) {
            Globals.instanace.TournamentLevel = levelSelect;
            Globals.instanace.TournamentRound = 0;   //select round 1 for previous levels
        }
        else if (levelSelect == Globals.instanace.TournamentLevelMax) {
            Globals.instanace.TournamentLevel = levelSelect;
            Globals.instanace.TournamentRound = Globals.instanace.TournamentRoundMax;   //select round max for max level progession
        }
    }

    /// <summary>
    /// On the maximum level the indicators follow TournamentRoundMax, the furthest round reached;
    /// on any earlier level they follow TournamentRound. A value k of 0, 1 or 2 marks rounds before
    /// k+1 complete, round k+1 current and later rounds to do. Any other value marks all three
    /// complete with none current.
    /// </summary>
    public void RoundButtonSelect()
    {
        if (Globals.instanace.TournamentLevel == Globals.instanace.TournamentLevelMax)
        {
            if (Globals.instanace.TournamentRoundMax == 0)
            {
                Round1ButtonCurrent.SetActive(true);
                Round2ButtonCurrent.SetActive(false);
                Round3ButtonCurrent.SetActive(false);

                Round1ButtonComplete.SetActive(false);
                Round2ButtonComplete.SetActive(false);
                Round3ButtonComplete.SetActive(false);

                Round1ButtonBorderComplete.SetActive(false);
                Round2ButtonBorderComplete.SetActive(false);
                Round3ButtonBorderComplete.SetActive(false);

                Round2ButtonTodo.SetActive(true);
                Round3ButtonTodo.SetActive(true);
            }
            else if (Globals.instanace.TournamentRoundMax == 1)
            {
                // Example: on the maximum level with TournamentRoundMax 1, round 1 shows complete
                // with its border, round 2 current and round 3 still to do.
                Round1ButtonCurrent.SetActive(false);
                Round2ButtonCurrent.SetActive(true);
                Round3ButtonCurrent.SetActive(false);

                Round1ButtonComplete.SetActive(true);
                Round2ButtonComplete.SetActive(false);
                Round3ButtonComplete.SetActive(false);

                Round1ButtonBorderComplete.SetActive(true);
                Round2ButtonBorderComplete.SetActive(false);
                Round3ButtonBorderComplete.SetActive(false);

                Round2ButtonTodo.SetActive(false);
                Round3ButtonTodo.SetActive(true);
            }
            else if (Globals.instanace.TournamentRoundMax == 2)
            {
                Round1ButtonCurrent.SetActive(false);
                Round2ButtonCurrent.SetActive(false);
                Round3ButtonCurrent.SetActive(true);

                Round1ButtonComplete.SetActive(true);
                Round2ButtonComplete.SetActive(true);
                Round3ButtonComplete.SetActive(false);

                Round1ButtonBorderComplete.SetActive(true);
                Round2ButtonBorderComplete.SetActive(true);
                Round3ButtonBorderComplete.SetActive(false);

                Round2ButtonTodo.SetActive(false);
                Round3ButtonTodo.SetActive(false);
            }
            else
            {
                // Any round maximum other than 0, 1 or 2, such as 3, lands here and shows the
                // whole level as finished.
                Round1ButtonCurrent.SetActive(false);
                Round2ButtonCurrent.SetActive(false);
                Round3ButtonCurrent.SetActive(false);

                Round1ButtonComplete.SetActive(true);
                Round2ButtonComplete.SetActive(true);
                Round3ButtonComplete.SetActive(true);

                Round1ButtonBorderComplete.SetActive(true);
                Round2ButtonBorderComplete.SetActive(true);
                Round3ButtonBorderComplete.SetActive(true);

                Round2ButtonTodo.SetActive(false);
                Round3ButtonTodo.SetActive(false);
            }
        }
        else
        {
            // Off the maximum level, the selected round is shown instead. After a
            // LevelButtonSelect call for an earlier level this is round 0, so round 1 shows as
            // current.
            if (Globals.instanace.TournamentRound == 0)
            {
                Round1ButtonCurrent.SetActive(true);
                Round2ButtonCurrent.SetActive(false);
                Round3ButtonCurrent.SetActive(false);

                Round1ButtonComplete.SetActive(false);
                Round2ButtonComplete.SetActive(false);
                Round3ButtonComplete.SetActive(false);

                Round1ButtonBorderComplete.SetActive(false);
                Round2ButtonBorderComplete.SetActive(false);
                Round3ButtonBorderComplete.SetActive(false);

                Round2ButtonTodo.SetActive(true);
                Round3ButtonTodo.SetActive(true);
            }
            else if (Globals.instanace.TournamentRound == 1)
            {
                Round1ButtonCurrent.SetActive(false);
                Round2ButtonCurrent.SetActive(true);
                Round3ButtonCurrent.SetActive(false);

                Round1ButtonComplete.SetActive(true);
                Round2ButtonComplete.SetActive(false);
                Round3ButtonComplete.SetActive(false);

                Round1ButtonBorderComplete.SetActive(true);
                Round2ButtonBorderComplete.SetActive(false);
                Round3ButtonBorderComplete.SetActive(false);

                Round2ButtonTodo.SetActive(false);
                Round3ButtonTodo.SetActive(true);
            }
            else if (Globals.instanace.TournamentRound == 2)
            {
                Round1ButtonCurrent.SetActive(false);
                Round2ButtonCurrent.SetActive(false);
                Round3ButtonCurrent.SetActive(true);

                Round1ButtonComplete.SetActive(true);
                Round2ButtonComplete.SetActive(true);
                Round3ButtonComplete.SetActive(false);

                Round1ButtonBorderComplete.SetActive(true);
                Round2ButtonBorderComplete.SetActive(true);
                Round3ButtonBorderComplete.SetActive(false);

                Round2ButtonTodo.SetActive(false);
                Round3ButtonTodo.SetActive(false);
            }
            else
            {
                // As on the maximum level, an out-of-range round shows all rounds complete with no
                // current marker.
                Round1ButtonCurrent.SetActive(false);
                Round2ButtonCurrent.SetActive(false);
                Round3ButtonCurrent.SetActive(false);

                Round1ButtonComplete.SetActive(true);
                Round2ButtonComplete.SetActive(true);
                Round3ButtonComplete.SetActive(true);

                Round1ButtonBorderComplete.SetActive(true);
                Round2ButtonBorderComplete.SetActive(true);
                Round3ButtonBorderComplete.SetActive(true);

                Round2ButtonTodo.SetActive(false);
                Round3ButtonTodo.SetActive(false);
            }
        }
    }
}
