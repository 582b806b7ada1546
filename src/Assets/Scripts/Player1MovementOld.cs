/*
 * Drives player one's piece each frame from the shared Globals state. It mirrors the bullet count,
 * plays one-shot sounds when the piece is frozen and when the countdown passes 3 seconds, and
 * swaps the material to show freezing. Left-side touch swipes and taps, the A, Z and Space keys in
 * a two-player game, or random rolls in a one-player game are turned into move_up and fire flags.
 * Those flags move the piece one lane of y_chg within bounds and fire a single bullet, or a smoke
 * puff when frozen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Player1MovementOld : MonoBehaviour
{
   public int y_start = -1;
	public int y_chg = 2;

	/// <summary>
	/// Index 0 is the normal look and index 1 the frozen look, so the array needs at least two
	/// entries.
	/// </summary>
	public Material[] material;
    Renderer rend;
    
    public Text Player1Score;
    public GameObject Bullet1Prefab;
    public GameObject SmokePuffPrefab;
    
    /// <summary>
    /// Latch so the countdown sound plays once per drop below 3 seconds; it re-arms only when
    /// timeLeft1 goes back above 3, and at exactly 3 it keeps its state.
    /// </summary>
    public int CountdownChecker;
    /// <summary>
    /// Latch so the impact sound plays once per freeze; it is cleared when Player1Freeze returns to
    /// 0.
    /// </summary>
    public int impactBool;
    
    public AudioSource CountdownSound;
    public AudioSource PlayerImpactSound;
    public AudioSource MoveSound;
    
    public GameObject GreenBlast;
    
    /// <summary>
    /// (-1, -1) marks that no touch has begun; the Ended branch needs touchOrigin.y &gt;= 0, so an
    /// end before any recorded start is ignored.
    /// </summary>
    private Vector2 touchOrigin = -Vector2.one;
    public Text Bullet1CountText;

    // Use this for initialization
    void Start ()
	{
		rend = GetComponent<Renderer>();
        rend.enabled = true;
        rend.sharedMaterial = material [0];
    }

    private void UpdatePlayer1Score ()
	{
		Player1Score.text = Globals.instanace.Player1Score.ToString ();
	}

	// Update is called once per frame
	void Update ()
	{
        // LimitedBullets 0 means unlimited, so the counter is blanked rather than shown.
        if (Globals.instanace.LimitedBullets == 0) {
            Bullet1CountText.text = string.Empty;
        }
        else Bullet1CountText.text = Globals.instanace.Bullet1Count.ToString ();

        //Player1 Explodes On Touching a GameOver
        if ((Globals.instanace.GameOver == 1) || (Globals.instanace.GameOver == 3)) {
            // Runs on every frame that GameOver is 1 or 3, so a blast is spawned and
            // GameOverCounter bumped on each of those frames.
            Instantiate(GreenBlast, transform.position, transform.rotation); 
            Globals.instanace.GameOverCounter++;
        }

        if (Globals.instanace.Player1Freeze == 0) {
            impactBool = 0;
        }
        else if ((Globals.instanace.Player1Freeze == 1) && (impactBool == 0)) {
            PlayerImpactSound.Play();
            impactBool = 1;
        }

        if (Globals.instanace.timeLeft1 > 3f) {
            CountdownChecker = 0;
        }
        else if ((Globals.instanace.timeLeft1 < 3f) && (CountdownChecker == 0)) {
            CountdownChecker = 1;
            CountdownSound.Play();
        }
        if (Globals.instanace.Player1Freeze == 1) {
            rend.sharedMaterial = material[1];
        }
        else {
            rend.sharedMaterial = material[0];
        }

        // Per-frame intent: move_up is 1, -1 or 0 and fire is 1 or 0, fed by touch, the random
        // routine and the keys below.
        int move_up = 0;
        int fire = 0;

        //for mobile devices
        //		loop through each touch to check for the appropriate position of the finger
        for (int i = 0; i < Input.touchCount; i++) {
            // Only touches left of the TargetWords object steer player one.
            if (Input.touches [i].position.x < GameObject.Find ("TargetWords").transform.position.x) {
                //if yes then go through each touch event to look for specific input
                if (Input.touches [i].phase == TouchPhase.Began) {
                    touchOrigin = Input.touches [i].position;
                }

                else if ((Input.touches [i].phase == TouchPhase.Ended) && (touchOrigin.y >= 0)) {
                    //record the finger position
                    Vector2 touchEnd = Input.touches [i].position;
                    //check for swipe
                    float x = touchEnd.y - touchOrigin.y;
                    // A vertical change over 20 pixels is a swipe, e.g. origin y 300 to end y 330
                    // gives 30 and moves up, while 300 to 290 gives -10 and falls through to the
                    // tap test.
                    if (x > 20) {
                        move_up = 1;
                    }
                    else if (x < -20){
                        move_up = -1;
                    }
                    //check for tap in the appropriate part of the screen
                    else if (touchEnd.y < GameObject.Find("InPlay Header ANDROID").transform.position.y && (touchEnd.x < GameObject.Find("TargetWords").transform.position.x - 100 || touchEnd.x > GameObject.Find("TargetWords").transform.position.x + 200)) {
                        // A tap fires only below the header and outside the band from 100 left to
                        // 200 right of TargetWords, e.g. with TargetWords at x 500 a tap at x 450
                        // is ignored and one at x 350 fires.
                        fire = 1;
                    }
                }
            }
        }

        //CHEAT ROUTINE:
        if (Globals.instanace.OnePlayerGame == true) {
            // Integer Random.Range excludes the upper bound, so r is 1..99: 1 moves up, 2 moves
            // down and 96..99 fire, about 1, 1 and 4 chances in 99 per frame.
            int r = UnityEngine.Random.Range(1, 100);
            if (r == 1) {
                move_up = 1;
            }
            else if (r == 2) {
                move_up = -1;
            }
            else if (r > 95) {
                fire = 1;
            }
        }  



        if ((Input.GetKeyDown(KeyCode.A) && Globals.instanace.OnePlayerGame == false) || move_up == 1) {

			// Rises only while below y_start + 3 * y_chg; with the defaults -1 and 2 that limit is
			// 5, so from y 3 one step reaches 5 and further presses are ignored.
			if (transform.position.y < y_start + (y_chg * 3)) {
				transform.Translate (0, y_chg, 0);
                MoveSound.Play();
            }
		}

		if ((Input.GetKeyDown (KeyCode.Z) && Globals.instanace.OnePlayerGame == false) || move_up == -1) {

			// Descends only while above 0; with y_chg 2 a piece at 1 drops to -1 and stops there.
			if (transform.position.y > 0) {
				transform.Translate (0, -1 * (y_chg), 0);
                MoveSound.Play();
            }
		}

        if ((Input.GetKeyDown(KeyCode.Space) && Globals.instanace.OnePlayerGame == false) || fire == 1) {
            if (Globals.instanace.Player1Freeze == 0) {
                // Only one Bullet1Tag object may exist, so a new shot waits until the previous
                // bullet is gone.
                if (GameObject.FindGameObjectsWithTag("Bullet1Tag").Length < 1) {
                    {
                        Instantiate(Bullet1Prefab, transform.position, transform.rotation);
                        // Bullets are spent only in two-player games with limited bullets.
                        if (Globals.instanace.LimitedBullets == 1 && Globals.instanace.OnePlayerGame == false) Globals.instanace.Bullet1Count--;
                    }
                }
            }
        }

        //Fire Smoke Puff if Player1 is frozen
        if ((Input.GetKeyDown(KeyCode.Space) && Globals.instanace.OnePlayerGame == false) || fire == 1) {
            if (Globals.instanace.Player1Freeze == 1) {
                // The same input while frozen gives a smoke puff, since the bullet block requires
                // Player1Freeze 0.
                Instantiate (SmokePuffPrefab, transform.position, transform.rotation);
            }
        }

        if (Globals.instanace.OnePlayerGame == false) UpdatePlayer1Score();

	}
}
