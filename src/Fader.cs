using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades its full-screen Image in and out.
/// </summary>
public class Fader : MonoBehaviour
{
    public static Fader Instance;

    void Awake()
    {
        Instance = this;
    }

    public void FadeIn(float seconds)
    {
        StartCoroutine(Fade(0f, 1f, seconds));
    }

    public void FadeOut(float seconds)
    {
        StartCoroutine(Fade(1f, 0f, seconds));
    }

    IEnumerator Fade(float from, float to, float seconds)
    {
        Image image = GetComponent<Image>();
        for (float t = 0f; t < seconds; t += Time.deltaTime)
        {
            image.color = new Color(image.color.r, image.color.g, image.color.b, from + (to - from) * t / seconds);
            yield return null;
        }
        image.color = new Color(image.color.r, image.color.g, image.color.b, to);
    }
}
