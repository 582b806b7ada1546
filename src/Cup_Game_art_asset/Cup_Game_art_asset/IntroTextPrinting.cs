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
	public int StartUp;

	public float delay = 0.08f;
	string CurrentText = string.Empty;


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

			Globals.instanace.GameTransformOrig = Globals.instanace.GameTransform;
			Globals.instanace.GameTransformMixOrig = Globals.instanace.GameTransformMix;
			Globals.instanace.GameTransform = false;
			Globals.instanace.GameTransformMix = false;

			StartCoroutine(ShowText());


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


		while (Globals.instanace.IntroOnBoardStringComplete2 != true)
		{
			yield return null;
		}

		yield return new WaitForSeconds(2);

		Globals.instanace.introMovesRight = 0;

		while (Globals.instanace.introMovesRight < 7)
		{
			yield return null;
		}





		Globals.instanace.IntroOnBoardNextString = true;


		while (Globals.instanace.IntroOnBoardStringComplete2 != true)
		{
			yield return null;
		}

		yield return new WaitForSeconds(2);

		Globals.instanace.IntroShowMoveArrow = false;
		Globals.instanace.IntroShowFireArrow = true;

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

		Globals.instanace.Player2Score = 0;
		P2Score.SetActive(true);

		Globals.instanace.IntroOnBoardNextString = true;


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

		yield return new WaitForSeconds(5);


		Skip();


		yield break;

	}

	public void Skip()
	{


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
