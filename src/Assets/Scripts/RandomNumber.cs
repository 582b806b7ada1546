/*
 * Drops random number, operator and power-up objects at this object's position while the game
 * runs. Update starts the RunRandomNum coroutine once, choosing the drop interval from the mode
 * flags, and restarts it when a side switch ends it, signalled through StartUp 2. Each run reads
 * from Globals which kinds may appear, then rolls once per iteration, spawns the matching prefab
 * if that kind is allowed and waits RandomNumWait seconds. The loop ends on game over or when
 * SwitchActivated is set.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI; //needed for text

public class RandomNumber : MonoBehaviour
{

	/// <summary>
	/// 0 means start with a fresh interval, 1 means a coroutine is running and 2 means restart
	/// after a switch; only Update starts coroutines, and 2 is set as a run ends, so at most one
	/// runs.
	/// </summary>
	public int StartUp;
    public int frame;
	
	public  GameObject RandomNum1,RandomNum2,RandomNum3,RandomNum4,RandomNum5,RandomNum6,RandomNum7,RandomNum8,RandomNum9,RandomNum10,RandomAdd,RandomMinus,RandomMultiply,RandomDivide,Amo,ResetOppScoreObject,ChangeTarget,SwitchObject;
    
	void Start ()
	{
		StartUp = 0;
	}

    
	// start the drop routine once, and again after a switch
	void Update ()
	{
		if (StartUp == 0) {
			// Blitz takes priority over SpeedUpGameFromStart, which takes priority over normal
			// speed; a restart from StartUp 2 keeps the interval already set.
			if (Globals.instanace.BlitzMode == true) Globals.instanace.RandomNumWait = Globals.instanace.dropSpeedBlitz;
			else if (Globals.instanace.SpeedUpGameFromStart == true) Globals.instanace.RandomNumWait = Globals.instanace.dropSpeedFast;
			else Globals.instanace.RandomNumWait = Globals.instanace.dropSpeedNormal;
			
			StartCoroutine (RunRandomNum ());
			StartUp = 1;
		} else if (StartUp == 2) {
			StartCoroutine (RunRandomNum ());
			StartUp = 1;
		}
	}
    
	int loop_counter;
	
	IEnumerator RunRandomNum ()
	{
        print("before switch check - switch = " + Globals.instanace.SwitchActivated);
		// The flag is cleared first, or the loop below would exit at once; then drops pause for
		// one second.
		if (Globals.instanace.SwitchActivated == true) { //pause the turning on of a new random number when the player changes sides
			Globals.instanace.SwitchActivated = false;
            print ("in switch check");
            yield return new WaitForSeconds (1.0f);
		}
        print("limited bullets on in RandomNumber... = " + Globals.instanace.LimitedBullets);


		bool AmmoAppear = false;
        bool ResetAppear = false;
        bool ChgTargetAppear = false;
        bool SwitchAppear = false;
		bool NumAppear1 = false;
		bool NumAppear2 = false;
		bool NumAppear3 = false;
		bool NumAppear4 = false;
		bool NumAppear5 = false;
		bool NumAppear6 = false;
		bool NumAppear7 = false;
		bool NumAppear8 = false;
		bool NumAppear9 = false;
		bool NumAppear10 = false;

        if (Globals.instanace.AmmoAppear == true) AmmoAppear = true;
        if (Globals.instanace.ResetAppear == true) ResetAppear = true;
        if (Globals.instanace.ChgTargetAppear == true) ChgTargetAppear = true;
        //switch allowed in game transformation
        if (Globals.instanace.GameTransformMix == true) SwitchAppear = true;
        //if its the game transformation routine
        if (Globals.instanace.GameTransform == true) {
			// Game transformation enables slots 1 to 6 regardless of NumbersInPlayArray; otherwise
			// the array, which needs at least 10 entries, picks the slots.
			NumAppear1 = true;
			NumAppear2 = true;
			NumAppear3 = true;
			NumAppear4 = true;
			NumAppear5 = true;
			NumAppear6 = true;
		} else { //if its not the game transformation routine
			if (Globals.instanace.NumbersInPlayArray [0] == true) NumAppear1 = true;
			if (Globals.instanace.NumbersInPlayArray [1] == true) NumAppear2 = true;
			if (Globals.instanace.NumbersInPlayArray [2] == true) NumAppear3 = true;
			if (Globals.instanace.NumbersInPlayArray [3] == true) NumAppear4 = true;
			if (Globals.instanace.NumbersInPlayArray [4] == true) NumAppear5 = true;
			if (Globals.instanace.NumbersInPlayArray [5] == true) NumAppear6 = true;
			if (Globals.instanace.NumbersInPlayArray [6] == true) NumAppear7 = true;
			if (Globals.instanace.NumbersInPlayArray [7] == true) NumAppear8 = true;
			if (Globals.instanace.NumbersInPlayArray [8] == true) NumAppear9 = true;
			if (Globals.instanace.NumbersInPlayArray [9] == true) NumAppear10 = true;
		}
		if (Globals.instanace.IntroPlaying == true) {
			// The intro overrides everything above: only numbers 1 to 5, and no special objects.
			NumAppear1 = true;
			NumAppear2 = true;
			NumAppear3 = true;
			NumAppear4 = true;
			NumAppear5 = true;
			NumAppear6 = false;
			NumAppear7 = false;
			NumAppear8 = false;
			NumAppear9 = false;
			NumAppear10 = false;
			
			//no other cheats in intro
			SwitchAppear = false;
			ChgTargetAppear = false;
			ResetAppear = false;
			AmmoAppear = false;
		}
		
		int numMax;
		// Integer Random.Range excludes the maximum, so rolls are 1..39 with limited bullets and
		// 1..34 without, leaving the ammo branch (35 and up) reachable only when bullets are
		// limited.
		if (Globals.instanace.LimitedBullets == 1)
			numMax = 40;
		else
			numMax = 35;
			
		
        // The condition is tested after each wait, so a switch or game over during a wait ends the
        // loop once the wait finishes.
        for (loop_counter = 0; Globals.instanace.GameOver == 0 && Globals.instanace.SwitchActivated == false; ++loop_counter) //loop until either a switch happens or game ends 
        { 
            print("inRandomNumber -- loopcounter = " + loop_counter);

            bool skip = false; //skip the wait when nothing is dropped
            int RandomVal = UnityEngine.Random.Range(1, numMax); 
            
			// Each number slot gets three rolls (1-3, 4-6 and so on up to 28-30); 31 is reset, 32
			// change target, 33-34 switch and 35 up ammo, so a roll of 14 lands in slot 5.
			if (RandomVal < 4) {
				if (NumAppear1) 
				{
					// Outside the intro, game transformation turns slots 1 to 4 into add, minus,
					// multiply and divide objects.
					if (Globals.instanace.GameTransform == true && Globals.instanace.IntroPlaying == false)
				    {
				    	Instantiate (RandomAdd, transform.position, transform.rotation);
				    } else {
				    	Instantiate (RandomNum1, transform.position, transform.rotation);
					}
				} else skip = true;
			} else if (RandomVal >= 4 && RandomVal < 7) {
				if (NumAppear2) 
				{
				    if (Globals.instanace.GameTransform == true && Globals.instanace.IntroPlaying == false) 
				    {
				    	Instantiate (RandomMinus, transform.position, transform.rotation);
				    } else {
					Instantiate (RandomNum2, transform.position, transform.rotation);
					}
				} else skip = true;
			} else if (RandomVal >= 7 && RandomVal < 10) {
				if (NumAppear3) {
				    if (Globals.instanace.GameTransform == true && Globals.instanace.IntroPlaying == false) 
				    {
				    	Instantiate (RandomMultiply, transform.position, transform.rotation);
				    } else {
				    	Instantiate (RandomNum3, transform.position, transform.rotation);
				    }
				} else skip = true;
			} else if (RandomVal >= 10 && RandomVal < 13) {
				if (NumAppear4) {
					if (Globals.instanace.GameTransform == true && Globals.instanace.IntroPlaying == false) 
					{
				    	Instantiate (RandomDivide, transform.position, transform.rotation);
				    } else {
				    Instantiate (RandomNum4, transform.position, transform.rotation);
					}
				} else skip = true;
			} else if (RandomVal >= 13 && RandomVal < 16) {
				if (NumAppear5) {
				    if (Globals.instanace.GameTransform == true && Globals.instanace.IntroPlaying == false) 
				    {
				    	// Evaluated as (Player1Score is 0 in a two-player game) or Player2Score is
				    	// 0, so slots 5 and 6 drop an extra add object only while such a score is
				    	// zero.
				    	if (Globals.instanace.Player1Score == 0 && Globals.instanace.OnePlayerGame == false || Globals.instanace.Player2Score == 0)
				    	{
				    		Instantiate (RandomAdd, transform.position, transform.rotation);
				    	}
				    	else skip = true;
				    } else {
				    	Instantiate (RandomNum5, transform.position, transform.rotation);
				    }
				} else skip = true;
			} else if (RandomVal >= 16 && RandomVal < 19) {
				if (NumAppear6) {
				    if (Globals.instanace.GameTransform == true && Globals.instanace.IntroPlaying == false) 
				    {
				    	if (Globals.instanace.Player1Score == 0 && Globals.instanace.OnePlayerGame == false || Globals.instanace.Player2Score == 0)
				    	{
				    		Instantiate (RandomAdd, transform.position, transform.rotation);
				    	}
				    	else skip = true;
				    } else {
				    	Instantiate (RandomNum6, transform.position, transform.rotation);
				    }
				} else skip = true;
			} else if (RandomVal >= 19 && RandomVal < 22) {
				if (NumAppear7) {
				    Instantiate (RandomNum7, transform.position, transform.rotation);
				} else skip = true;
			} else if (RandomVal >= 22 && RandomVal < 25) {
				if (NumAppear8) {
				    Instantiate (RandomNum8, transform.position, transform.rotation);
				} else skip = true;
			} else if (RandomVal >= 25 && RandomVal < 28) {
				if (NumAppear9) {
				    Instantiate (RandomNum9, transform.position, transform.rotation);
				} else skip = true;
			} else if (RandomVal >= 28 && RandomVal < 31) {
				if (NumAppear10) {
				    Instantiate (RandomNum10, transform.position, transform.rotation);
				} else skip = true;
			} else if (RandomVal == 31) { //reset opponents score
				if (ResetAppear == true) {
				    Instantiate (ResetOppScoreObject, transform.position, transform.rotation);
				} else skip = true;
			} else if (RandomVal == 32) {
				if (ChgTargetAppear == true) {
				    Instantiate (ChangeTarget, transform.position, transform.rotation);
				} else skip = true;
			} else if (RandomVal < 35) {
				//switch
				if (SwitchAppear == true) {
				    Instantiate (SwitchObject, transform.position, transform.rotation);
				} else skip = true;
			} else if (RandomVal >= 35) { //AMO
				if (AmmoAppear == true) {
				    if (Globals.instanace.OnePlayerGame == false) {
				    	// Ammo drops in two-player games while either count is below 30, and in
				    	// one-player games only while Bullet2Count is.
				    	if (Globals.instanace.Bullet1Count < 30 || Globals.instanace.Bullet2Count < 30) {
				    	    Instantiate (Amo, transform.position, transform.rotation);
				    	} else skip = true;
					} else if (Globals.instanace.Bullet2Count < 30) {
				    	Instantiate (Amo, transform.position, transform.rotation);
				    } else skip = true;
				} else skip = true;
			}
			// A skipped roll does not wait, so the loop rolls again in the same frame.
			if (!skip)
				yield return new WaitForSeconds (Globals.instanace.RandomNumWait); 
		}
		// StartUp 2 makes the next Update restart the coroutine, which then clears the flag and
		// pauses.
		if (Globals.instanace.SwitchActivated == true) StartUp = 2;
	}

}
