/*
 * Controls player one like Player1Movement, but without touch buttons: a dragged touch moves the
 * player toward the finger's height in steps of y_chg. The A, Z and Space keys, random computer
 * input in one-player games, the one-shot impact and countdown sounds, the freeze material and the
 * single-bullet rule work the same way. The score text is refreshed only in two-player games.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class Player1MovementNew : MonoBehaviour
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



    Vector2 touchOrigin = -Vector2.one;

    // Use this for initialization
    void Start()
    {

        rend = GetComponent<Renderer>();
        rend.enabled = true;
        rend.sharedMaterial = material[0];





    }



    void UpdatePlayer1Score()
    {


        Player1Score.text = Globals.instanace.Player1Score.ToString();
    }

    void Update()

    {




        // Unlike Player1Movement, this shows the bullet count in one-player games too whenever
        // bullets are limited.
        if (Globals.instanace.LimitedBullets == 0)
        {
            Bullet1CountText.text = "";
        }
        else
        {


            Bullet1CountText.text = Globals.instanace.Bullet1Count.ToString();
        }


        // Spawns a blast and counts up GameOverCounter on every frame that GameOver is 1 or 3.
        if (Globals.instanace.GameOver == 1 || Globals.instanace.GameOver == 3)
        {
            Instantiate(GreenBlast, transform.position, transform.rotation);
            Globals.instanace.GameOverCounter = Globals.instanace.GameOverCounter + 1;
        }

        if (Globals.instanace.Player1Freeze == 0)
        {
            impactBool = 0;
        }
        else if (Globals.instanace.Player1Freeze == 1 && impactBool == 0)
        {
            PlayerImpactSound.Play();
            impactBool = 1;
        }




        // The countdown sound plays once as timeLeft1 drops below 3, and it is rearmed only when
        // timeLeft1 goes back above 3.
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

        Touch[] myTouches = Input.touches;
        for (int i = 0; i < Input.touchCount; i++)
        {
            //check if the px value of the player are left of the xxx px. dont know why just do this
            if (myTouches[i].position.x < GameObject.Find("TargetWords").transform.position.x)
            {

                // Only Moved touches count, so a tap without dragging does nothing.
                if (myTouches[i].phase == TouchPhase.Moved)
                {
                    {
                        touchOrigin = myTouches[i].position;
                        // dif is the finger's world height minus the player's height.
                        float dif = Camera.main.ScreenToWorldPoint(touchOrigin).y - transform.position.y;
                        // A step needs a gap above y_chg*0.6 = 1.2, and the gap is then rounded to
                        // whole lanes. For example, dif 3.4 gives 1.7, which rounds to 2 steps up,
                        // while dif 1.0 gives no move.
                        if (Mathf.Abs(dif) > (y_chg * 0.6))
                        {
                            move = Mathf.Round(dif / y_chg);
                        }
                    }
                }
            }


        }
        // In one-player games the roll runs from 1 to 99: a roll of 1 or 2 replaces any touch
        // move, and 96 to 99 fires.
        if (Globals.instanace.OnePlayerGame == true)
        {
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
                fire = 1;
            }
        }


        if ((Input.GetKeyDown(KeyCode.A) && Globals.instanace.OnePlayerGame == false) || move > 0)
        {
            // A key press alone steps once. A touch or computer move steps |move| times, and each
            // step still stops at the top lane (y 5).
            float mm = 1;

            if (move > 0)
            {
                mm = Mathf.Abs(move);
            }
            for (int i = 0; i < mm; i++)
            {


                if (transform.position.y < y_start + (y_chg * 3))
                {
                    transform.Translate(0, y_chg, 0);
                    MoveSound.Play();
                }
            }
        }

        if ((Input.GetKeyDown(KeyCode.Z) && Globals.instanace.OnePlayerGame == false) || move < 0)
        {
            float mm = 1;
            if (move < 0)
            {
                mm = Mathf.Abs(move);
            }


            for (int i = 0; i < mm; i++)
            {

                // Moving down stops once y is 0 or less, which is the bottom lane.
                if (transform.position.y > 0)
                {
                    transform.Translate(0, -1 * y_chg, 0);
                    MoveSound.Play();
                }
            }
        }

        if ((Input.GetKeyDown(KeyCode.Space) && Globals.instanace.OnePlayerGame == false) || fire == 1)
        {
            if (Globals.instanace.Player1Freeze == 0)
            {
                // A new bullet is spawned only when no Bullet1Tag object exists.
                if (GameObject.FindGameObjectsWithTag("Bullet1Tag").Length < 1)
                {
                    Instantiate(Bullet1Prefab, transform.position, transform.rotation);

                    if (Globals.instanace.LimitedBullets == 1 && Globals.instanace.OnePlayerGame == false)
                    {

                        Globals.instanace.Bullet1Count = Globals.instanace.Bullet1Count - 1;
                    }
                }
            }
        }

        // When the player is frozen, fire input gives a smoke puff instead.
        if ((Input.GetKeyDown(KeyCode.Space) && Globals.instanace.OnePlayerGame == false) || fire == 1)
        {
            if (Globals.instanace.Player1Freeze == 1)
            {
                Instantiate(SmokePuffPrefab, transform.position, transform.rotation);
            }
        }
        if (Globals.instanace.OnePlayerGame == false)
        {
            UpdatePlayer1Score();
        }
    }

}
