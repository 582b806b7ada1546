/*
 * Runs the on-board tutorial. On its first frame it saves and switches off the transform flags,
 * then starts two coroutines that work together through Globals flags. ShowText sets
 * IntroOnBoardNextString to ask for the next line and waits for IntroOnBoardStringComplete2, and
 * PrintText types that line and raises the flag when it is done. Between lines ShowText waits for
 * player actions counted in Globals, and it turns the helper arrows and number generators on and
 * off. After the last line it calls Skip, which restores the saved settings and loads the
 * Game_Over_Restart scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class IntroTextPrinting : MonoBehaviour
{

	public GameObject RandomNumberGen;
	public GameObject RandomNumberGen2;
	public GameObject Grid;
	public GameObject P2Score;
	/// <summary>
	/// Zero means the setup in Update has not run yet. Update sets it to 1 so the coroutines start
	/// only once.
	/// </summary>
	public int StartUp;

	/// <summary>
	/// Seconds between typed characters, so a 100-character line takes about 8 seconds to appear.
	/// </summary>
	public float delay = 0.08f;
	string CurrentText = string.Empty;
	public Text IntroText;
	/// <summary>
	/// Lines are shown in order, one for each request from ShowText. ShowText makes ten requests to
	/// match these ten lines.
	/// </summary>
	string[] IntroTexts = {
		"Welcome! Move up and down between the four lanes with the Up and Down keys, or touch a lane's button.",
		"Fire with the Right key or the fire button. Only one of your bullets flies at a time.",
		"Numbers fall down the middle. Shoot them as they pass your lane.",
		"Each lane has its operation: the bottom lane divides, the next multiplies, then adds, and the top lane subtracts.",
		"Here is your score. Hit numbers in different lanes and watch it change by each lane's operation.",
		"In a game, the first player to reach the target score wins.",
		"When the timer runs out, the player whose score is closer to the target wins.",
		"A bullet that reaches the other player freezes them for ten seconds.",
		"Power-ups bring more bullets, reset the other player's score, change the target or switch the game mode.",
		"You are ready to play. Good luck!"
	};


	// Use this for initialization
	void Start()
	{


		StartUp = 0;



	}


	void Update()
	{

		if (StartUp == 0)
		{

			Globals.instanace.IntroPlaying = true;
			Globals.instanace.GameOver = 0;
			Globals.instanace.Player2Freeze = 0;

			// The original transform flags are saved before they are cleared, so that Skip can put
			// them back when the tutorial ends.
			Globals.instanace.GameTransformOrig = Globals.instanace.GameTransform;
			Globals.instanace.GameTransformMixOrig = Globals.instanace.GameTransformMix;
			Globals.instanace.GameTransform = false;
			Globals.instanace.GameTransformMix = false;

			StartCoroutine(ShowText());
			StartCoroutine(PrintText());


			StartUp = 1;



		}




	}

	IEnumerator ShowText()
	{

		Globals.instanace.LimitedBullets = 0;
		Globals.instanace.ResetAppear = false;

		Globals.instanace.IntroShowMoveArrow = true;
		Globals.instanace.IntroShowFireArrow = false;


		Globals.instanace.IntroOnBoardNextString = true;
		Globals.instanace.IntroOnBoardStringComplete2 = false;


		// Waits until PrintText has finished typing the requested line.
		while (Globals.instanace.IntroOnBoardStringComplete2 != true)
		{
			yield return null;
		}

		yield return new WaitForSeconds(2);

		// The counter is zeroed here and is only raised outside this class. This step ends after
		// seven counted moves.
		Globals.instanace.introMovesRight = 0;

		while (Globals.instanace.introMovesRight < 7)
		{
			yield return null;
		}





		Globals.instanace.IntroOnBoardNextString = true;
		Globals.instanace.IntroOnBoardStringComplete2 = false;


		while (Globals.instanace.IntroOnBoardStringComplete2 != true)
		{
			yield return null;
		}

		yield return new WaitForSeconds(2);

		Globals.instanace.IntroShowMoveArrow = false;
		Globals.instanace.IntroShowFireArrow = true;

		// Same pattern as the move step: five counted shots end this step.
		Globals.instanace.introFiredBullet = 0;

		while (Globals.instanace.introFiredBullet < 5)
		{
			yield return null;
		}

		Globals.instanace.IntroOnBoardNextString = true;
		Globals.instanace.IntroOnBoardStringComplete2 = false;


		while (Globals.instanace.IntroOnBoardStringComplete2 != true)
		{
			yield return null;
		}

		yield return new WaitForSeconds(2);

		Globals.instanace.IntroShowMoveArrow = false;
		Globals.instanace.IntroShowFireArrow = false;

		Globals.instanace.introObjectHitCount = 0;

		// The first number generator runs only while the player must make four hits, and it is
		// switched off again afterwards.
		RandomNumberGen.SetActive(true);

		while (Globals.instanace.introObjectHitCount < 4)
		{
			yield return null;
		}

		RandomNumberGen.SetActive(false);

		Globals.instanace.Player2Score = 0;

		Globals.instanace.IntroOnBoardNextString = true;
		Globals.instanace.IntroOnBoardStringComplete2 = false;


		while (Globals.instanace.IntroOnBoardStringComplete2 != true)
		{
			yield return null;
		}
		yield return new WaitForSeconds(2);

		// The score is zeroed again just before the score display is shown, so it appears starting
		// from 0.
		Globals.instanace.Player2Score = 0;
		P2Score.SetActive(true);

		Globals.instanace.IntroOnBoardNextString = true;
		Globals.instanace.IntroOnBoardStringComplete2 = false;


		while (Globals.instanace.IntroOnBoardStringComplete2 != true)
		{
			yield return null;
		}


		yield return new WaitForSeconds(2);

		RandomNumberGen2.SetActive(true);

		Globals.instanace.introObjectHitCount = 0;

		while (Globals.instanace.introObjectHitCount < 6)
		{
			yield return null;
		}

		RandomNumberGen2.SetActive(false);

		Globals.instanace.IntroOnBoardNextString = true;
		Globals.instanace.IntroOnBoardStringComplete2 = false;


		while (Globals.instanace.IntroOnBoardStringComplete2 != true)
		{
			yield return null;
		}
		yield return new WaitForSeconds(2);

		Globals.instanace.IntroOnBoardNextString = true;
		Globals.instanace.IntroOnBoardStringComplete2 = false;


		while (Globals.instanace.IntroOnBoardStringComplete2 != true)
		{
			yield return null;
		}

		yield return new WaitForSeconds(2);

		Globals.instanace.IntroOnBoardNextString = true;
		Globals.instanace.IntroOnBoardStringComplete2 = false;


		while (Globals.instanace.IntroOnBoardStringComplete2 != true)
		{
			yield return null;
		}

		yield return new WaitForSeconds(2);

		Globals.instanace.IntroOnBoardNextString = true;
		Globals.instanace.IntroOnBoardStringComplete2 = false;


		while (Globals.instanace.IntroOnBoardStringComplete2 != true)
		{
			yield return null;
		}

		yield return new WaitForSeconds(2);

		Globals.instanace.IntroOnBoardNextString = true;
		Globals.instanace.IntroOnBoardStringComplete2 = false;


		while (Globals.instanace.IntroOnBoardStringComplete2 != true)
		{
			yield return null;
		}

		// The last line stays up five seconds instead of two before the tutorial closes.
		yield return new WaitForSeconds(5);


		Skip();


		yield break;

	}

	// Types each text asked for, one character every delay; a new request ends the one being typed.
	IEnumerator PrintText()
	{
		foreach (string text in IntroTexts)
		{
			while (Globals.instanace.IntroOnBoardNextString != true)
			{
				yield return null;
			}
			// The request flag is cleared before typing, so a new request raised during typing can
			// be detected as an interruption.
			Globals.instanace.IntroOnBoardNextString = false;
			Globals.instanace.IntroOnBoardStringComplete = false;
			Globals.instanace.IntroOnBoardStringComplete2 = false;
			CurrentText = string.Empty;
			// Each pass shows one more character, and the loop also stops as soon as a new request
			// arrives.
			while (CurrentText.Length < text.Length && Globals.instanace.IntroOnBoardNextString != true)
			{
				CurrentText = text.Substring(0, CurrentText.Length + 1);
				IntroText.text = CurrentText;
				yield return new WaitForSeconds(delay);
			}
			// An interrupted line is not marked complete. Because the request flag is still set,
			// the next line starts typing at once.
			if (Globals.instanace.IntroOnBoardNextString != true)
			{
				Globals.instanace.IntroOnBoardStringComplete = true;
				Globals.instanace.IntroOnBoardStringComplete2 = true;
			}
		}
	}

	public void Skip()
	{


		// Skip undoes the tutorial settings: limited bullets and reset power-ups return, and the
		// transform flags get back the values saved in Update.
		Globals.instanace.LimitedBullets = 1;
		Globals.instanace.ResetAppear = true;

		Globals.instanace.Player2Score = 0;
		Globals.instanace.IntroPlaying = false;
		Globals.instanace.IntroOnBoardNextString = false;
		Globals.instanace.GameTransform = Globals.instanace.GameTransformOrig;
		Globals.instanace.GameTransformMix = Globals.instanace.GameTransformMixOrig;
		Globals.instanace.WhichMenuPage = 1;

		SceneManager.LoadScene("Game_Over_Restart");



	}




}
