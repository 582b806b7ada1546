/*
 * Runs player one's freeze countdown. The label shows timeLeft1 to one decimal. While
 * Player1Freeze is 1 the time drops by frame time; below zero, the freeze ends and the time resets
 * to 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreezeTimeP1 : MonoBehaviour {

    public Text Freeze1Timer;

    void Update()
    {
        if (Globals.instanace.BuildMode=="ANDROID")
            Freeze1Timer.fontSize = Globals.instanace.AndroidTextSize;

        Freeze1Timer.text = Globals.instanace.timeLeft1.ToString("0.0");

        if (Globals.instanace.Player1Freeze == 1)
        {
            Globals.instanace.timeLeft1 -= Time.deltaTime;
            if (Globals.instanace.timeLeft1<0)
            {
                Globals.instanace.Player1Freeze = 0;
                Globals.instanace.timeLeft1 = 10f;
            }
        }
    }
}
