/*
 * Shows a random target score, then fades three splash images in and out one after another before
 * loading the MainGame scene. Start is a coroutine: it picks the target score between the Globals
 * minimum and maximum, hides the images, plays one sound, then steps through fade-ins, fade-outs
 * and waits in a fixed order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashFadeInCountdown : MonoBehaviour {

    //init int for controlling loops after init for random TargetScore for Survival mode
	public Image splash3;
	public Image splash2;
	public Image splash1;
	public AudioSource Sound321;
	int loopcountStartup = 0;

	#pragma warning disable 0414	// temporarily suppress console warning
    public Text TargetScoreTextStartUp;	// scriptobj for survival mode

	IEnumerator Start() {
		if (loopcountStartup == 0) {							// init survival vals on first loop only
			Globals.instanace.TargetScore = Random.Range(Globals.instanace.MinTargetVal, 
                                                   Globals.instanace.MaxTargetVal);
		}
        TargetScoreTextStartUp.text = Globals.instanace.TargetScore.ToString();
		loopcountStartup = loopcountStartup + 1;
		// Alphas are zeroed first because CrossFadeAlpha animates from the CanvasRenderer's
		// current alpha. The waits add up to 3.4 seconds of scaled time (0.5 + 0.7, twice, then
		// 0.5 + 0.5) before MainGame loads.
		splash3.canvasRenderer.SetAlpha(0.0f);
		splash2.canvasRenderer.SetAlpha(0.0f);
		splash1.canvasRenderer.SetAlpha(0.0f);
		Sound321.Play ();
		FadeIn(splash3);
		// Each fade lasts 0.8 s but the wait is only 0.5 s, so the fade-out starts from a partly
		// faded-in image.
		yield return new WaitForSeconds (0.5f);
		FadeOut (splash3);

		yield return new WaitForSeconds (0.7f);
		FadeIn (splash2);
		yield return new WaitForSeconds (0.5f);
		FadeOut (splash2);

		yield return new WaitForSeconds (0.7f);
		FadeIn (splash1);
		yield return new WaitForSeconds (0.5f);
		FadeOut (splash1);
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene ("MainGame");
	}

	void FadeIn(Image splash) {
         splash.CrossFadeAlpha(1.0f, .8f, false);
		}
	
	void FadeOut(Image splash) {
        splash.CrossFadeAlpha(0.0f, .8f, false);
		}
}
