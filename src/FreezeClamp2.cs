/*
 * Each frame, keeps the freeze label on this object's screen position and shows FreezeClamp only
 * while Player2Freeze is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreezeClamp2 : MonoBehaviour
{

    public Text FreezeCounterLabel;
    public GameObject FreezeClamp;

    void Update()
    {
        Vector3 playerPos = Camera.main.WorldToScreenPoint(transform.position);
        FreezeCounterLabel.transform.position = playerPos;

        if (Globals.instanace.Player2Freeze==1)
            FreezeClamp.SetActive(true);
        else
            FreezeClamp.SetActive(false);
    }
}
