/*
 * Menu button handlers. Each one sets a Globals value, puts Time.timeScale back to 1 because
 * pausing sets it to 0, and then loads a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadSplashScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadSplashScreenPg()
    {

        Globals.instanace.OnePlayerGame = false;
        Time.timeScale = 1f;

        SceneManager.LoadScene("SplashScreenCountDown_part2");
    }

    public void LoadSettingsPg()
    {


        // Page 2 is chosen here, while LoadMenu in the pause menu and the tutorial's Skip choose
        // page 1.
        Globals.instanace.WhichMenuPage = 2;
        Time.timeScale = 1f;

        SceneManager.LoadScene("Game_Over_Restart");
    }

    public void OnePlayerGame()
    {

        Globals.instanace.OnePlayerGame = true;
        Time.timeScale = 1f;

        SceneManager.LoadScene("SplashScreenCountDown_part2");
    }
}
