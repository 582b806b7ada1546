/*
 * Updates player 2's shot-count display each frame from Globals. It shows one icon per remaining
 * shot, plays a sound with red smoke when the count reaches three, and flashes three renderers
 * while fewer than four shots remain. Unlike the player 1 display, icons are shown even in a
 * one-player game.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletIconsP2 : MonoBehaviour
{
    public GameObject[] bulletCountIcons;

    public Material[] bullet2Material;
    public Renderer rend1;
    public Renderer rend2;
    public Renderer rend3;

    public AudioSource ThreeBulletsRemaining;

    public GameObject RedSmoke;

    int flashSpeed = 200;

    // Use this for initialization
    void Start()
    {
        rend1.enabled = true;

        rend1.sharedMaterial = bullet2Material[0];

        rend2.enabled = true;

        rend2.sharedMaterial = bullet2Material[0];

        rend3.enabled = true;

        rend3.sharedMaterial = bullet2Material[0];

    }

    // Update is called once per frame
    void Update()
    {
        //Play Red Smoke - 3 Count Remaining
        if (Globals.instanace.Bullet2Count == 3 && Globals.instanace.Bullet2CountPlayed == false)
        {

            // Toggling the smoke off and then on re-enables it even when it is already active.
            RedSmoke.SetActive(false);
            ThreeBulletsRemaining.Play();
            RedSmoke.SetActive(true);
            Globals.instanace.Bullet2CountPlayed = true;

        }

        // The latch resets whenever the count leaves 3, so each return to 3 plays the effect
        // again.
        if (Globals.instanace.Bullet2Count != 3)
        {
            Globals.instanace.Bullet2CountPlayed = false;
        }



        int i = 0;

        foreach (GameObject o in bulletCountIcons)
        {
            // Icon i stays visible while the count is above i; with 0 shots every icon is hidden.
            if (Globals.instanace.Bullet2Count > i)
            {
                o.SetActive(true);
            }

            else
            {
                o.SetActive(false);
            }

            //if last bullet count then flash it

            if (Globals.instanace.Bullet2Count < 4)
            {



                // Checked inside the icon loop, so the flash counter steps once per icon per
                // frame, and the flash rate depends on both the icon count and the frame rate.
                if (Globals.instanace.Bullet2IconFlash % flashSpeed == 0)
                {
                    if (Globals.instanace.Bullet2IconFlashActive)
                        Globals.instanace.Bullet2IconFlashActive = false;

                    else
                    {
                        Globals.instanace.Bullet2IconFlashActive = true;
                    }

                    if (Globals.instanace.Bullet2IconFlashActive)
                    {
                        rend1.sharedMaterial = bullet2Material[1];
                        rend2.sharedMaterial = bullet2Material[1];
                        rend3.sharedMaterial = bullet2Material[1];
                    }

                    else
                    {
                        rend1.sharedMaterial = bullet2Material[0];
                        rend2.sharedMaterial = bullet2Material[0];
                        rend3.sharedMaterial = bullet2Material[0];
                    }
                }

                Globals.instanace.Bullet2IconFlash++;

            }


            else
            {
                // Four or more shots restore the normal material, ending any flash.
                rend1.sharedMaterial = bullet2Material[0];
                rend2.sharedMaterial = bullet2Material[0];
                rend3.sharedMaterial = bullet2Material[0];
            }

            i++;




        }
    }
}
