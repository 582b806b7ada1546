/*
 * Runs player two's freeze countdown. The label shows timeLeft2 to one decimal. While
 * Player2Freeze is 1 the time drops by frame time; below zero, the freeze ends and the time resets
 * to 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreezeTimeP2 : MonoBehaviour {

    public Text Freeze2Timer;

    void Update()
    {
        if (Globals.instanace.BuildMode == "ANDROID")
            Freeze2Timer.fontSize = Globals.instanace.AndroidTextSize;


        Freeze2Timer.text = Globals.instanace.timeLeft2.ToString("0.0");

        if (Globals.instanace.Player2Freeze == 1)
        {
            Globals.instanace.timeLeft2 -= Time.deltaTime;
            if (Globals.instanace.timeLeft2 < 0)
            {
                Globals.instanace.Player2Freeze = 0;
                Globals.instanace.timeLeft2 = 10f;
            }
        }
    }
}
