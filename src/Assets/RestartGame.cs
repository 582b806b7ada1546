/*
 * Drives the game's menu buttons by reading and writing the shared Globals.instanace state. It
 * sets which menu page is wanted, toggles button visibility for the player-count and game-mode
 * choices, and loads the countdown scene to start single-player, multiplayer or tournament games.
 * Tournament play copies the normal settings into their _tmp fields in SetTournamentVariables and
 * copies them back in postTournamentReset, so the two must stay paired. ResetCounters refills
 * per-game counters from the configured values, so settings must be in place before it runs.
 * RestartOrMenu then shows the panel that matches WhichMenuPage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class RestartGame : MonoBehaviour {
	/// <summary>
	/// Each top menu entry has a large and a small object; SinglePlayer and MultiPlayer show one of
	/// each pair, and the large one marks the chosen entry.
	/// </summary>
	public GameObject ButtonSettingsLarge;
	public GameObject ButtonSettingsSmall;
	public GameObject ButtonMultiLarge;
	public GameObject ButtonMultiSmall;
	public GameObject ButtonSingleLarge;
	public GameObject ButtonSingleSmall;
	public GameObject ButtonHowToPlayLarge;
	public GameObject ButtonHowToPlaySmall;
	public GameObject ButtonTournamentLarge;
	public GameObject ButtonTournamentSmall;
	/// <summary>
	/// Difficulty buttons; levels 3 to 5 also have locked variants, which are shown instead when
	/// the game is locked.
	/// </summary>
	public GameObject ButtonL1;
	public GameObject ButtonL2;
	public GameObject ButtonL3;
	public GameObject ButtonL4;
	public GameObject ButtonL5;
	public GameObject ButtonL3_locked;
	public GameObject ButtonL4_locked;
	public GameObject ButtonL5_locked;
	public GameObject ButtonUnlock;
	public GameObject ButtonNumberDrop;
	public GameObject ButtonSymbolStrike;
	public GameObject ButtonMixItUp;
	public GameObject ButtonSymbolStrike_locked;
	public GameObject ButtonMixItUp_locked;
	public GameObject ButtonGamePlayDesc;
	public GameObject ButtonPlayer1DifficultyLvl;
	public Slider BlitzModeSlider;


	// Use this for initialization
	public void Start(){
		// The upgrade button is visible only in the locked game.
		if (Globals.instanace.LockedGame) { 
			ButtonUnlock.SetActive(true);
		} else {
			ButtonUnlock.SetActive(false);
		}
		// Tournament completion is read from saved data only while the in-memory value is 0, so a
		// value set earlier in the session is kept.
		if(Globals.instanace.TournamentComplete==0){
			print("Tournamen Complete b4 = "+Globals.instanace.TournamentComplete);
			 Globals.instanace.TournamentComplete = TournamentLevelReader.LoadTournamentLevel().TournamentComplete;
			print("Tournamen Complete after = "+Globals.instanace.TournamentComplete);
		}
		// Coming back from a tournament game opens the tournament page rather than the main page.
		if (Globals.instanace.TournamentMode) {
			Globals.instanace.WhichMenuPage =4;
		}
	}

	public void multiplayerStart(){
		ResetCounters ();
		Globals.instanace.OnePlayerGame = false;
		// LoadLevel and StartTournament overwrite P1BulletSpeed, so the saved setting is put back
		// before a two-player game.
		Globals.instanace.P1BulletSpeed = Globals.instanace.P1BulletSpeed_tmp;
		SceneManager.LoadScene("SplashScreenCountDown_part2");
	}


	public void mainMenu(){
		if(Globals.instanace.TournamentMode){
			// postTournamentReset runs before ResetCounters, so the counters are refilled from the
			// restored bullet counts and timer rather than from the tournament values.
			postTournamentReset ();

			// At the last level both round counters are cleared; otherwise only the round is
			// cleared and the round maximum is kept.
			if ( Globals.instanace.TournamentLevel == Globals.instanace.TournamentLevelMax) {
				Globals.instanace.TournamentRound = 0;
				Globals.instanace.TournamentRoundMax = 0;
			}else{
				Globals.instanace.TournamentRound = 0;
			}
			TournamentLevelReader.SaveTournamentLevel();
		}
		ResetCounters ();
		Globals.instanace.WhichMenuPage =1;
		// The scene is loaded only when it is not already active; otherwise the page change alone
		// switches panels.
		if (SceneManager.GetActiveScene().name!="Game_Over_Restart") {
			SceneManager.LoadScene("Game_Over_Restart");
				
		}
	}
	public void MainMenuFromMenuPg(){
		ResetCounters ();
		Globals.instanace.TournamentMode=false;
		Globals.instanace.WhichMenuPage =1;
	}
	public void settings(){
		ResetCounters ();
		Globals.instanace.WhichMenuPage =2;
		// ResetCounters has already run with the tournament values in place, so after the restore
		// the ammo flag and both countdown fields are written directly with fixed values.
		if (Globals.instanace.TournamentMode) {
			postTournamentReset ();
			Globals.instanace.AmmoAppear=true;
			Globals.instanace.timedGameLeft = 120;
			Globals.instanace.timedGameLeftVal = 120;
	
		}
		if (SceneManager.GetActiveScene().name!="Game_Over_Restart") {
			SceneManager.LoadScene("Game_Over_Restart");

		}
	}
	public void GamePlayDesc(){
		Globals.instanace.WhichMenuPage =5;	
	}
	public void BackToMenu(){
		Globals.instanace.WhichMenuPage =1;
	}
	public void intro(){
		SceneManager.LoadScene("OnboardFirstTimeStart");
	}
	public void upgradePage(){
		// A store link opens only when BuildMode is "ANDROID"; isIOS then picks which of the two
		// URLs is used.
		if (Globals.instanace.BuildMode=="ANDROID") {
			if (Globals.instanace.isIOS) {
				//go to IOS (use OpenURL)
				Application.OpenURL(Globals.instanace.upgradeIOS);
			} else {
				//go to android
				Application.OpenURL(Globals.instanace.upgradeAndroid);
			}
		}
	}


	/// <summary>
	/// Marks single player as chosen and every other top entry as unselected, then shows the game
	/// modes; pressGameMode later reads ButtonSingleLarge to tell single player from multiplayer.
	/// </summary>
	public void SinglePlayer(){
		ButtonSingleLarge.SetActive(true);
		ButtonSingleSmall.SetActive(false);
		ButtonMultiLarge.SetActive(false);
		ButtonMultiSmall.SetActive(true);
		ButtonSettingsLarge.SetActive(false);
		ButtonSettingsSmall.SetActive(true);
		ButtonHowToPlayLarge.SetActive(false);
		ButtonHowToPlaySmall.SetActive(true);
		ButtonTournamentLarge.SetActive(false);
		ButtonTournamentSmall.SetActive(true);
		showGameMode ();

	}
	public void MultiPlayer(){
		ButtonSingleLarge.SetActive(false);
		ButtonSingleSmall.SetActive(true);
		ButtonMultiLarge.SetActive(true);
		ButtonMultiSmall.SetActive(false);
		ButtonSettingsLarge.SetActive(false);
		ButtonSettingsSmall.SetActive(true);
		ButtonHowToPlayLarge.SetActive(false);
		ButtonHowToPlaySmall.SetActive(true);
		ButtonTournamentLarge.SetActive(false);
		ButtonTournamentSmall.SetActive(true);
		showGameMode ();

	}

	public void showGameMode(){
		// Difficulty buttons are hidden so an earlier choice does not linger until a mode is
		// picked again.
		ButtonL1.SetActive(false);
		ButtonL2.SetActive(false);
		ButtonL3.SetActive(false);
		ButtonL4.SetActive(false);
		ButtonL5.SetActive(false);
		ButtonL3_locked.SetActive(false);
		ButtonL4_locked.SetActive(false);
		ButtonL5_locked.SetActive(false);
		ButtonGamePlayDesc.SetActive(true);
		ButtonNumberDrop.SetActive(true);
		ButtonPlayer1DifficultyLvl.SetActive (false);
		// ButtonSymbolStrike and ButtonMixItUp are offered in their usable form only when the game
		// is unlocked.
		if (Globals.instanace.LockedGame) { 
			ButtonSymbolStrike_locked.SetActive(true);
			ButtonMixItUp_locked.SetActive(true);
			ButtonSymbolStrike.SetActive(false);
			ButtonMixItUp.SetActive(false);
		} else {
			ButtonSymbolStrike_locked.SetActive(false);
			ButtonMixItUp_locked.SetActive(false);
			ButtonSymbolStrike.SetActive(true);
			ButtonMixItUp.SetActive(true);
		}
	}
	/// <summary>
	/// Mode 1 always clears both transform flags, while modes 2 and 3 set them only when unlocked,
	/// so a locked game keeps the flags it already had. If the large single-player button is
	/// active, the difficulty buttons appear; otherwise a multiplayer game starts at once.
	/// </summary>
	public void pressGameMode(int GameMode){
		ButtonGamePlayDesc.SetActive(false);
		//make sure they are false
		if(GameMode == 1){
			Globals.instanace.GameTransform=false;
			Globals.instanace.GameTransformMix=false;
		}
		if (!Globals.instanace.LockedGame) {
			if(GameMode == 2){
				Globals.instanace.GameTransform=true;
				Globals.instanace.GameTransformMix=false;
			}else if(GameMode == 3){
				Globals.instanace.GameTransform=true;
				Globals.instanace.GameTransformMix=true;
			}
		}
		if (ButtonSingleLarge.activeSelf) {
			ButtonPlayer1DifficultyLvl.SetActive (true);
			ButtonL1.SetActive(true);
			ButtonL2.SetActive(true);
			if (Globals.instanace.LockedGame) {
				ButtonL3_locked.SetActive(true);
				ButtonL4_locked.SetActive(true);
				ButtonL5_locked.SetActive(true);
			} else {
				ButtonL3.SetActive(true);
				ButtonL4.SetActive(true);
				ButtonL5.SetActive(true);
			}

		} else {
				multiplayerStart ();
		}
	}

	public void LoadLevel(int levelNum){
		// Level 0 in a locked game only opens the upgrade page (page 3) and starts nothing.
		if (Globals.instanace.LockedGame && levelNum==0) {
			//show upgrade message
			Globals.instanace.WhichMenuPage =3;
		} else {
			ResetCounters ();
			Globals.instanace.OnePlayerGame = true;
			// Levels below 3 use 10 per level and higher ones use 12, so level 2 gives 20 and
			// level 4 gives 48.
			if (levelNum < 3) {
				Globals.instanace.P1BulletSpeed = levelNum * 10;
			} else {
				Globals.instanace.P1BulletSpeed = levelNum * 12;
			}
			SceneManager.LoadScene ("SplashScreenCountDown_part2");
		}
	}
	//--------------------------------
	//  tournament mode
	//--------------------------------



	public void GotoTournamentPage(){
		Globals.instanace.WhichMenuPage =4;
	}
	public void StartTournament(){
		// Settings are stored and replaced before ResetCounters, so the counters start from
		// tournament values, such as 10 bullets for player 2 and the tournament time.
		SetTournamentVariables ();
		ResetCounters ();
		Globals.instanace.OnePlayerGame = true;
		Globals.instanace.TournamentMode = true;

		//level 1 and 2 have minimum 6 bullets velocity
		if (Globals.instanace.TournamentLevel==1) {
			Globals.instanace.P1BulletSpeed = 6f;
		} else if (Globals.instanace.TournamentLevel==2) {
			Globals.instanace.P1BulletSpeed = 8f;
		} else {
			// From level 3 the speed grows by 3 per level, so level 5 gives 15.
			Globals.instanace.P1BulletSpeed = Globals.instanace.TournamentLevel * 3;
		}

		SceneManager.LoadScene ("SplashScreenCountDown_part2");
	}

	/// <summary>
	/// Each overridden setting is first copied to its _tmp field, which postTournamentReset copies
	/// back; calling this twice without a reset in between would replace the stored values with
	/// tournament ones.
	/// </summary>
	public void SetTournamentVariables(){
		Globals.instanace.MinTargetVal_tmp = Globals.instanace.MinTargetVal;
		Globals.instanace.MaxTargetVal_tmp = Globals.instanace.MaxTargetVal;
		//tournament local targets = 1-100
		Globals.instanace.MinTargetVal = 1;
		Globals.instanace.MaxTargetVal = 100;
		//save game settings and set timed game to yes
		Globals.instanace.isTimedGame_tmp = Globals.instanace.isTimedGame;
		Globals.instanace.isTimedGame = 1;
		Globals.instanace.timedGameLeftVal_tmp = Globals.instanace.timedGameLeftVal;
		Globals.instanace.timedGameLeft = Globals.instanace.timedGameLeftTournament;
		Globals.instanace.timedGameLeftVal = Globals.instanace.timedGameLeftTournament;
		//set bullets - limited bullets round
		Globals.instanace.LimitedBullets_tmp = Globals.instanace.LimitedBullets;
		Globals.instanace.LimitedBullets = 1;
		Globals.instanace.Bullet1CountVal_tmp = Globals.instanace.Bullet1CountVal;
		Globals.instanace.Bullet2CountVal_tmp = Globals.instanace.Bullet2CountVal;
		//set to 10 bullets fof limited bullet round
		Globals.instanace.Bullet2CountVal = 10;
		//setting ammount of stuff to appear
		Globals.instanace.ResetAppear_tmp = Globals.instanace.ResetAppear;
		Globals.instanace.ChgTargetAppear_tmp = Globals.instanace.ChgTargetAppear;
		Globals.instanace.ResetAppear_tmp = Globals.instanace.ResetAppear;
		Globals.instanace.ChgTargetAppear_tmp = Globals.instanace.ChgTargetAppear;
		// stuff to appear - reset score and chg target
		Globals.instanace.ResetAppear = true;
		Globals.instanace.ChgTargetAppear = true;
	}
	/// <summary>
	/// Besides the stored settings, this also clears TournamentMode and restores bullet speed and
	/// the game-mode flags from their _tmp fields.
	/// </summary>
	public void postTournamentReset(){
		Globals.instanace.MinTargetVal = Globals.instanace.MinTargetVal_tmp;
		Globals.instanace.MaxTargetVal = Globals.instanace.MaxTargetVal_tmp ;
		Globals.instanace.isTimedGame = Globals.instanace.isTimedGame_tmp;
		Globals.instanace.timedGameLeftVal = Globals.instanace.timedGameLeftVal_tmp;
		Globals.instanace.LimitedBullets = Globals.instanace.LimitedBullets_tmp;
		Globals.instanace.Bullet1CountVal = Globals.instanace.Bullet1CountVal_tmp ;
		Globals.instanace.Bullet2CountVal = Globals.instanace.Bullet2CountVal_tmp;
		Globals.instanace.AmmoAppear = Globals.instanace.AmmoAppear_tmp;
		Globals.instanace.ResetAppear = Globals.instanace.ResetAppear_tmp;
		Globals.instanace.ChgTargetAppear = Globals.instanace.ChgTargetAppear_tmp;
		Globals.instanace.P1BulletSpeed = Globals.instanace.P1BulletSpeed_tmp;
		Globals.instanace.TournamentMode = false;
		Globals.instanace.GameTransform = Globals.instanace.GameTransform_tmp;
		Globals.instanace.GameTransformMix = Globals.instanace.GameTransformMix_tmp;

	}
	/// <summary>
	/// Game-over and freeze flags go to 0 and per-player timers to 10, and bullet counts and game
	/// time are refilled from their configured values.
	/// </summary>
	public void ResetCounters(){
		Globals.instanace.GameOver=0;
		Globals.instanace.GameOverCounter=0;
		Globals.instanace.Player1Freeze=0;
		Globals.instanace.Player2Freeze=0;
		Globals.instanace.Player1Score = 0;
		Globals.instanace.Player2Score = 0;
		Globals.instanace.timeLeft1 = 10;
		Globals.instanace.timeLeft2 = 10;
		Globals.instanace.Bullet1Count = Globals.instanace.Bullet1CountVal;
		Globals.instanace.Bullet2Count = Globals.instanace.Bullet2CountVal;
		Globals.instanace.BulletCountDelayCheck = 0;
		Globals.instanace.timedGameLeft = Globals.instanace.timedGameLeftVal;
		Globals.instanace.CountdownBong30Played=0;
		Globals.instanace.RandomNumWait = 2f;
	}

	public void BlitzModeUpdate(){
		// Any slider value other than 0 turns blitz mode on.
		if (BlitzModeSlider.value == 0) {
			Globals.instanace.BlitzMode = false;
		} else {
			Globals.instanace.BlitzMode = true;
		}
	}
}
