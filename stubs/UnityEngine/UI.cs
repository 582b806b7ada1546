// Stand-in for the Unity engine (not Unity's code): the UI components the scripts use. Nothing is drawn;
// each holds its value, and a graphic's cross-fade reaches its alpha over the given time.
namespace UnityEngine
{
    public class CanvasRenderer
    {
        float alpha = 1f;
        public void SetAlpha(float alpha) { this.alpha = alpha; }
        public float GetAlpha() { return alpha; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();
        float fadeFrom, fadeTo, fadeTime, fadeDuration;

        /// <summary>
        /// ignoreTimeScale is ignored here: the fade advances by Time.deltaTime, unlike Unity,
        /// which then uses unscaled time.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fadeFrom = canvasRenderer.GetAlpha();
            fadeTo = alpha;
            fadeTime = 0;
            fadeDuration = duration;
            if (duration <= 0)
                canvasRenderer.SetAlpha(alpha);
        }

        void Update()
        {
            if (fadeTime >= fadeDuration)
                return;
            fadeTime += Time.deltaTime;
            canvasRenderer.SetAlpha(Mathf.Lerp(fadeFrom, fadeTo, fadeTime / fadeDuration));
        }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
    }

    public class Image : Graphic { }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor;
    }

    public class Selectable : MonoBehaviour
    {
        public ColorBlock colors;
        Image targetImage;

        /// <summary>
        /// The stub adds a missing Image; Unity gives the target graphic as an Image, or null.
        /// </summary>
        public Image image
        {
            get { return targetImage ?? (targetImage = GetComponent<Image>() ?? gameObject.AddComponent<Image>()); }
        }
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float value;
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class InputField : Selectable
    {
        public string text = string.Empty;
    }
}
