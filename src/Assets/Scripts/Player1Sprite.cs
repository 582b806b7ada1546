/*
 * Shows the green circle normally and the blue one while Player1Freeze is 1, rechecked every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player1Sprite : MonoBehaviour
{
    public Sprite GreenCircle;
    public Sprite BlueCircle;

    // Use this for initialization
    void Start () {

        gameObject.GetComponent<SpriteRenderer>().sprite = GreenCircle;
    }

	private void Update ()
	{
        if (Globals.instanace.Player1Freeze == 1) gameObject.GetComponent<SpriteRenderer>().sprite = BlueCircle;
        else gameObject.GetComponent<SpriteRenderer>().sprite = GreenCircle;
    }
}
