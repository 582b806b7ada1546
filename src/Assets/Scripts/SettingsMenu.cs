/*
 * Runs a tabbed settings screen whose values live on the shared Globals.instanace object. Each
 * frame, Update repaints the five tab buttons from the static PageState string, shows only the
 * selected tab's child widgets and greys out inputs whose toggle is off. On its first frame only,
 * Update also copies the current Globals values into the widgets and selection flags. Widget
 * callbacks parse or copy each change into a private staging field and raise a matching flag, and
 * nothing reaches Globals until SaveSettings. SaveSettings writes the flagged values, always
 * rewrites the number and mode choices, and resets round counters, while LockedGame limits which
 * numbers, speeds and modes may be picked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Linq;

/// <summary>
/// The public fields are filled in the Unity inspector and Update reads most of them every frame,
/// so any field left unassigned raises a NullReferenceException there.
/// </summary>
public class SettingsMenu : MonoBehaviour
{ 

    /// <summary>
    /// Static, so the chosen tab outlives this component and is shared by every instance. It stays
    /// null until Update or a tab button sets it, and Update treats null as the target tab.
    /// </summary>
    public static string PageState;
    private static string[][] PageStateDataArray;
    public InputField minTargetInput;
    public InputField maxTargetInput;
    public InputField Player1Bullets;
    public InputField Player2Bullets;
    public Toggle LimitedBullets;
    public Slider player1BulletSpeed;
    public Text P1BulletSpeedTextVal;
    public Slider player2BulletSpeed;
    public Text P2BulletSpeedTextVal;
    public Toggle ResetSessionScore;
    public Toggle TimedGameToggle;
    public Toggle Last30Toggle;
    public Toggle SpeedupAllToggle;
    public InputField TimedGame;
    public Toggle IsAmmoToggle;
    public Toggle IsResetScoreToggle;
    public Toggle IsChgTargetToggle;
    public Button TargetBut;
    public Button TimerBut;
    public Button BulletsBut;
    public Button GameObjectsBut;
    public Button GamePlayBut;
    public Button ButtonNum1;
    public Button ButtonNum2;
    public Button ButtonNum3;
    public Button ButtonNum4;
    public Button ButtonNum5;
    public Button ButtonNum6;
    public Button ButtonNum7;
    public Button ButtonNum8;
    public Button ButtonNum9;
    public Button ButtonNum10;
    public Button GamePlayOption1;
    public Button GamePlayOption2;
    public Button GamePlayOption2L;
    public Button GamePlayOption3;

    public Text GamePlayOption1Header;
    public Text GamePlayOption2Header;
    public Text GamePlayOption2LHeader;
    public Text GamePlayOption3Header;
    public Text GamePlayOption1Text;
    public Text GamePlayOption2Text;
    public Text GamePlayOption2LText;
    public Text GamePlayOption3Text;
    public GameObject upgradeBulletSpeedText;
    public GameObject upgradeNumberObjText;
    public GameObject upgradeButton;

    public Text TournamentText;
    /// <summary>
    /// Guards the one-time load in Update. It starts at 0 and only that loop increments it, so the
    /// load runs on the first frame of each instance and never again.
    /// </summary>
    int i = 0;


    /// <summary>
    /// Staged values from the widget callbacks. They stay here until SaveSettings copies them into
    /// Globals.
    /// </summary>
    private bool isLimitedBullets;

    
    private int minTarget;
    private int maxTarget;

    private int player1BulletVal;
    private int player2BulletVal;

    /// <summary>
    /// Unlike the other staged values, this one has no paired flag: SaveSettings zeroes both
    /// session scores whenever it is true.
    /// </summary>
    private bool isResetScore = false;

    private int TimedGameVal;
    private bool isTimedGame;
    private bool isSpeedUp;
    private bool isSpeedUpAll;
    private bool isAmmo;
    private bool isReset;
    private bool isChgTgt;

    /// <summary>
    /// Whether each of the numbers 1 to 10 is selected; BoolNum1 maps to index 0 of
    /// NumbersInPlayArray. They start false, are raised by the first-frame load, toggled by
    /// NumButtonSelect and written back in full by SaveSettings.
    /// </summary>
    private bool BoolNum1;
    private bool BoolNum2;
    private bool BoolNum3;
    private bool BoolNum4;
    private bool BoolNum5;
    private bool BoolNum6;
    private bool BoolNum7;
    private bool BoolNum8;
    private bool BoolNum9;
    private bool BoolNum10;

    /// <summary>
    /// Which gameplay mode is picked. GamePlaySelect keeps exactly one of these true, while the
    /// first-frame load raises one and clears none.
    /// </summary>
    private bool BoolGamePlay1;
    private bool BoolGamePlay2;
    private bool BoolGamePlay3;

    /// <summary>
    /// Dirty flags, one per setting, each set by its matching callback. SaveSettings writes a
    /// staged value to Globals only when its flag is true, so a setting the player never touched
    /// keeps its Globals value instead of being overwritten with the field default.
    /// </summary>
    private bool MinTargetBool;
    private bool MaxTargetBool;
    private bool BulletP1Bool;
    private bool BulletP2Bool;
    private bool LimitedBulletsBool;
    private bool P1BulletSpeedBool;
    private bool P2BulletSpeedBool;
    private bool TimerBool;
    private bool SpeedUpBool;
    private bool SpeedUpAllBool;
    private bool TimerValBool;
    private bool AmmoBool;
    private bool ResetBool;
    private bool ChgTgtBool;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame


    void Update()
    {
        // The upgrade button is shown only while the game is locked. It is re-evaluated every
        // frame, so it follows any change to LockedGame.
        if (Globals.instanace.LockedGame == (true))
        {
            upgradeButton.SetActive(true);
        }
        else
        {
            upgradeButton.SetActive(false);
        }
        print("Pagestate = " + PageState);
        // On the first visit no tab has been chosen yet, so the target tab is selected.
        if (PageState == null)
        {
            PageState = "TargetBut";
        }

        // The selected tab uses white for all three states, while the others are cyan at rest and
        // white when hovered or pressed. At rest, the chosen tab is therefore the only white one.
        Color SelectBtn = Color.white;
        Color NotSelect = Color.cyan;
        Color clearBtn = Color.white;


        // ColorBlock is a struct, so these are copies. The edits below take effect only when the
        // copies are assigned back to each button's colors after the branches.
        ColorBlock tarblock = TargetBut.colors;
        ColorBlock timeblock = TimerBut.colors;
        ColorBlock bullblock = BulletsBut.colors;
        ColorBlock gameobjblock = GameObjectsBut.colors;
        ColorBlock gameplayblock = GamePlayBut.colors;

        // Exactly one branch matches a known PageState. For any other string no branch runs, and
        // every button keeps its current colours.
        if (PageState == "TargetBut")
        {
            tarblock.normalColor = SelectBtn;
            tarblock.highlightedColor = SelectBtn;
            tarblock.pressedColor = SelectBtn;
            timeblock.normalColor = NotSelect;
            timeblock.highlightedColor = clearBtn;
            timeblock.pressedColor = clearBtn;
            bullblock.normalColor = NotSelect;
            bullblock.highlightedColor = clearBtn;
            bullblock.pressedColor = clearBtn;
            gameobjblock.normalColor = NotSelect;
            gameobjblock.highlightedColor = clearBtn;
            gameobjblock.pressedColor = clearBtn;
            gameplayblock.normalColor = NotSelect;
            gameplayblock.highlightedColor = clearBtn;
            gameplayblock.pressedColor = clearBtn;
        }
        else if (PageState == "TimerBut")
        {
            timeblock.normalColor = SelectBtn;
            timeblock.highlightedColor = SelectBtn;
            timeblock.pressedColor = SelectBtn;
            tarblock.normalColor = NotSelect;
            tarblock.highlightedColor = clearBtn;
            tarblock.pressedColor = clearBtn;
            bullblock.normalColor = NotSelect;
            bullblock.highlightedColor = clearBtn;
            bullblock.pressedColor = clearBtn;
            gameobjblock.normalColor = NotSelect;
            gameobjblock.highlightedColor = clearBtn;
            gameobjblock.pressedColor = clearBtn;
            gameplayblock.normalColor = NotSelect;
            gameplayblock.highlightedColor = clearBtn;
            gameplayblock.pressedColor = clearBtn;
        }
        else if (PageState == "BulletsBut")
        {
            bullblock.normalColor = SelectBtn;
            bullblock.highlightedColor = SelectBtn;
            bullblock.pressedColor = SelectBtn;
            tarblock.normalColor = NotSelect;
            tarblock.highlightedColor = clearBtn;
            tarblock.pressedColor = clearBtn;
            timeblock.normalColor = NotSelect;
            timeblock.highlightedColor = clearBtn;
            timeblock.pressedColor = clearBtn;
            gameobjblock.normalColor = NotSelect;
            gameobjblock.highlightedColor = clearBtn;
            gameobjblock.pressedColor = clearBtn;
            gameplayblock.normalColor = NotSelect;
            gameplayblock.highlightedColor = clearBtn;
            gameplayblock.pressedColor = clearBtn;
        }
        else if (PageState == "GameObjectsBut")
        {
            gameobjblock.normalColor = SelectBtn;
            gameobjblock.highlightedColor = SelectBtn;
            gameobjblock.pressedColor = SelectBtn;
            tarblock.normalColor = NotSelect;
            tarblock.highlightedColor = clearBtn;
            tarblock.pressedColor = clearBtn;
            timeblock.normalColor = NotSelect;
            timeblock.highlightedColor = clearBtn;
            timeblock.pressedColor = clearBtn;
            bullblock.normalColor = NotSelect;
            bullblock.highlightedColor = clearBtn;
            bullblock.pressedColor = clearBtn;
            gameplayblock.normalColor = NotSelect;
            gameplayblock.highlightedColor = clearBtn;
            gameplayblock.pressedColor = clearBtn;
        }
        else if (PageState == "GamePlayBut")
        {
            gameplayblock.normalColor = SelectBtn;
            gameplayblock.highlightedColor = SelectBtn;
            gameplayblock.pressedColor = SelectBtn;
            tarblock.normalColor = NotSelect;
            tarblock.highlightedColor = clearBtn;
            tarblock.pressedColor = clearBtn;
            timeblock.normalColor = NotSelect;
            timeblock.highlightedColor = clearBtn;
            timeblock.pressedColor = clearBtn;
            bullblock.normalColor = NotSelect;
            bullblock.highlightedColor = clearBtn;
            bullblock.pressedColor = clearBtn;
            gameobjblock.normalColor = NotSelect;
            gameobjblock.highlightedColor = clearBtn;
            gameobjblock.pressedColor = clearBtn;
        }
        // Writing the edited copies back applies the new tint to each tab button.
        TargetBut.colors = tarblock;
        TimerBut.colors = timeblock;
        BulletsBut.colors = bullblock;
        GameObjectsBut.colors = gameobjblock;
        GamePlayBut.colors = gameplayblock;

        // Each tab button's children are its page content. In the selected tab all children are
        // shown, and in the others only the child named TextHeader stays visible, so every tab
        // label remains while only one page is open.
        foreach (Transform child in TargetBut.transform)
        {
            print("gameobject name = " + child.gameObject.name);
            if ((PageState == "TargetBut") || (child.gameObject.name == "TextHeader"))
            {
                child.gameObject.SetActive(true);

            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
        foreach (Transform child in TimerBut.transform)
        {
            print("gameobject name = " + child.gameObject.name);
            if ((PageState == "TimerBut") || (child.gameObject.name == "TextHeader"))
            {
                child.gameObject.SetActive(true);

            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
        // The bullets page also hides its LockedGameBulletsText child while the game is unlocked,
        // so that note appears only in a locked game.
        foreach (Transform child in BulletsBut.transform)
        {
            print("gameobject name = " + child.gameObject.name);
            if ((PageState == "BulletsBut") || (child.gameObject.name == "TextHeader"))
            {
                if ((Globals.instanace.LockedGame == false) && (child.gameObject.name == "LockedGameBulletsText"))
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    child.gameObject.SetActive(true);
                }
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
        // Same rule as the bullets page, with access6_10_text as the child shown only when locked.
        foreach (Transform child in GameObjectsBut.transform)
        {
            print("gameobject name = " + child.gameObject.name);
            if ((PageState == "GameObjectsBut") || (child.gameObject.name == "TextHeader"))
            {
                if ((Globals.instanace.LockedGame == false) && (child.gameObject.name == "access6_10_text"))
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    child.gameObject.SetActive(true);
                }
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
        // On the gameplay page, any child whose name contains Lock is hidden when unlocked, and
        // the child named SymbolStrike is hidden when locked. The two sets of children swap
        // visibility whenever LockedGame changes, and children matching neither name stay shown.
        foreach (Transform child in GamePlayBut.transform)
        {
            print("gameobject name = " + child.gameObject.name);
            if ((PageState == "GamePlayBut") || (child.gameObject.name == "TextHeader"))
            {
                if ((Globals.instanace.LockedGame == false) && (child.gameObject.name.Contains("Lock")))
                {
                    child.gameObject.SetActive(false);
                }
                else if ((Globals.instanace.LockedGame == true) && (child.gameObject.name == "SymbolStrike"))
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    child.gameObject.SetActive(true);
                }
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }

        // The timed-game input accepts edits only while the timed toggle is on and is greyed out
        // otherwise. This is rechecked every frame, so the input follows the toggle at once.
        if (TimedGameToggle.isOn == true)

        {
            TimedGame.enabled = true;
            TimedGame.image.color = Color.white;
        }
        else
        {
            TimedGame.enabled = false;
            TimedGame.image.color = Color.gray;
        }
        // Same rule for both players' bullet counts, driven by the limited-bullets toggle.
        if (LimitedBullets.isOn == true)

        {
            Player1Bullets.enabled = true;
            Player1Bullets.image.color = Color.white;
            Player2Bullets.enabled = true;
            Player2Bullets.image.color = Color.white;
        }
        else
        {
            Player1Bullets.enabled = false;
            Player1Bullets.image.color = Color.gray;
            Player2Bullets.enabled = false;
            Player2Bullets.image.color = Color.gray;
        }
        
        // One-time load guarded by i: it pulls the current Globals values into the widgets on the
        // first frame only, so later frames do not overwrite what the player is editing.
        while (i < 1)
        {
            print("in update - SettingsMenu.cs - i = " + i);
            minTargetInput.text = Globals.instanace.MinTargetVal.ToString();
            maxTargetInput.text = Globals.instanace.MaxTargetVal.ToString();
            Player1Bullets.text = Globals.instanace.Bullet1CountVal.ToString();
            Player2Bullets.text = Globals.instanace.Bullet2CountVal.ToString();
            // The sliders hold the stored speed divided by 13, the inverse of SaveSettings
            // multiplying by 13; for example, a stored 39 shows as 3. Player 1 is read from the
            // _tmp copy, which SaveSettings keeps equal to P1BulletSpeed.
            player1BulletSpeed.value = Globals.instanace.P1BulletSpeed_tmp / 13f;
            player2BulletSpeed.value = Globals.instanace.P2BulletSpeed / 13f;
            TimedGame.text = Globals.instanace.timedGameLeftVal.ToString();

            // Globals keeps these two settings as ints, where 1 means on and any other value
            // counts as off. Setting isOn raises the toggle's onValueChanged event when the value
            // changes, so any handlers bound to these toggles run here too.
            if (Globals.instanace.LimitedBullets == 1)
            {
                LimitedBullets.isOn = true;
            }
            else
            {
                LimitedBullets.isOn = false;
            }
            if (Globals.instanace.isTimedGame == 1)
            {
                TimedGameToggle.isOn = true;
            }
            else
            {
                TimedGameToggle.isOn = false;
            }
            if (Globals.instanace.Last30SpeedUp == true)
            {
                Last30Toggle.isOn = true;
            }
            else
            {
                Last30Toggle.isOn = false;
            }
            if (Globals.instanace.SpeedUpGameFromStart == true)
            {
                SpeedupAllToggle.isOn = true;
            }
            else
            {
                SpeedupAllToggle.isOn = false;
            }
            if (Globals.instanace.AmmoAppear == true)
            {
                IsAmmoToggle.isOn = true;
            }
            else
            {
                IsAmmoToggle.isOn = false;
            }
            if (Globals.instanace.ResetAppear == true)
            {
                IsResetScoreToggle.isOn = true;
            }
            else
            {
                IsResetScoreToggle.isOn = false;
            }
            if (Globals.instanace.ChgTargetAppear == true)
            {
                IsChgTargetToggle.isOn = true;
            }
            else
            {
                IsChgTargetToggle.isOn = false;
            }
            // Only raises the flags for numbers that are in play; numbers not in play keep their
            // default false.
            if (Globals.instanace.NumbersInPlayArray[0] == true)
            {
                BoolNum1 = true;
            }
            if (Globals.instanace.NumbersInPlayArray[1] == true)
            {
                BoolNum2 = true;
            }
            if (Globals.instanace.NumbersInPlayArray[2] == true)
            {
                BoolNum3 = true;
            }
            if (Globals.instanace.NumbersInPlayArray[3] == true)
            {
                BoolNum4 = true;
            }
            if (Globals.instanace.NumbersInPlayArray[4] == true)
            {
                BoolNum5 = true;
            }
            if (Globals.instanace.NumbersInPlayArray[5] == true)
            {
                BoolNum6 = true;
            }
            if (Globals.instanace.NumbersInPlayArray[6] == true)
            {
                BoolNum7 = true;
            }
            if (Globals.instanace.NumbersInPlayArray[7] == true)
            {
                BoolNum8 = true;
            }
            if (Globals.instanace.NumbersInPlayArray[8] == true)
            {
                BoolNum9 = true;
            }
            if (Globals.instanace.NumbersInPlayArray[9] == true)
            {
                BoolNum10 = true;
            }

            // Mode priority on load: the mix flag wins, then the plain transform flag, and
            // otherwise option 1. For example, GameTransform true with GameTransformMix false
            // selects option 2.
            if (Globals.instanace.GameTransformMix == true)
            {
                BoolGamePlay3 = true;

            }
            else if (Globals.instanace.GameTransform == true)
            {
                BoolGamePlay2 = true;
            }
            else
            {
                BoolGamePlay1 = true;
            }

            i++;
        }

        // An explicit RGBA colour marks the chosen gameplay mode, while the number buttons use
        // Color.green.
        Color SelectedObject = new Color32(23, 246, 11, 255);

        Color DeselectedObject = Color.white;
        Color SelectedNumber = Color.green;
        Color DeselectedButton = Color.white;
        Color SelectedLockableNumber = Color.green;
        Color DeselectedLockable = Color.white;
        // In a locked game, numbers 6 to 10 are drawn grey whether selected or not. This matches
        // NumButtonSelect, which ignores presses on them while locked.
        if (Globals.instanace.LockedGame == true)
        {
            SelectedLockableNumber = Color.grey;
            DeselectedLockable = Color.grey;
        }

        // Numbers 1 to 5 always show their selection in green, and numbers 6 to 10 use the
        // lockable colours set above. As with the tabs, these are struct copies that are assigned
        // back after the branches.
        ColorBlock num1 = ButtonNum1.colors;
        ColorBlock num2 = ButtonNum2.colors;
        ColorBlock num3 = ButtonNum3.colors;
        ColorBlock num4 = ButtonNum4.colors;
        ColorBlock num5 = ButtonNum5.colors;
        ColorBlock num6 = ButtonNum6.colors;
        ColorBlock num7 = ButtonNum7.colors;
        ColorBlock num8 = ButtonNum8.colors;
        ColorBlock num9 = ButtonNum9.colors;
        ColorBlock num10 = ButtonNum10.colors;

        if (BoolNum1 == true)
            {
            num1.normalColor = SelectedNumber;
            num1.highlightedColor = SelectedNumber;
            num1.pressedColor = SelectedNumber;
            }
            else
            {
            num1.normalColor = DeselectedButton;
            num1.highlightedColor = DeselectedButton;
            num1.pressedColor = DeselectedButton;
        }

        if (BoolNum2 == true)
        {
            num2.normalColor = SelectedNumber;
            num2.highlightedColor = SelectedNumber;
            num2.pressedColor = SelectedNumber;
        }
        else
        {
            num2.normalColor = DeselectedButton;
            num2.highlightedColor = DeselectedButton;
            num2.pressedColor = DeselectedButton;
        }

        if (BoolNum3 == true)
        {
            num3.normalColor = SelectedNumber;
            num3.highlightedColor = SelectedNumber;
            num3.pressedColor = SelectedNumber;
        }
        else
        {
            num3.normalColor = DeselectedButton;
            num3.highlightedColor = DeselectedButton;
            num3.pressedColor = DeselectedButton;
        }

        if (BoolNum4 == true)
        {
            num4.normalColor = SelectedNumber;
            num4.highlightedColor = SelectedNumber;
            num4.pressedColor = SelectedNumber;
        }
        else
        {
            num4.normalColor = DeselectedButton;
            num4.highlightedColor = DeselectedButton;
            num4.pressedColor = DeselectedButton;
        }

        if (BoolNum5 == true)
        {
            num5.normalColor = SelectedNumber;
            num5.highlightedColor = SelectedNumber;
            num5.pressedColor = SelectedNumber;
        }
        else
        {
            num5.normalColor = DeselectedButton;
            num5.highlightedColor = DeselectedButton;
            num5.pressedColor = DeselectedButton;
        }

        // From here on the lockable colours apply; for example, with LockedGame true and BoolNum7
        // true, button 7 is grey rather than green.
        if (BoolNum6 == true)
        {
            num6.normalColor = SelectedLockableNumber;
            num6.highlightedColor = SelectedLockableNumber;
            num6.pressedColor = SelectedLockableNumber;
        }
        else
        {
            num6.normalColor = DeselectedLockable;
            num6.highlightedColor = DeselectedLockable;
            num6.pressedColor = DeselectedLockable;
        }

        if (BoolNum7 == true)
        {
            num7.normalColor = SelectedLockableNumber;
            num7.highlightedColor = SelectedLockableNumber;
            num7.pressedColor = SelectedLockableNumber;
        }
        else
        {
            num7.normalColor = DeselectedLockable;
            num7.highlightedColor = DeselectedLockable;
            num7.pressedColor = DeselectedLockable;
        }

        if (BoolNum8 == true)
        {
            num8.normalColor = SelectedLockableNumber;
            num8.highlightedColor = SelectedLockableNumber;
            num8.pressedColor = SelectedLockableNumber;
        }
        else
        {
            num8.normalColor = DeselectedLockable;
            num8.highlightedColor = DeselectedLockable;
            num8.pressedColor = DeselectedLockable;
        }

        if (BoolNum9 == true)
        {
            num9.normalColor = SelectedLockableNumber;
            num9.highlightedColor = SelectedLockableNumber;
            num9.pressedColor = SelectedLockableNumber;
        }
        else
        {
            num9.normalColor = DeselectedLockable;
            num9.highlightedColor = DeselectedLockable;
            num9.pressedColor = DeselectedLockable;
        }

        if (BoolNum10 == true)
        {
            num10.normalColor = SelectedLockableNumber;
            num10.highlightedColor = SelectedLockableNumber;
            num10.pressedColor = SelectedLockableNumber;
        }
        else
        {
            num10.normalColor = DeselectedLockable;
            num10.highlightedColor = DeselectedLockable;
            num10.pressedColor = DeselectedLockable;
        }

        // Applies all ten edited colour blocks to their buttons.
        ButtonNum1.colors = num1;
        ButtonNum2.colors = num2;
        ButtonNum3.colors = num3;
        ButtonNum4.colors = num4;
        ButtonNum5.colors = num5;
        ButtonNum6.colors = num6;
        ButtonNum7.colors = num7;
        ButtonNum8.colors = num8;
        ButtonNum9.colors = num9;
        ButtonNum10.colors = num10;

        // The mode buttons follow the same copy, edit and assign pattern. Options 2 and 2L are two
        // buttons for one mode and are always coloured together.
        ColorBlock play1 = GamePlayOption1.colors;
        ColorBlock play2 = GamePlayOption2.colors;
        ColorBlock play2l = GamePlayOption2L.colors;
        ColorBlock play3 = GamePlayOption3.colors;

        // A locked game always shows option 1 as chosen and greys every other option and its
        // texts, whatever flag is set. This matches GamePlaySelect, which forces option 1 while
        // locked.
        if ((BoolGamePlay1 == true) || (Globals.instanace.LockedGame == true))
        {
            play1.normalColor = SelectedObject;
            play1.highlightedColor = SelectedObject;
            play1.pressedColor = SelectedObject;
            play2.normalColor = DeselectedLockable;
            play2.highlightedColor = DeselectedLockable;
            play2.pressedColor = DeselectedLockable;
            play2l.normalColor = DeselectedLockable;
            play2l.highlightedColor = DeselectedLockable;
            play2l.pressedColor = DeselectedLockable;
            play3.normalColor = DeselectedLockable;
            play3.highlightedColor = DeselectedLockable;
            play3.pressedColor = DeselectedLockable;
            GamePlayOption1Header.color = SelectedObject;
            GamePlayOption2Header.color = DeselectedLockable;
            GamePlayOption2LHeader.color = DeselectedLockable;
            GamePlayOption3Header.color = DeselectedLockable;
            GamePlayOption1Text.color = SelectedObject;
            GamePlayOption2Text.color = DeselectedLockable;
            GamePlayOption2LText.color = DeselectedLockable;
            GamePlayOption3Text.color = DeselectedLockable;
        }
        else if (BoolGamePlay1 == true)
        {
            play1.normalColor = SelectedObject;
            play1.highlightedColor = SelectedObject;
            play1.pressedColor = SelectedObject;
            play2.normalColor = DeselectedButton;
            play2.highlightedColor = DeselectedButton;
            play2.pressedColor = DeselectedButton;
            play2l.normalColor = DeselectedButton;
            play2l.highlightedColor = DeselectedButton;
            play2l.pressedColor = DeselectedButton;
            play3.normalColor = DeselectedButton;
            play3.highlightedColor = DeselectedButton;
            play3.pressedColor = DeselectedButton;
            GamePlayOption1Header.color = SelectedObject;
            GamePlayOption2Header.color = DeselectedObject;
            GamePlayOption2LHeader.color = DeselectedObject;
            GamePlayOption3Header.color = DeselectedObject;
            GamePlayOption1Text.color = SelectedObject;
            GamePlayOption2Text.color = DeselectedLockable;
            GamePlayOption2LText.color = DeselectedLockable;
            GamePlayOption3Text.color = DeselectedLockable;
        }
        else if (BoolGamePlay2 == true)
        {
            play2.normalColor = SelectedObject;
            play2.highlightedColor = SelectedObject;
            play2.pressedColor = SelectedObject;
            play2l.normalColor = SelectedObject;
            play2l.highlightedColor = SelectedObject;
            play2l.pressedColor = SelectedObject;
            play1.normalColor = DeselectedButton;
            play1.highlightedColor = DeselectedButton;
            play1.pressedColor = DeselectedButton;
            play3.normalColor = DeselectedButton;
            play3.highlightedColor = DeselectedButton;
            play3.pressedColor = DeselectedButton;
            GamePlayOption2Header.color = SelectedObject;
            GamePlayOption2LHeader.color = SelectedObject;
            GamePlayOption1Header.color = DeselectedObject;
            GamePlayOption3Header.color = DeselectedObject;
            GamePlayOption2Text.color = SelectedObject;
            GamePlayOption2LText.color = SelectedObject;
            // Unselected option texts use DeselectedLockable, which is white while unlocked, so
            // they match the headers here.
            GamePlayOption1Text.color = DeselectedLockable;
            GamePlayOption3Text.color = DeselectedLockable;
        }
        else
        {
            play3.normalColor = SelectedObject;
            play3.highlightedColor = SelectedObject;
            play3.pressedColor = SelectedObject;
            play2.normalColor = DeselectedButton;
            play2.highlightedColor = DeselectedButton;
            play2.pressedColor = DeselectedButton;
            play2l.normalColor = DeselectedButton;
            play2l.highlightedColor = DeselectedButton;
            play2l.pressedColor = DeselectedButton;
            play1.normalColor = DeselectedButton;
            play1.highlightedColor = DeselectedButton;
            play1.pressedColor = DeselectedButton;
            GamePlayOption3Header.color = SelectedObject;
            GamePlayOption1Header.color = DeselectedObject;
            GamePlayOption2Header.color = DeselectedObject;
            GamePlayOption2LHeader.color = DeselectedObject;
            GamePlayOption3Text.color = SelectedObject;
            GamePlayOption1Text.color = DeselectedLockable;
            GamePlayOption2Text.color = DeselectedLockable;
            GamePlayOption2LText.color = DeselectedLockable;
        }

        GamePlayOption1.colors = play1;
        GamePlayOption2.colors = play2;
        GamePlayOption2L.colors = play2l;
        GamePlayOption3.colors = play3;


    }

    /// <summary>
    /// Toggle callback for limited bullets: it stages the choice and marks it for SaveSettings.
    /// Globals.LimitedBullets itself changes only on save.
    /// </summary>
    public void SetBulletsOnOff(bool isLimited)
    {
        if (isLimited)
        {
            isLimitedBullets = true;
        }
        else
        {
            isLimitedBullets = false;
        }
        LimitedBulletsBool = true;

    }

    /// <summary>
    /// Stages whether saving should zero both players' session scores. There is no dirty flag;
    /// SaveSettings reads this value directly.
    /// </summary>
    public void SetResetScore(bool isReset)
    {
        if (isReset)
        {
            isResetScore = true;
            
        }
        else
        {
            isResetScore = false;
        }
    }

    /// <summary>
    /// Input callback for the timer length. Int32.Parse throws FormatException on text that is not
    /// a whole number, including empty text, and OverflowException outside the int range. In either
    /// case the flag is not raised and the old staged value stays.
    /// </summary>
    public void setTimedGame (string timerVal)
    {
        TimedGameVal = Int32.Parse(timerVal);
        TimerValBool = true;
    }

    /// <summary>
    /// The toggle callbacks from here on share one pattern: copy the bool into a staging field and
    /// raise its dirty flag. SaveSettings then writes the value even when it is false.
    /// </summary>
    public void SetTimerOnOff(bool timerTog)
    {
        print("timertog bool == " + timerTog);
        if (timerTog )
        {
            isTimedGame = true;
        }
        else
        {
            isTimedGame = false;
        }
        TimerBool = true;
    }

    /// <summary>
    /// Stages the last-30 speed-up choice, which is saved to Last30SpeedUp.
    /// </summary>
    public void SetSpeedUpOnOff(bool speedUpTog)
    {
        print("speed up bool == " + speedUpTog);
        if (speedUpTog)
        {
            isSpeedUp = true;
        }
        else
        {
            isSpeedUp = false;
        }
        SpeedUpBool = true;
    }
    /// <summary>
    /// Stages speed-up from the start. On save, this choice also sets RandomNumWait.
    /// </summary>
    public void SetSpeedUpAllOnOff(bool speedUpAllTog)
    {
        print("speed up bool == " + speedUpAllTog);
        if (speedUpAllTog)
        {
            isSpeedUpAll = true;
        }
        else
        {
            isSpeedUpAll = false;
        }
        SpeedUpAllBool = true;
    }

    /// <summary>
    /// Stages whether ammo pickups appear, saved to both AmmoAppear and its _tmp copy.
    /// </summary>
    public void SetAmmoOnOff(bool ammoTog)
    {
        if (ammoTog)
        {
            isAmmo = true;
        }
        else
        {
            isAmmo = false;
        }
        AmmoBool = true;
    }
    /// <summary>
    /// Stages whether the reset-score object appears, which is separate from the session-score
    /// reset in SetResetScore.
    /// </summary>
    public void SetResetScoreOnOff(bool resetTog)
    {
        if (resetTog)
        {
            isReset = true;
        }
        else
        {
            isReset = false;
        }
        ResetBool = true;
    }
    /// <summary>
    /// Stages whether the change-target object appears, saved to ChgTargetAppear.
    /// </summary>
    public void SetChgTgtOnOff(bool chgTgtTog)
    {
        if (chgTgtTog)
        {
            isChgTgt = true;
        }
        else
        {
            isChgTgt = false;
        }
        ChgTgtBool = true;
    }


    /// <summary>
    /// Clamps the count to at least 1: text 0 or -3 stages 1, and text 12 stages 12. The text is
    /// parsed twice, and a non-number throws on the first parse, leaving the staged count and its
    /// flag untouched.
    /// </summary>
    public void setPlayer1BulletCount(string p1Count)
    {
   
        if (Int32.Parse(p1Count) < 1)
        {
            player1BulletVal = 1;
        }
        else { 
        player1BulletVal = Int32.Parse(p1Count);
        }
        BulletP1Bool = true;
    }

    /// <summary>
    /// Same clamp to at least 1 for player 2's count.
    /// </summary>
    public void setPlayer2BulletCount(string p2Count)
    {

        if (Int32.Parse(p2Count) < 1)
        {
            player2BulletVal = 1;
        }
        else
        {
            player2BulletVal = Int32.Parse(p2Count);
        }
        BulletP2Bool = true;
    }

    /// <summary>
    /// Stages the minimum target exactly as typed, with no clamp unlike the bullet counts. A parse
    /// failure throws before the flag is raised.
    /// </summary>
    public void SetMinTarget (String MinVal)
    {
        minTarget = Int32.Parse(MinVal);
        MinTargetBool = true;
    }

    /// <summary>
    /// Stages the maximum target the same way, logging the raw text first.
    /// </summary>
    public void SetMaxTarget(String MaxVal)
    {
        print("string MaxVal = " + MaxVal);
        maxTarget = Int32.Parse(MaxVal);
        MaxTargetBool = true;
    }

    /// <summary>
    /// Slider callback for player 1's speed. It labels levels 1 to 3, and then, when the game is
    /// locked, pushes 4 or 5 back to 3 so the faster levels cannot be kept. When unlocked, 4 reads
    /// Fast and 5 or more reads Super Fast; for example, a locked 5 resets the slider to 3 and sets
    /// no label in this call.
    /// </summary>
    public void SetP1BulletSpeed(float P1BulletSpeed)
    {
        // SaveSettings reads the slider's current value rather than this argument, so after a
        // locked reset to 3, the value saved is 3.
        player1BulletSpeed.value = P1BulletSpeed;
        P1BulletSpeedBool = true;
        if (P1BulletSpeed == 1)
        {
            P1BulletSpeedTextVal.text = "Very Slow";
        }
        else if (P1BulletSpeed == 2)
        {
            P1BulletSpeedTextVal.text = "Slow";
        }
        else if (P1BulletSpeed == 3)
        {
            P1BulletSpeedTextVal.text = "Normal";
        }
        if (Globals.instanace.LockedGame == true)
        {
            if (P1BulletSpeed == 4)
            {
                player1BulletSpeed.value = 3;
            }
            else if (P1BulletSpeed == 5)
            {
                player1BulletSpeed.value = 3;
            }
        }
        else
        {
            if (P1BulletSpeed == 4)
            {
                P1BulletSpeedTextVal.text = "Fast";
            }
            else if (P1BulletSpeed >= 5)
            {
                P1BulletSpeedTextVal.text = "Super Fast";
            }
        }
    }

    /// <summary>
    /// Mirror of SetP1BulletSpeed for player 2, with the same lock rule and labels.
    /// </summary>
    public void SetP2BulletSpeed(float P2BulletSpeed)
    {
        player2BulletSpeed.value = P2BulletSpeed;
        P2BulletSpeedBool = true;
        if (P2BulletSpeed == 1)
        {
            P2BulletSpeedTextVal.text = "Very Slow";
        }
        else if (P2BulletSpeed == 2)
        {
            P2BulletSpeedTextVal.text = "Slow";
        }
        else if (P2BulletSpeed == 3)
        {
            P2BulletSpeedTextVal.text = "Normal";
        }
        if (Globals.instanace.LockedGame == true)
        {
            if (P2BulletSpeed == 4)
            {
                player2BulletSpeed.value = 3;
            }
            else if (P2BulletSpeed == 5)
            {
                player2BulletSpeed.value = 3;
            }
        }
        else
        {
            if (P2BulletSpeed == 4)
            {
                P2BulletSpeedTextVal.text = "Fast";
            }
            else if (P2BulletSpeed >= 5)
            {
                P2BulletSpeedTextVal.text = "Super Fast";
            }
        }
    }

    /// <summary>
    /// Commits the staged settings to Globals and readies a new round. Flagged settings are copied
    /// only if their callback ran since this component started, the number choices and mode are
    /// written every time, and then per-round counters and scores are reset.
    /// </summary>
    public void SaveSettings()
    {
        // Each guarded block below writes only when its flag is set; the int-valued Globals
        // settings get 1 for on and 0 for off.
        if (LimitedBulletsBool)
        {
            if (isLimitedBullets)
            {
                Globals.instanace.LimitedBullets = 1;
            }
            else
            {
                Globals.instanace.LimitedBullets = 0;
            }
        }
        if (TimerBool)
        {
            if (isTimedGame)
            {
                Globals.instanace.isTimedGame = 1;
            }
            else
            {
                Globals.instanace.isTimedGame = 0;
            }
        }
        if (SpeedUpBool)
        {
            if (isSpeedUp)
            {
                Globals.instanace.Last30SpeedUp = true;
            }
            else
            {
                Globals.instanace.Last30SpeedUp = false;
            }
        }
        // Speed-up from the start also sets RandomNumWait: dropSpeedFast when on, 2.0f when off.
        if (SpeedUpAllBool)
        {
            if (isSpeedUpAll)
            {
                Globals.instanace.SpeedUpGameFromStart = true;
                Globals.instanace.RandomNumWait = Globals.instanace.dropSpeedFast;
            }
            else
            {
                Globals.instanace.SpeedUpGameFromStart = false;
                Globals.instanace.RandomNumWait = 2.0f;
            }
        }
        if (AmmoBool)
        {
            if (isAmmo)
            {
                Globals.instanace.AmmoAppear = true;
            }
            else
            {
                Globals.instanace.AmmoAppear = false;
            }
            // Keeps the _tmp copy in step with AmmoAppear whenever ammo is saved.
            Globals.instanace.AmmoAppear_tmp = Globals.instanace.AmmoAppear;
        }
        if (ResetBool)
        {
            if (isReset)
            {
                Globals.instanace.ResetAppear = true;
               
            }
            else
            {
                Globals.instanace.ResetAppear = false;
            }
           
        }
        if (ChgTgtBool)
        {
            if (isChgTgt)
            {
                Globals.instanace.ChgTargetAppear = true;
            }
            else
            {
                Globals.instanace.ChgTargetAppear = false;
            }
        }
        // Session scores are zeroed only when the reset toggle was on at save time.
        if (isResetScore == true)
        {
            Globals.instanace.P1SessionScore = 0;
            Globals.instanace.P2SessionScore = 0;
        }
        // Both the configured count and the live count take the new value.
        if (BulletP1Bool)
        {
            Globals.instanace.Bullet1CountVal = player1BulletVal;
            Globals.instanace.Bullet1Count = player1BulletVal;
        }
        if (BulletP2Bool)
        {
            Globals.instanace.Bullet2CountVal = player2BulletVal;
            Globals.instanace.Bullet2Count = player2BulletVal;
        }
        // Sets both the configured timer length and the time left in the current run.
        if (TimerValBool)
        {
            print ("Globals.instanace.timedGameLeftVal 2 = " + Globals.instanace.timedGameLeftVal);
            Globals.instanace.timedGameLeftVal = TimedGameVal;
            Globals.instanace.timedGameLeft = TimedGameVal;
            print("Globals.instanace.timedGameLeftVal 3 = " + Globals.instanace.timedGameLeftVal);
        }
        if (MinTargetBool)
        {
            Globals.instanace.MinTargetVal = minTarget;
        }
        if (MaxTargetBool)
        {
            Globals.instanace.MaxTargetVal = maxTarget;
        }
        // The stored speed is the slider value times 13, the inverse of the load, so slider 3
        // stores 39. The _tmp copy is kept equal because the load reads player 1 from it.
        if (P1BulletSpeedBool)
        {
            Globals.instanace.P1BulletSpeed = player1BulletSpeed.value * 13;
            Globals.instanace.P1BulletSpeed_tmp = Globals.instanace.P1BulletSpeed;
            print("Globals.instanace.P1BulletSpeed = " + player1BulletSpeed);
        }
        // Player 2 has no _tmp copy here, and the load reads P2BulletSpeed directly.
        if (P2BulletSpeedBool)
        {
            Globals.instanace.P2BulletSpeed = player2BulletSpeed.value *13;
            print("Globals.instanace.P2BulletSpeed = " + player2BulletSpeed);
        }

        // All ten entries are overwritten from the flags, so any number not selected on this
        // screen is removed from play.
        if (BoolNum1 == true)
        {
            Globals.instanace.NumbersInPlayArray[0] = true;
        }
        else
        {
            Globals.instanace.NumbersInPlayArray[0] = false;
        }

        if (BoolNum2 == true)
        {
            Globals.instanace.NumbersInPlayArray[1] = true;
        }
        else
        {
            Globals.instanace.NumbersInPlayArray[1] = false;
        }

        if (BoolNum3 == true)
        {
            Globals.instanace.NumbersInPlayArray[2] = true;
        }
        else
        {
            Globals.instanace.NumbersInPlayArray[2] = false;
        }

        if (BoolNum4 == true)
        {
            Globals.instanace.NumbersInPlayArray[3] = true;
        }
        else
        {
            Globals.instanace.NumbersInPlayArray[3] = false;
        }

        if (BoolNum5 == true)
        {
            Globals.instanace.NumbersInPlayArray[4] = true;
        }
        else
        {
            Globals.instanace.NumbersInPlayArray[4] = false;
        }

        if (BoolNum6 == true)
        {
            Globals.instanace.NumbersInPlayArray[5] = true;
        }
        else
        {
            Globals.instanace.NumbersInPlayArray[5] = false;
        }

        if (BoolNum7 == true)
        {
            Globals.instanace.NumbersInPlayArray[6] = true;
        }
        else
        {
            Globals.instanace.NumbersInPlayArray[6] = false;
        }

        if (BoolNum8 == true)
        {
            Globals.instanace.NumbersInPlayArray[7] = true;
        }
        else
        {
            Globals.instanace.NumbersInPlayArray[7] = false;
        }

        if (BoolNum9 == true)
        {
            Globals.instanace.NumbersInPlayArray[8] = true;
        }
        else
        {
            Globals.instanace.NumbersInPlayArray[8] = false;
        }

        if (BoolNum10 == true)
        {
            Globals.instanace.NumbersInPlayArray[9] = true;
        }
        else
        {
            Globals.instanace.NumbersInPlayArray[9] = false;
        }

        // Mode write-back, traced: option 1 clears both flags; option 2 sets GameTransform and the
        // else below clears the mix flag; option 3 sets both flags. The results are then mirrored
        // into the _tmp copies.
        if (BoolGamePlay1)
        {
            Globals.instanace.GameTransform = false;
            Globals.instanace.GameTransformMix = false;
        }

        if (BoolGamePlay2)
        {
            Globals.instanace.GameTransform = true;
        }
        if (BoolGamePlay3)
        {
            Globals.instanace.GameTransform = true;
            Globals.instanace.GameTransformMix = true;
        }
        else
        {
            Globals.instanace.GameTransformMix = false;
        }
        Globals.instanace.GameTransform_tmp = Globals.instanace.GameTransform;
        Globals.instanace.GameTransformMix_tmp = Globals.instanace.GameTransformMix;
        // Resets the round state for the next game. This covers game-over markers, freezes and
        // scores, sets both timeLeft counters to 10, and restores the live bullet counts from the
        // configured ones even when the counts were not edited.
        Globals.instanace.GameOver = 0;
        Globals.instanace.GameOverCounter = 0;
        Globals.instanace.Player1Freeze = 0;
        Globals.instanace.Player2Freeze = 0;
        Globals.instanace.Player1Score = 0;
        Globals.instanace.Player2Score = 0;
        Globals.instanace.timeLeft1 = 10;
        Globals.instanace.timeLeft2 = 10;
        Globals.instanace.BulletCountDelayCheck = 0;
        Globals.instanace.CountdownBong30Played = 0;
        Globals.instanace.Bullet1Count = Globals.instanace.Bullet1CountVal;
        Globals.instanace.Bullet2Count = Globals.instanace.Bullet2CountVal;
        Globals.instanace.WhichMenuPage = 1;
    }

    /// <summary>
    /// The tab button callbacks only change PageState; Update applies the colours and visibility on
    /// the next frame.
    /// </summary>
    public void GamePlayButton() {
        PageState = "GamePlayBut";
    }
    public void TargetButton()
    {
        PageState = "TargetBut";
    }
    public void TimerButton()
    {
        PageState = "TimerBut";
    }

    public void BulletsButton()
    {
        PageState = "BulletsBut";
    }

    public void GameObjectsButton()
    {
        PageState = "GameObjectsBut";
    }

    /// <summary>
    /// Flips the selection of one number. Values 1 to 5 always toggle, 6 to 10 toggle only when
    /// unlocked, and any other value changes nothing; for example, pressing 7 twice while unlocked
    /// selects and then deselects it.
    /// </summary>
    public void NumButtonSelect(int NumVal)
    {
        if (NumVal == 1)
        {
            if (BoolNum1 == true)
            {
                BoolNum1 = false;
            }
            else
            {
                BoolNum1 = true;
            }
        }
        if (NumVal == 2)
        {
            if (BoolNum2 == true)
            {
                BoolNum2 = false;
            }
            else
            {
                BoolNum2 = true;
            }
        }
        if (NumVal == 3)
        {
            if (BoolNum3 == true)
            {
                BoolNum3 = false;
            }
            else
            {
                BoolNum3 = true;
            }
        }
        if (NumVal == 4)
        {
            if (BoolNum4 == true)
            {
                BoolNum4 = false;
            }
            else
            {
                BoolNum4 = true;
            }
        }
        if (NumVal == 5)
        {
            if (BoolNum5 == true)
            {
                BoolNum5 = false;
            }
            else
            {
                BoolNum5 = true;
            }
        }
        if (Globals.instanace.LockedGame == false)
        {
            if (NumVal == 6)
            {
                if (BoolNum6 == true)
                {
                    BoolNum6 = false;
                }
                else
                {
                    BoolNum6 = true;
                }
            }
            if (NumVal == 7)
            {
                if (BoolNum7 == true)
                {
                    BoolNum7 = false;
                }
                else
                {
                    BoolNum7 = true;
                }
            }
            if (NumVal == 8)
            {
                if (BoolNum8 == true)
                {
                    BoolNum8 = false;
                }
                else
                {
                    BoolNum8 = true;
                }
            }
            if (NumVal == 9)
            {
                if (BoolNum9 == true)
                {
                    BoolNum9 = false;
                }
                else
                {
                    BoolNum9 = true;
                }
            }
            if (NumVal == 10)
            {
                if (BoolNum10 == true)
                {
                    BoolNum10 = false;
                }
                else
                {
                    BoolNum10 = true;
                }
            }
        }
    }

    /// <summary>
    /// Selects one gameplay mode and clears the other two. A locked game forces option 1 whatever
    /// was pressed; when unlocked, 1 and 2 pick those modes and any other value, such as 3, picks
    /// option 3.
    /// </summary>
    public void GamePlaySelect(int ButtonSelect)
    {
        if ((ButtonSelect == 1) || (Globals.instanace.LockedGame == true))
        {
            BoolGamePlay1 = true;
            BoolGamePlay2 = false;
            BoolGamePlay3 = false;
        }
        else if (ButtonSelect == 2)
        {
            BoolGamePlay1 = false;
            BoolGamePlay2 = true;
            BoolGamePlay3 = false;
        }
        else
        {
            BoolGamePlay1 = false;
            BoolGamePlay2 = false;
            BoolGamePlay3 = true;
        }
    }

    /// <summary>
    /// Opens the upgrade screen by setting WhichMenuPage and switching scenes. The scene is loaded
    /// only when it is not already the active one, so a call from within that scene only changes
    /// the page value.
    /// </summary>
    public void Upgrade()
    {
        Globals.instanace.WhichMenuPage = 3;  // this is to show the upgrade page 
        if (SceneManager.GetActiveScene().name != "Game_Over_Restart")
        {
            SceneManager.LoadScene("Game_Over_Restart");
        }
    }

}
