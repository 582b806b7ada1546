/*
 * Shows a splash image by fading it in, holding it and fading it out, then loads the
 * Game_Over_Restart scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IxnoRaIntro : MonoBehaviour {

    public Image splash1;
    private int loopcountStartup;
	// Use this for initialization
	IEnumerator Start ()
    {

        // Alpha starts at zero so that the fade-in begins from invisible.
        splash1.canvasRenderer.SetAlpha( 0.0f );
        FadeIn( splash1 );
        yield return new WaitForSeconds( 4);
        FadeOut( splash1 );
        // The 3.5-second wait outlasts the 3-second fade-out, so the image is gone before the
        // scene changes.
        yield return new WaitForSeconds( 3.5f);

        SceneManager.LoadScene( "Game_Over_Restart" );
}

    private void FadeIn( Image splash )
	{
        splash.CrossFadeAlpha( 1.0f, 4.0f, false );
    }
	private void FadeOut( Image splash )
	{
        splash.CrossFadeAlpha( 0.0f, 3.0f, false );
	}


    }
