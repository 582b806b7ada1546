using UnityEngine;
using UnityEngine.UI;

public class Player2Sprite : MonoBehaviour
{
    public Sprite RedCircle;
    public Sprite BlueCircle;

    // Use this for initialization
    void Start ()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = RedCircle;
    }

    // Update is called once per frame
    void Update () {

        // Checked every frame, so the sprite is blue while frozen and red otherwise.
        if (Globals.instanace.Player2Freeze == 1) gameObject.GetComponent<SpriteRenderer>().sprite = BlueCircle;
        else gameObject.GetComponent<SpriteRenderer>().sprite = RedCircle;

    }

}
