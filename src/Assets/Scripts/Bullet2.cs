/*
 * Moves a player 2 shot along -x, scores what it collides with, and freezes player 1 if it comes
 * close to them. On its single collision the shot records a struck number or operator symbol. It
 * then either applies a pickup (ammo, target change, mode switch, reset) or updates Player2Score
 * from its height band and the shared GameTransform mode; during the intro it also counts the hit.
 * Update moves the shot and destroys it on reaching player 1's side or when player 2 is frozen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bullet2 : MonoBehaviour
{
    public GameObject BlueBlast;
    public AudioSource NumberImpactSound;

    /// <summary>
    /// Becomes 1 once this shot has frozen player 1, so the blast spawns at most once.
    /// </summary>
    int BulletHit;
    /// <summary>
    /// Becomes 1 on any collision; after that the shot can no longer freeze player 1.
    /// </summary>
    int BulletHitNum;
    /// <summary>
    /// Holds the distance of the latest raycast hit ahead of the shot.
    /// </summary>
    public float targetDistnace;

    /// <summary>
    /// Index 0 is shown before impact and index 1 after it.
    /// </summary>
    public Material[] material;
    Renderer rend;

    /// <summary>
    /// -1 sends the shot left, toward player 1.
    /// </summary>
    float direction = -1;

    /// <summary>
    /// Row centres from the bottom row (level0, paired with Grid1Val) to the top row (level3,
    /// paired with Grid4Val).
    /// </summary>
    float level0 = -1f;
    float level1 = 1f;
    float level2 = 3f;
    float level3 = 5f;

    /// <summary>
    /// Each row accepts heights strictly within 0.5 of its centre, e.g. 2.5 &lt; y &lt; 3.5 for
    /// level2; y = 2.0 falls between rows and scores nothing.
    /// </summary>
    float delta_move = 0.5f;

    BoxCollider boxColl;

    /// <summary>
    /// Stays 0 until a number object is struck, which keeps horizontal division and multiplication
    /// from running.
    /// </summary>
    int numberHit;
    /// <summary>
    /// Stays null until an operator symbol is struck; that null value is what lets horizontal mode
    /// score.
    /// </summary>
    string SymbolHit;

    /// <summary>
    /// Flight ends once x is at or below this value.
    /// </summary>
    float Player1XCord = -11f;

    bool bulletXCordCheck = true;

    // Use this for initialization
    void Start()
    {
        rend = GetComponent<Renderer>();

        rend.enabled = true;

        // Every shot begins with the pre-impact material.
        rend.sharedMaterial = material[0];
    }

    void OnCollisionEnter(Collision col)
    {
        print("collided wth ... " + col.gameObject.name);

        boxColl = GetComponent<BoxCollider>();

        // Turning the collider off at once limits the shot to one collision and one scoring pass.
        boxColl.enabled = false;

        // During the intro every collision adds one to introObjectHitCount, whatever was struck.
        if(Globals.instanace.IntroPlaying == true)
        {
            Globals.instanace.introObjectHitCount = Globals.instanace.introObjectHitCount + 1;
        }

        print("collided wth ... " + col.gameObject.name);

        // Marks the shot as spent for the freeze test in Update.
        BulletHitNum = 1;

        // Names are compared exactly, including the (Clone) suffix Unity gives instantiated
        // copies.
        if (col.gameObject.name == "Num1(Clone)")
        {
            numberHit = 1;
            NumberImpactSound.Play();
        }

        else if (col.gameObject.name == "Num2(Clone)")
        {
            numberHit = 2;
            NumberImpactSound.Play();
        }

        else if (col.gameObject.name == "Num3(Clone)")
        {
            numberHit = 3;
            NumberImpactSound.Play();
        }

        else if (col.gameObject.name == "Num4(Clone)")
        {
            numberHit = 4;
            NumberImpactSound.Play();
        }

        else if (col.gameObject.name == "Num5(Clone)")
        {
            numberHit = 5;
            NumberImpactSound.Play();
        }

        else if (col.gameObject.name == "Num6(Clone)")
        {
            numberHit = 6;
            NumberImpactSound.Play();
        }


        else if (col.gameObject.name == "Num7(Clone)")
        {
            numberHit = 7;
            NumberImpactSound.Play();
        }

        else if (col.gameObject.name == "Num8(Clone)")
        {
            numberHit = 8;
            NumberImpactSound.Play();
        }

        else if (col.gameObject.name == "Num9(Clone)")
        {
            numberHit = 9;
            NumberImpactSound.Play();
        }

        else if (col.gameObject.name == "Num10(Clone)")
        {
            numberHit = 10;
            NumberImpactSound.Play();
        }


        ////// Check For Symbols

        else if (col.gameObject.name == "AddSymbol(Clone)")
        {
            // A symbol hit leaves numberHit at 0 and a number hit leaves SymbolHit null, since
            // both are tested in one else-if chain.
            SymbolHit = "ADD";
            NumberImpactSound.Play();
          
        }

        else if (col.gameObject.name == "MinusSymbol(Clone)")
        {
            SymbolHit = "MINUS";
            NumberImpactSound.Play();
        }

        else if (col.gameObject.name == "MultiplySymbol(Clone)")
        {
            SymbolHit = "MULTIPLY";
            NumberImpactSound.Play();
        }


        else if (col.gameObject.name == "DivideSymbol(Clone)")
        {
            SymbolHit = "DIVIDE";
            NumberImpactSound.Play();
        }



        ///// Check For Loot

        if (col.gameObject.name == "Amo(Clone)")
        {
            // Ammo adds BulletPackVal to player 2's own shot count.
            Globals.instanace.Bullet2Count = Globals.instanace.Bullet2Count + Globals.instanace.BulletPackVal;
            Globals.instanace.BulletPackHit = 1;
        }

        else if (col.gameObject.name == "ChgTarget(Clone)")
        {
            Globals.instanace.ChangeTargetHit = true;
        }

        //Vertical to Horizontal Power Up (switch)
        else if (col.gameObject.name == "SwitchObject(Clone)")
        {
            // Toggling GameTransform here changes scoring for both players from the next hit on.
            Globals.instanace.SwitchObjectSound = true;
            if (Globals.instanace.GameTransform == true)
            {
                Globals.instanace.GameTransform = false;
            }
            else
            {
                Globals.instanace.GameTransform = true;
            }

            Globals.instanace.SwitchActivated = true;

        }

        else if (col.gameObject.name == "Reset(Clone)")
        {
            // The reset pickup clears player 1's score, the opponent of this shot.
            Globals.instanace.Player1Score = 0;
            Globals.instanace.ResetCounterHit = 1;
        }


        else
        {
            // Number hits, symbol hits and unmatched hits arrive here, since the pickup tests form
            // a separate if chain; the band is taken from the shot's y at contact.
            if (transform.position.y > level0 - delta_move && transform.position.y < level0 + delta_move)
            {

                // In vertical mode a symbol applies its operator with this row's grid value, e.g.
                // score 9 with MULTIPLY and Grid1Val 2 gives 18.
                if (Globals.instanace.GameTransform == true) //Vertical Mode
                {
                    if (SymbolHit == "ADD")
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score + Globals.instanace.Grid1Val;
                    }

                    else if (SymbolHit == "MINUS")
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score - Globals.instanace.Grid1Val;
                    }

                    else if (SymbolHit == "MULTIPLY")
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score * Globals.instanace.Grid1Val;
                    }


                    else if (SymbolHit == "DIVIDE" && (Globals.instanace.Player2Score % Globals.instanace.Grid1Val == 0))
                    {
                        // Division happens only when it is exact; e.g. 9 with Grid1Val 2 is
                        // skipped and the score stays 9.
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score / Globals.instanace.Grid1Val;
                    }
                }

                else
                { //Horizontal Mode
                    // In horizontal mode a number hit divides in this bottom row, multiplies in
                    // the second, adds in the third and subtracts in the top.
                    if (SymbolHit != "ADD" && SymbolHit != "MINUS" && SymbolHit != "MULTIPLY" && SymbolHit != "DIVIDE")
                    {
                        // Skips division when no number was struck and when the result would not
                        // be whole, e.g. 20 / 4 gives 5 but 20 / 3 leaves 20.
                        if (numberHit != 0 && Globals.instanace.Player2Score % numberHit == 0)
                        {
                            Globals.instanace.Player2Score = Globals.instanace.Player2Score / numberHit;
                        }
                    }
                }
            }

            else if (transform.position.y > level1 - delta_move && transform.position.y < level1 + delta_move)
            {

                if (Globals.instanace.GameTransform == true) //Vertical Mode
                {
                    if (SymbolHit == "ADD")
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score + Globals.instanace.Grid2Val;
                    }

                    else if (SymbolHit == "MINUS")
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score - Globals.instanace.Grid2Val;
                    }

                    else if (SymbolHit == "MULTIPLY")
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score * Globals.instanace.Grid2Val;
                    }


                    else if (SymbolHit == "DIVIDE" && (Globals.instanace.Player2Score % Globals.instanace.Grid2Val == 0))
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score / Globals.instanace.Grid2Val;
                    }
                }

                else
                { //Horizontal Mode
                    if (SymbolHit != "ADD" && SymbolHit != "MINUS" && SymbolHit != "MULTIPLY" && SymbolHit != "DIVIDE" && numberHit != 0)
                    {
                        // Example: score 5 with a Num10 hit in this row gives 50.
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score * numberHit;
                    }
                }
            }

            else if (transform.position.y > level2 - delta_move && transform.position.y < level2 + delta_move)
            {

                if (Globals.instanace.GameTransform == true) //Vertical Mode
                {
                    if (SymbolHit == "ADD")
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score + Globals.instanace.Grid3Val;
                    }

                    else if (SymbolHit == "MINUS")
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score - Globals.instanace.Grid3Val;
                    }

                    else if (SymbolHit == "MULTIPLY")
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score * Globals.instanace.Grid3Val;
                    }


                    else if (SymbolHit == "DIVIDE" && (Globals.instanace.Player2Score % Globals.instanace.Grid3Val == 0))
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score / Globals.instanace.Grid3Val;
                    }
                }

                else
                { //Horizontal Mode
                    if (SymbolHit != "ADD" && SymbolHit != "MINUS" && SymbolHit != "MULTIPLY" && SymbolHit != "DIVIDE")
                    {
                        // With no number struck, numberHit is 0 and the addition changes nothing.
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score + numberHit;
                    }
                }
            }

            else if (transform.position.y > level3 - delta_move && transform.position.y < level3 + delta_move)
            {

                if (Globals.instanace.GameTransform == true) //Vertical Mode
                {
                    if (SymbolHit == "ADD")
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score + Globals.instanace.Grid4Val;
                    }

                    else if (SymbolHit == "MINUS")
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score - Globals.instanace.Grid4Val;
                    }

                    else if (SymbolHit == "MULTIPLY")
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score * Globals.instanace.Grid4Val;
                    }


                    else if (SymbolHit == "DIVIDE" && (Globals.instanace.Player2Score % Globals.instanace.Grid4Val == 0))
                    {
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score / Globals.instanace.Grid4Val;
                    }
                }

                else
                { //Horizontal Mode
                    if (SymbolHit != "ADD" && SymbolHit != "MINUS" && SymbolHit != "MULTIPLY" && SymbolHit != "DIVIDE")
                    {
                        // The score can drop below zero, e.g. 4 minus 6 gives -2.
                        Globals.instanace.Player2Score = Globals.instanace.Player2Score - numberHit;
                    }
                }
            }
        }

        // The post-impact material is applied after every collision, whether it scored or not.
        rend.sharedMaterial = material[1];

    }

    // Update is called once per frame
    void Update()
    {

        // A frozen player 2 loses this shot at once; if that leaves no shots while the game is
        // still running, BulletCountDelayCheck is raised.
        if (Globals.instanace.Player2Freeze == 1)
        {
            if (Globals.instanace.Bullet2Count <= 0 && Globals.instanace.GameOver == 0)
            {
                Globals.instanace.BulletCountDelayCheck = 1;
            }

            // Destroy is deferred to the end of the frame, so the movement and raycast below still
            // run.
            Destroy(this.gameObject);
        }

        Vector3 direction1 = new Vector3(1f * direction, 0, 0);

        if (transform.position.x > Player1XCord)
        {
            // Speed comes from the shared P2BulletSpeed, scaled by frame time into units per
            // second.
            transform.position += direction1 * Globals.instanace.P2BulletSpeed * Time.deltaTime;
        }

        else
        {
            if (Globals.instanace.Bullet2Count <= 0 && Globals.instanace.GameOver == 0)
            {
                Globals.instanace.BulletCountDelayCheck = 1;
            }

            // Reaching x = -11 ends the shot's flight.
            Destroy(this.gameObject);


        }


        RaycastHit hit;

        // Looks 3.5 units along the shot's local left for player 1.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.left), out hit, 3.5f))
        {
            targetDistnace = hit.distance;
            // Freezes player 1 only if this shot has not collided with anything yet and has not
            // frozen them already.
            if (hit.collider.name == "Player1" && BulletHitNum == 0 && BulletHit == 0)
            {
                Instantiate(BlueBlast, transform.position, transform.rotation);
                Globals.instanace.Player1Freeze = 1;
                BulletHit = 1;

            }

        }
    }

}
