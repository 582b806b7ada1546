/*
 * Drives player two's piece each frame from shared Globals state, with the same freeze, countdown,
 * game-over and single-bullet rules as player one, but keyed on the arrow keys and a right-side
 * touch pad. Start caches the pad's renderers and materials, and hides the pad in a WEBGL build.
 * In Update each right-side touch is raycast into the scene; the fire button sets fire, and the
 * four grid buttons pick a target lane, which is compared with the lane derived from the piece's y
 * to give a signed step count. That count, or an arrow key, moves the piece lane by lane within
 * bounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player2Movement : MonoBehaviour
{
    
    public int y_start = -1;
	public int y_chg = 2;
	/// <summary>
	/// Index 0 is the normal look and index 1 the frozen look, so two entries are needed.
	/// </summary>
	public Material[] material;
    Renderer rend;
    
    public Text Player2Score;
    public int CountdownChecker;
    public int impactBool;
    
    public AudioSource CountdownSound;
    public AudioSource PlayerImpactSound;
    public AudioSource MoveSound;
    
    public GameObject RedBlast;
    public GameObject Bullet2Prefab;
    public GameObject SmokePuffPrefab;

    private Vector2 touchOrigin = -Vector2.one;
    public Text Bullet2CountText;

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

    /// <summary>
    /// The selected grid button shows GridTouchCol and the others GridDefaultCol; the fire button
    /// shows FireTouchCol from a press until any right-side touch ends.
    /// </summary>
    Color GridDefaultCol = Color.blue;
    Color GridTouchCol = Color.cyan;

    Color FireDefaultCol = Color.blue;
    Color FireTouchCol = Color.yellow;

    Renderer renPlus;
    Material[] matPlus;

    Renderer renMinus;
    Material[] matMinus;

    Renderer renDivide;
    Material[] matDivide;

    Renderer renMultiply;
    Material[] matMultiply;

    //Fire buttons
    Renderer renFire;
    Material[] matFire;

    // Use this for initialization
    void Start ()
	{
		rend = GetComponent<Renderer>();
        rend.enabled = true;
        rend.sharedMaterial = material[0];

        renPlus = touchPlus.GetComponent<Renderer>();
        // Renderer.materials returns this renderer's own material instances, so recolouring
        // element 0 later affects only that button.
        matPlus = renPlus.materials;
        renMinus = touchMinus.GetComponent<Renderer>();
        matMinus = renMinus.materials;
        renDivide = touchDivide.GetComponent<Renderer>();
        matDivide = renDivide.materials;
        renMultiply = touchMultiply.GetComponent<Renderer>();
        matMultiply = renMultiply.materials;
        renFire = touchFireBack.GetComponent<Renderer>();
        matFire = renFire.materials;

        matPlus[0].color = GridDefaultCol;
        matMinus[0].color = GridDefaultCol;
        // Divide starts highlighted; it is the button for lane 1, y below 0.
        matDivide[0].color = GridTouchCol;
        matMultiply[0].color = GridDefaultCol;

        matFire[0].color = FireDefaultCol;

        touchDivideBack.SetActive (false);
        touchMultiplyBack.SetActive (false);
        touchPlusBack.SetActive (false);
        touchMinusBack.SetActive (false);

        // In a WEBGL build the whole touch pad is hidden and only the arrow keys are used.
        if (Globals.instanace.BuildMode == "WEBGL")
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
            touchFireBack.SetActive(false);
        }
    }

    private void UpdatePlayer2Score ()
	{
		Player2Score.text = Globals.instanace.Player2Score.ToString ();
	}

    /// <summary>
    /// Unprojects the screen point at the main camera's near and far clip planes and aims the ray
    /// from the near point toward the far one; Camera.main must exist.
    /// </summary>
    private Ray GenerateMouseRay(Vector3 touchPos)
    {
        Vector3 mousePosFar = new Vector3(touchPos.x, touchPos.y, Camera.main.farClipPlane);
        Vector3 mousePosNear = new Vector3(touchPos.x, touchPos.y, Camera.main.nearClipPlane);

        Vector3 mousePosF = Camera.main.ScreenToWorldPoint(mousePosFar);
        Vector3 mousePosN = Camera.main.ScreenToWorldPoint(mousePosNear);

        Ray mr = new Ray(mousePosN, mousePosF - mousePosN);
        return mr;
    }

    // Update is called once per frame
    void Update ()
	{
        if (Globals.instanace.LimitedBullets == 0) {
            Bullet2CountText.text = string.Empty;
        }
        else Bullet2CountText.text = Globals.instanace.Bullet2Count.ToString();

        //Player2 Explodes On Touching a GameOver
        if ((Globals.instanace.GameOver == 2) || (Globals.instanace.GameOver == 3)) {
            Instantiate(RedBlast, transform.position, transform.rotation);
            // Runs every frame GameOver is 2 or 3, spawning a blast and bumping GameOverCounter
            // each time.
            Globals.instanace.GameOverCounter++;
        }

        if (Globals.instanace.Player2Freeze == 0) {
            // impactBool plays the impact sound once per freeze and re-arms when Player2Freeze
            // returns to 0.
            impactBool = 0;
        }
        else if ((Globals.instanace.Player2Freeze == 1) && (impactBool == 0)) {
            PlayerImpactSound.Play();
            impactBool = 1;
        }

        if (Globals.instanace.timeLeft2 > 3f) {
            // The countdown sound plays once when timeLeft2 drops below 3 and re-arms only above
            // 3, so exactly 3 keeps the current state.
            CountdownChecker = 0;
        }
        else if ((Globals.instanace.timeLeft2 < 3f) && (CountdownChecker == 0)) {
            CountdownChecker = 1;
            CountdownSound.Play();
        }
        if (Globals.instanace.Player2Freeze == 1) {
            rend.sharedMaterial = material[1];
        }
        else {
            rend.sharedMaterial = material[0];
        }

        // moveCount is the signed number of lanes to move this frame; keyTouch is the lane picked
        // on the grid, or 0 if none.
        float moveCount = 0;
        int fire = 0;
        int keyTouch = 0;

        int ypos = 0;
        // Maps y to lanes 1..4 in bands of 2 (below 0, 0 to 2, 2 to 4, 4 to 6); y of 6 or more
        // leaves ypos 0.
        if (transform.position.y < 0) ypos = 1;
        else if (transform.position.y >= 0 && transform.position.y < 2) ypos = 2;
        else if (transform.position.y >= 2 && transform.position.y < 4) ypos = 3;
        else if (transform.position.y >= 4 && transform.position.y < 6) ypos = 4;

        // Only touches right of TargetWords belong to player two; when several hit grid buttons,
        // the last one processed sets keyTouch.
        for (int i = 0; i < Input.touchCount; i++) {
            //if yes then go through each touch event to look for specific input
            if (Input.touches[i].position.x > GameObject.Find("TargetWords").transform.position.x) {
                //determine if Fire button is hit
                if (Input.touches[i].phase == TouchPhase.Ended) {
                    // Ending any right-side touch restores the fire button colour.
                    matFire[0].color = FireDefaultCol;
                }
                // Began and Stationary both raycast, so holding a grid button keeps selecting it,
                // while fire also needs Began and so fires once per press.
                if ((Input.touches[i].phase == TouchPhase.Stationary || Input.touches[i].phase == TouchPhase.Began)) {
                    //generate a mouseRay
                    Ray mouseray = GenerateMouseRay(Input.touches[i].position);
                    //draw the ray to intersect with an object
                    RaycastHit mouseHit;
                    //check if it has hit anything and shoot the mouse ray
					if (Physics.Raycast(mouseray.origin, mouseray.direction, out mouseHit))
					{
						if ((Input.touches[i].phase == TouchPhase.Began) && (mouseHit.collider.name == "TouchFire2"))
						{
							fire = 1;
							matFire[0].color = FireTouchCol;
						}
						// Grid buttons map to lanes: Divide 1, Multiply 2, Plus 3, Minus 4.
						if (mouseHit.collider.name == "TouchDivide2")
						{
							keyTouch = 1;
							matPlus[0].color = GridDefaultCol;
							matMinus[0].color = GridDefaultCol;
							matDivide[0].color = GridTouchCol;
							matMultiply[0].color = GridDefaultCol;
						}
						else if (mouseHit.collider.name == "TouchMultiplication2")
						{
							keyTouch = 2;
							matPlus[0].color = GridDefaultCol;
							matMinus[0].color = GridDefaultCol;
							matDivide[0].color = GridDefaultCol;
							matMultiply[0].color = GridTouchCol;
						}
						else if (mouseHit.collider.name == "TouchPlus2")
						{
							keyTouch = 3;
							matPlus[0].color = GridTouchCol;
							matMinus[0].color = GridDefaultCol;
							matDivide[0].color = GridDefaultCol;
							matMultiply[0].color = GridDefaultCol;
						}
						else if (mouseHit.collider.name == "TouchMinus2")
						{
							keyTouch = 4;
							matPlus[0].color = GridDefaultCol;
							matMinus[0].color = GridTouchCol;
							matDivide[0].color = GridDefaultCol;
							matMultiply[0].color = GridDefaultCol;
						}
					}
                }
            }
        }

        // Steps are the target lane minus the current lane, e.g. at y 1 (lane 2) touching Minus
        // (lane 4) gives 2 steps up, and touching Divide (lane 1) gives 1 step down.
        if (keyTouch != 0)
        {
            //compute move differential
            moveCount = keyTouch - ypos;
        }
        else {
            moveCount = 0;
        }

        if (Input.GetKeyDown (KeyCode.UpArrow) || moveCount > 0) { 

			// In WEBGL the count is forced to 1, so each arrow press moves one lane; otherwise the
			// loop runs Abs(moveCount) times.
			if (Globals.instanace.BuildMode == "WEBGL") moveCount = 1;
            for (int i = 0; i < Mathf.Abs(moveCount); i++)
            {
                // Bounds are rechecked on each step, so a large count stops at y_start + 3 * y_chg
                // (5 with defaults); each step taken during the intro adds to introMovesRight.
                if (transform.position.y < y_start + (y_chg * 3))
                {
                    transform.Translate(0, y_chg, 0);
                    MoveSound.Play();
                    //keep track of keystrokes for Game Transformation
                    if (Globals.instanace.IntroPlaying == true) Globals.instanace.introMovesRight = Globals.instanace.introMovesRight + 1;
                }
            }
		}

		if (Input.GetKeyDown (KeyCode.DownArrow) || moveCount < 0) {
			// Set to 1 rather than -1 because the loop counts Abs(moveCount).
			if (Globals.instanace.BuildMode == "WEBGL") moveCount = 1;
            for (int i = 0; i < Mathf.Abs(moveCount); i++)
            {
                // Each step down needs y above 0; steps during the intro also add to
                // introMovesRight.
                if (transform.position.y > 0)
                {
                    transform.Translate(0, -1 * (y_chg), 0);
                    MoveSound.Play();
                    //keep track of keystrokes for Game Transformation
                    if (Globals.instanace.IntroPlaying == true) Globals.instanace.introMovesRight = Globals.instanace.introMovesRight + 1;
                }
            }
		}

        if (Input.GetKeyDown(KeyCode.RightArrow) || fire == 1) {
            if (Globals.instanace.Player2Freeze == 0) {
                // Only one Bullet2Tag object may exist, so a new shot waits for the last bullet to
                // go.
                if (GameObject.FindGameObjectsWithTag("Bullet2Tag").Length < 1) {
                    {
                        Instantiate(Bullet2Prefab, transform.position, transform.rotation);
                        // The count is spent whenever bullets are limited, in one- and two-player
                        // games alike; intro shots also add to introFiredBullet.
                        if (Globals.instanace.LimitedBullets == 1) Globals.instanace.Bullet2Count--;
                        //keep track of Bullets Fired for Game Transformation
                        if (Globals.instanace.IntroPlaying == true) Globals.instanace.introFiredBullet = Globals.instanace.introFiredBullet + 1;
                    }
                }
            }
        }

        //Fire Smoke Puff if Player 2 is frozen
        if (Input.GetKeyDown(KeyCode.RightArrow) || fire == 1) {
            // Fire input while frozen yields a smoke puff instead of a bullet.
            if (Globals.instanace.Player2Freeze == 1) {
                Instantiate(SmokePuffPrefab, transform.position, transform.rotation);
            }
        }

        UpdatePlayer2Score();

    }
}
