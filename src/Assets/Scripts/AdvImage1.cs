/*
 * Loads a picture from the web into this object's RawImage, and opens a web page when
 * OpenURLImage1 is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class AdvImage1 : MonoBehaviour
{
    public RawImage img;
    void Awake()
    {
        img = gameObject.GetComponent<RawImage>();
    }
    IEnumerator Start()
    {
        using (WWW www = new WWW("http://www.numbergame.example/wp-content/themes/twentyseventeen/assets/images/header.jpg"))
        {
            yield return www;
            // Runs after the yield, so the texture is set only once the download has finished.
            img.texture = www.texture;
        }
    }

    public void OpenURLImage1()
    {
        // Only the exact strings "ANDROID" and "WEBGL" do anything; any other build mode opens
        // nothing.
        if (Globals.instanace.BuildMode == "ANDROID")
        {
            Application.OpenURL("http://www.numbergame.example");
        }

        if (Globals.instanace.BuildMode == "WEBGL")
        {
            Application.ExternalEval("window.open(\"http://www.numbergame.example\")");
        }
    }

}
