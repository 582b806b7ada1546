/*
 * Every frame, shows the two Android panels when Globals.instanace.BuildMode is exactly "ANDROID",
 * and the two web panels for any other value. Adv1 is hidden in both cases, and Start does
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashPgAndroidWebgl : MonoBehaviour {
    
    public GameObject Androidp1;
    public GameObject Androidp2;
    public GameObject Webp1;
    public GameObject Webp2;
    public GameObject Adv1;

    void Start () {
        
    }

    void Update () {       
		if (Globals.instanace.BuildMode == "ANDROID") 
		{			
			Androidp1.SetActive(true);
            Androidp2.SetActive(true);
            Webp1.SetActive(false);
            Webp2.SetActive(false);
            Adv1.SetActive(false);
		}
		else //webgl
		{
			Androidp1.SetActive(false);
			Androidp2.SetActive(false);
			Webp1.SetActive(true);
			Webp2.SetActive(true);
            Adv1.SetActive(false);
        }
	}
}
