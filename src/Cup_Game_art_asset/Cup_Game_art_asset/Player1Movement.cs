/*
 * Controls player one each frame. It refreshes the score and bullet texts, plays one-shot impact
 * and countdown sounds, shows the frozen material while frozen, and moves the player between four
 * lanes and fires. Input comes from the A, Z and Space keys, from touches raycast onto four lane
 * buttons and a fire button, or, in one-player games, from random computer moves. Lane buttons are
 * highlighted by recolouring material 0 of each button. A bullet is spawned only when no object
 * tagged Bullet1Tag exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class Player1Movement : MonoBehaviour
{
	public Material[] material;
	Renderer rend;

	public Text Player1Score;
	public Text Bullet1CountText;

	public GameObject Bullet1Prefab;
	public GameObject SmokePuffPrefab;

	public int CountdownChecker;
	public int impactBool;

	public AudioSource CountdownSound;
	public AudioSource PlayerImpactSound;
	public AudioSource MoveSound;

	public GameObject GreenBlast;
	public int y_start = -1;
	public int y_chg = 2;

	public GameObject touchMinus;
	public GameObject touchMinusBack;

	public GameObject touchPlus;
	public GameObject touchPlusBack;

	public GameObject touchDivide;
	public GameObject touchDivideBack;

	public GameObject touchMultiply;
	public GameObject touchMultiplyBack;

	public GameObject touchFire;
	public GameObject touchFireBack;

	Renderer renPlus;
	Material[] matPlus;

	Renderer renMinus;
	Material[] matMinus;

	Renderer renDivide;
	Material[] matDivide;

	Renderer renMultiply;
	Material[] matMultiply;

	Renderer renFire;
	Material[] matFire;

	Color GridDefaultCol = Color.blue;
	Color GridTouchCol = Color.cyan;
	Color FireDefaultCol = Color.blue;
	Color FireTouchCol = Color.yellow;



	Vector2 touchOrigin = -Vector2.one;

	// Use this for initialization
	void Start ()
    {

		rend = GetComponent<Renderer>();
		rend.enabled = true;
		rend.sharedMaterial = material[0];


		renPlus = touchPlus.GetComponent<Renderer>();
		matPlus = renPlus.materials;

		renMinus = touchMinus.GetComponent<Renderer>();
		matMinus = renMinus.materials;

		renDivide = touchDivide.GetComponent<Renderer>();
		matDivide = renDivide.materials;

		renMultiply = touchMultiply.GetComponent<Renderer>();
		matMultiply = renMultiply.materials;

		// The fire highlight colours the fire button's back object, not touchFire itself.
		renFire = touchFireBack.GetComponent<Renderer>();
		matFire = renFire.materials;

		matPlus[0].color = GridDefaultCol;
		matMinus[0].color = GridDefaultCol;
		matDivide[0].color = GridTouchCol;
		matMultiply[0].color = GridDefaultCol;
		matFire[0].color = FireDefaultCol;

		touchDivideBack.SetActive( false );
		touchMultiplyBack.SetActive(false);
		touchPlusBack.SetActive(false);
		touchMinusBack.SetActive(false);


		// In WEBGL builds the lane buttons, their backs and the fire button are hidden, which
		// leaves the keyboard for input.
		if ( Globals.instanace.BuildMode == "WEBGL" )
		{
			touchMinus.SetActive(false);
			touchPlus.SetActive(false);
			touchDivide.SetActive(false);
			touchMultiply.SetActive(false);
			touchMinusBack.SetActive(false);
			touchPlusBack.SetActive(false);
			touchDivideBack.SetActive(false);
			touchMultiplyBack.SetActive(false);
			touchFire.SetActive(false);
		}
	}



	void UpdatePlayer1Score()
	{

		if (Globals.instanace.OnePlayerGame == true)
		{
			Player1Score.text = "";
		}
		else
		{


			Player1Score.text = Globals.instanace.Player1Score.ToString();
		}
	}




	/// <summary>
	/// Builds a ray from the screen point's world position on the near clip plane towards its
	/// position on the far clip plane. The z of touchPos is replaced by both planes.
	/// </summary>
	Ray GenerateMouseRay(Vector3 touchPos)
{
	Vector3 mousePosFar = new Vector3(touchPos.x,
		touchPos.y, Camera.main.farClipPlane);
	Vector3 mousePosNear = new Vector3(touchPos.x,
		touchPos.y, Camera.main.nearClipPlane);

	Vector3 mousePosF = Camera.main.ScreenToWorldPoint(mousePosFar);
	Vector3 mousePosN = Camera.main.ScreenToWorldPoint(mousePosNear);

	Ray mr = new Ray(mousePosN, mousePosF - mousePosN);
	return mr;
}

void Update()

    {


		// One-player games hide the touch controls every frame. This player's moves then come from
		// the random block below.
		if ( Globals.instanace.OnePlayerGame == true )
		{
			touchMinus.SetActive(false);
			touchMinusBack.SetActive(false);
			touchPlus.SetActive(false);
			touchPlusBack.SetActive(false);
			touchDivide.SetActive(false);
			touchDivideBack.SetActive(false);
			touchMultiply.SetActive(false);
			touchMultiplyBack.SetActive(false);
			touchFire.SetActive(false);

		}

		if (Globals.instanace.LimitedBullets == 0 || Globals.instanace.OnePlayerGame == true)
		{
			Bullet1CountText.text = "";
		}
		else
		{


			Bullet1CountText.text = Globals.instanace.Bullet1Count.ToString();
		}


		// Runs on every frame that GameOver is 1 or 3, and each time it spawns a blast and counts
		// up GameOverCounter.
		if (Globals.instanace.GameOver == 1 || Globals.instanace.GameOver == 3)
		{
			Instantiate(GreenBlast, transform.position, transform.rotation);
			Globals.instanace.GameOverCounter = Globals.instanace.GameOverCounter + 1;
		}

		// impactBool lets the impact sound play once per freeze. It is rearmed only when
		// Player1Freeze returns to 0.
		if (Globals.instanace.Player1Freeze == 0)
		{
			impactBool = 0;
		}
		else if (Globals.instanace.Player1Freeze == 1 && impactBool == 0)
		{
			PlayerImpactSound.Play();
			impactBool = 1;
		}




		// Same one-shot pattern for the countdown. It is rearmed above 3 and plays once when
		// timeLeft1 drops below 3, for example from 3.02 to 2.99. At exactly 3 neither branch
		// runs.
		if (Globals.instanace.timeLeft1 > 3)
		{
			CountdownChecker = 0;


		}
		else if (Globals.instanace.timeLeft1 < 3 && CountdownChecker == 0)
		{
			CountdownChecker = 1;
			CountdownSound.Play();
		}

		if (Globals.instanace.Player1Freeze == 1)
		{
			rend.sharedMaterial = material[1];
		}
		else
		{
			rend.sharedMaterial = material[0];
		}



		float move = 0;
		int fire = 0;
		int fireComputer = 0;

		int pos = 0;
		int touch = 0;

		// Maps height to lanes 1 to 4. With y_start -1 and y_chg 2 the lanes sit at y -1, 1, 3 and
		// 5, and pos stays 0 at y 6 or above.
		if (transform.position.y < 0 )
			pos = 1;
		else if ( transform.position.y >= 0 && transform.position.y < 2 )
			pos = 2;
		else if ( transform.position.y >= 2 && transform.position.y < 4 )
			pos = 3;
		else if ( transform.position.y >= 4 && transform.position.y < 6 )
			pos = 4;




		// Handle screen touches.
		Touch[] myTouches = Input.touches;
		for (int i = 0; i < Input.touchCount; i++)
		{

			//check if the px value of the player are left of the xxx px. dont know why just do this
			if (myTouches[i].position.x < GameObject.Find("TargetWords").transform.position.x)
			{
				if (myTouches[i].phase == TouchPhase.Ended)
				{
					matFire[0].color = FireDefaultCol;
				}


				if (myTouches[i].phase == TouchPhase.Moved || myTouches[i].phase == TouchPhase.Began)
				{


					Vector3 v3 = new Vector3(myTouches[i].position.x, myTouches[i].position.y, Camera.main.nearClipPlane);
					Ray mray = GenerateMouseRay(v3);
					RaycastHit hit;
					if (Physics.Raycast(mray.origin, mray.direction, out hit))
					{
						// Fire reacts only on Began, so a held finger does not fire again. Lane
						// buttons react on Began and on Moved, so sliding a finger across them
						// changes lane.
						if (myTouches[i].phase == TouchPhase.Began)
						{
							if (hit.collider.name == "TouchFire")
							{
								fire = 1;
								matFire[0].color = FireTouchCol;
							}
						}

						if (hit.collider.name == "TouchDivide")
						{
							touch = 1;
							matPlus[0].color = GridDefaultCol;
							matMinus[0].color = GridDefaultCol;
							matDivide[0].color = GridTouchCol;
							matMultiply[0].color = GridDefaultCol;
						}
						else if (hit.collider.name == "TouchMultiplication")
						{
							touch = 2;
							matPlus[0].color = GridDefaultCol;
							matMinus[0].color = GridDefaultCol;
							matDivide[0].color = GridDefaultCol;
							matMultiply[0].color = GridTouchCol;
						}
						else if (hit.collider.name == "TouchPlus")
						{
							touch = 3;
							matPlus[0].color = GridTouchCol;
							matMinus[0].color = GridDefaultCol;
							matDivide[0].color = GridDefaultCol;
							matMultiply[0].color = GridDefaultCol;
						}
						else if (hit.collider.name == "TouchMinus")
						{
							touch = 4;
							matPlus[0].color = GridDefaultCol;
							matMinus[0].color = GridTouchCol;
							matDivide[0].color = GridDefaultCol;
							matMultiply[0].color = GridDefaultCol;
						}
					}


				}
			}


		}





		//initiate move value for non touch entered moves

		if (touch != 0)
		{
			// Lane buttons give the target lane, so move is the number of lanes to step. For
			// example, from lane 2 (y 1), touching TouchMinus (lane 4) gives move 2, which is two
			// steps up.
			move = touch - pos;
		}
		else
		{
			move = 0;
		}

        if (Globals.instanace.OnePlayerGame == true)
        {
			// Range with int arguments excludes 100, so number is 1 to 99 each frame: 1 moves up,
			// 2 moves down, and 96 to 99 fire.
			int number = UnityEngine.Random.Range(1, 100);

			if (number == 1)
			{
				move = 1;
			}
			else if (number == 2)
			{
				move = -1;
			}
			else if (number > 95)
			{
				fireComputer = 1;
			}
        }


		if ( ( Input.GetKeyDown(KeyCode.A) && Globals.instanace.OnePlayerGame == false) || move > 0 )
		{
			// Only in WEBGL is the step count forced to one, which is what lets the A key move
			// there. In other builds the count comes from move.
			if ( Globals.instanace.BuildMode == "WEBGL" )
				move = 1;



			for (int i = 0; i < Mathf.Abs(move); i++)
			{


				// The top limit is y_start + 3*y_chg = 5, so a step is taken only below lane 4,
				// and extra steps at the top are ignored.
				if (transform.position.y < y_start + (y_chg * 3))
				{
					transform.Translate(0, y_chg, 0);
					MoveSound.Play();
				}
			}
		}

		if ((Input.GetKeyDown(KeyCode.Z) && Globals.instanace.OnePlayerGame == false) || move < 0)
		{
			if ( Globals.instanace.BuildMode == "WEBGL" )
				move = -1;


			for (int i = 0; i < Mathf.Abs(move); i++)
			{

				// Steps down only while y is above 0, so the player stops at lane 1 (y -1).
				if (transform.position.y > 0)
				{
					transform.Translate(0, -1 * y_chg, 0);
					MoveSound.Play();
				}
			}
		}

		if ((Input.GetKeyDown(KeyCode.Space) && Globals.instanace.OnePlayerGame == false) || fire == 1 || fireComputer == 1)
		{
			if (Globals.instanace.Player1Freeze == 0)
			{
				bool bulletInFlight = GameObject.FindGameObjectsWithTag("Bullet1Tag").Length >= 1;


				if ( !bulletInFlight )
				{
					Instantiate(Bullet1Prefab, transform.position, transform.rotation);

					// Bullets are counted down only in two-player games with limited bullets.
					if (Globals.instanace.LimitedBullets == 1 && Globals.instanace.OnePlayerGame == false)
					{

						Globals.instanace.Bullet1Count = Globals.instanace.Bullet1Count - 1;
					}
				}

			}
		}

		// A frozen player's fire input spawns a smoke puff instead of a bullet.
		if ( ( Input.GetKeyDown(KeyCode.Space) && Globals.instanace.OnePlayerGame == false) || fire == 1 || fireComputer == 1)
		{
			if (Globals.instanace.Player1Freeze == 1)
			{
				Instantiate(SmokePuffPrefab, transform.position, transform.rotation);
			}
		}

		UpdatePlayer1Score();
	}

}
