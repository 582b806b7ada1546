/*
 * Drives the pause menu. Each frame it shows the pause and settings buttons for the current
 * BuildMode and hides the other pair; for any other BuildMode value it leaves them as they are.
 * Puase and Resume show or hide the menu and stop or restart game time. LoadMenu leaves for the
 * Game_Over_Restart scene, and if a tournament is running it first undoes the tournament settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
{


    /// <summary>
    /// Static, so the flag is shared by all instances and keeps its value across scene loads.
    /// </summary>
    public static bool GameIsPaused = false;
    public GameObject PuaseMenuUI;

    public GameObject PauseButtonWEBGL;
    public GameObject PauseButtonANDROID;

    public GameObject SettingsButtonWEBGL;
    public GameObject SettingsButtonANDROID;


    // Update is called once per frame
    void Update()
    {


        if (Globals.instanace.BuildMode == "ANDROID")
        {

            PauseButtonWEBGL.SetActive(false);
            SettingsButtonWEBGL.SetActive(false);

            PauseButtonANDROID.SetActive(true);
            SettingsButtonANDROID.SetActive(true);




        }
        else if (Globals.instanace.BuildMode == "WEBGL")
        {

            PauseButtonWEBGL.SetActive(true);
            SettingsButtonWEBGL.SetActive(true);

            PauseButtonANDROID.SetActive(false);
            SettingsButtonANDROID.SetActive(false);

        }


    }

    public void Resume()
    {
        PuaseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }

    public void Puase()
    {
        PuaseMenuUI.SetActive(true);
        // With timeScale at 0, deltaTime-based motion and WaitForSeconds stop, while Update keeps
        // running.
        Time.timeScale = 0f;
        GameIsPaused = true;
    }



    public void LoadMenu()
    {
        // Time is restarted first because the menu may be left while the game is paused.
        Time.timeScale = 1f;

        Globals.instanace.WhichMenuPage = 1;

        if (Globals.instanace.TournamentMode == true)
        {

            Globals.instanace.TournamentMode = false;
            Globals.instanace.AmmoAppear = true;
            // Leaving a tournament puts back the two-minute timed game and the settings kept in
            // the _tmp copies.
            Globals.instanace.timedGameLeft = 120f;
            Globals.instanace.timedGameLeftVal = 120f;
            Globals.instanace.P1BulletSpeed = Globals.instanace.P1BulletSpeed_tmp;
            Globals.instanace.GameTransform = Globals.instanace.GameTransform_tmp;
            Globals.instanace.GameTransformMix = Globals.instanace.GameTransformMix_tmp;

            print("before PAUSE MENU restart tournment round - round value = " + Globals.instanace.TournamentRound);
            // At the last level both the round and its maximum are cleared; at any other level
            // only the round is cleared.
            if (Globals.instanace.TournamentLevel == Globals.instanace.TournamentLevelMax)
            {
                Globals.instanace.TournamentRound = 0;
                Globals.instanace.TournamentRoundMax = 0;

            }
            else
            {

                Globals.instanace.TournamentRound = 0;
            }

            print("after PAUSE MENU restart tournment round - round value = " + Globals.instanace.TournamentRound);

            TournamentLevelReader.SaveTournamentLevel();
            


        }

        SceneManager.LoadScene("Game_Over_Restart");
    }

    public void QuitGame()
    {
        Debug.Log("quiting game");
        Application.Quit();
    }




}
