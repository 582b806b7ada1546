/*
 * Each frame, moves the label to this object's screen position as seen by the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClampTextGrid : MonoBehaviour {

    public Text TextGrid;
   

    void Update()
    {
        Vector3 playerPos = Camera.main.WorldToScreenPoint(transform.position);
        TextGrid.transform.position = playerPos;
    }
}
