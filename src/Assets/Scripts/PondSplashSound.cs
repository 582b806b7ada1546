/*
 * Plays Splash whenever a collision with this object begins.
 */
using UnityEngine;

public class PondSplashSound : MonoBehaviour {

    public AudioSource Splash;

    private void OnCollisionEnter(Collision col)
    {
        Splash.Play();
    }

}
