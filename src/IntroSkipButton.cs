using UnityEngine; 
using UnityEngine.SceneManagement;

public class IntroSkipButton : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}

    /// <summary>
    /// Restores normal-play settings before leaving the intro, then opens the menu scene on page 1.
    /// </summary>
    public void Skip()
    {
        // Reset some counters and switches
        Globals.instanace.LimitedBullets = 1;
        Globals.instanace.ResetAppear = true;
        Globals.instanace.Player2Score = 0; // to initilize target score below 0
        Globals.instanace.IntroPlaying = false;
        Globals.instanace.WhichMenuPage = 1;
        SceneManager.LoadScene("Game_Over_Restart");


    }
}
