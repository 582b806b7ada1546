using UnityEngine;
using UnityEngine.UI;

public class Bullet1Text : MonoBehaviour
{

    public Text P1BulletCountText;

    // Update is called once per frame
    void Update()
    {
        // Camera.main is the camera tagged MainCamera; this keeps the text over this object each
        // frame.
        Vector3 gameScore = Camera.main.WorldToScreenPoint(transform.position);

        P1BulletCountText.transform.position = gameScore;

    }
}
