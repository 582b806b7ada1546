/*
 * Each frame, shows the intro hint arrows from the Globals flags. Builds other than WEBGL toggle
 * the move and fire arrows separately. WEBGL uses one arrow, shown while either flag is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroArrowsAppear : MonoBehaviour {

    public GameObject IntroArrowMoves;
    public GameObject IntroArrowFire;
    public GameObject IntroArrowWebgl;

    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update () {
        // Any BuildMode other than "WEBGL" takes this branch, and the WebGL arrow is left
        // untouched here.
        if (Globals.instanace.BuildMode != "WEBGL")
        {
            if (Globals.instanace.IntroShowMoveArrow)
                IntroArrowMoves.SetActive(true);
            else
                IntroArrowMoves.SetActive(false);

            if (Globals.instanace.IntroShowFireArrow)
                IntroArrowFire.SetActive(true);
            else
                IntroArrowFire.SetActive(false);
        }
        else
        {
            if (Globals.instanace.IntroShowMoveArrow || Globals.instanace.IntroShowFireArrow)
                IntroArrowWebgl.SetActive(true);
            else
                IntroArrowWebgl.SetActive(false);
        }
    }
}
