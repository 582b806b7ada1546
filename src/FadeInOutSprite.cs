/*
 * Fades this object's sprite in and out without end. Start launches one coroutine that flips a
 * goal alpha between 1 and 0. It then lerps the material alpha from its current value toward that
 * goal, stepping once per frame, over aTime seconds (1 here).
 */
using System.Collections;
using UnityEngine;

public class FadeInOutSprite : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(FadeTo(1.0f));
    }

    IEnumerator FadeTo(float aTime) // Fade number sprites in and out
    {
        float aValue = 0.0f;
        while (true)
        {
            if (aValue == 0)
            {
                aValue = 1;
            }
            else
                aValue = 0;

            float alpha = transform.GetComponent<SpriteRenderer>().material.color.a;
            for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
            {
                Color newColor = new Color(1, 1, 1, Mathf.Lerp(alpha, aValue, t));
                transform.GetComponent<SpriteRenderer>().material.color = newColor;
                yield return null;

            }
        }
    }
}
