/*
 * Updates player 1's shot-count display every frame from Globals. It shows one icon per remaining
 * shot, plays a sound and smoke effect the moment the count reaches three, and flashes three
 * renderers while fewer than four shots remain. The flash timer and the one-time effect latch live
 * in Globals rather than in this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletIconsP1 : MonoBehaviour
{
    public GameObject[] bulletCountIcons;

    public Material[] bullet1Material;
    public Renderer rend1;
    public Renderer rend2;
    public Renderer rend3;

    public AudioSource ThreeBulletsRemaining;

    public GameObject GreenSmoke;

    int flashSpeed = 200;

    // Use this for initialization
    void Start()
    {
        rend1.enabled = true;

        rend1.sharedMaterial = bullet1Material[0];

        rend2.enabled = true;

        rend2.sharedMaterial = bullet1Material[0];

        rend3.enabled = true;

        rend3.sharedMaterial = bullet1Material[0];

    }

    // Update is called once per frame
    void Update()
    {
        //Play Green Smoke - 3 Count Remaining
        if (Globals.instanace.Bullet1Count == 3 && Globals.instanace.Bullet1CountPlayed == false)
        {

            // Deactivating the smoke before reactivating it re-enables it even if it is still
            // active from an earlier trigger.
            GreenSmoke.SetActive(false);
            ThreeBulletsRemaining.Play();
            GreenSmoke.SetActive(true);
            Globals.instanace.Bullet1CountPlayed = true;

        }

        // Clearing the latch whenever the count is not 3 lets the effect play again the next time
        // the count reaches 3.
        if (Globals.instanace.Bullet1Count != 3)
        {
            Globals.instanace.Bullet1CountPlayed = false;
        }



        int i = 0;

        foreach (GameObject o in bulletCountIcons)
        {
            // In a one-player game every icon is hidden; otherwise icon i shows while the count
            // exceeds i, e.g. a count of 2 shows the first two icons.
            if (Globals.instanace.OnePlayerGame == true)
            {
                o.SetActive(false);
            }
            else
            if (Globals.instanace.Bullet1Count > i)
            {
                o.SetActive(true);
            }

            else
            {
                o.SetActive(false);
            }

            
            //if last bullet count then flash it

                if (Globals.instanace.Bullet1Count < 4)
            {
                
                        

                // This runs once per icon, so the counter advances by the icon count each frame;
                // e.g. with 5 icons it reaches a multiple of 200 every 40 frames, toggling the
                // flash.
                if (Globals.instanace.Bullet1IconFlash % flashSpeed == 0)
                {
                    if (Globals.instanace.Bullet1IconFlashActive)
                        Globals.instanace.Bullet1IconFlashActive = false;

                    else
                    {
                        Globals.instanace.Bullet1IconFlashActive = true;
                    }

                    if (Globals.instanace.Bullet1IconFlashActive)
                    {
                        rend1.sharedMaterial = bullet1Material[1];
                        rend2.sharedMaterial = bullet1Material[1];
                        rend3.sharedMaterial = bullet1Material[1];
                    }

                    else
                    {
                        rend1.sharedMaterial = bullet1Material[0];
                        rend2.sharedMaterial = bullet1Material[0];
                        rend3.sharedMaterial = bullet1Material[0];
                    }

                }

                Globals.instanace.Bullet1IconFlash++;



            }

            else
            {
                // Four or more shots restore the normal material on all three renderers.
                rend1.sharedMaterial = bullet1Material[0];
                rend2.sharedMaterial = bullet1Material[0];
                rend3.sharedMaterial = bullet1Material[0];
            }
            

            i++;     
            


          
            

        }



    }
}
