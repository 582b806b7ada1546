/*
 * Removes its own game object three seconds after it starts.
 */
using UnityEngine;

public class SelfDestroyScript : MonoBehaviour
{
    private void Start()
    {
        Destroy(gameObject, 3);
    }
}
