// Stand-in for Unity's UI (UnityEngine.UI): Graphic with CrossFadeAlpha, Image and Text. The alpha
// that a fade moves is the graphic's CanvasRenderer alpha, as in Unity; nothing is drawn.
using System.Collections;

namespace UnityEngine
{
    public class CanvasRenderer
    {
        float alpha = 1f;
        public float GetAlpha() => alpha;
        public void SetAlpha(float value) => alpha = value;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [System.NonSerialized] CanvasRenderer m_CanvasRenderer;
        [System.NonSerialized] int fade;
        public CanvasRenderer canvasRenderer => m_CanvasRenderer ?? (m_CanvasRenderer = new CanvasRenderer());

        /// <summary>Moves the alpha to the target over duration seconds, starting with a first step now. A new fade replaces the running one.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fade++;
            if (!gameObject.activeInHierarchy) canvasRenderer.SetAlpha(alpha);
            else StartCoroutine(Fade(canvasRenderer.GetAlpha(), alpha, duration, fade));
        }

        IEnumerator Fade(float from, float to, float duration, int id)
        {
            float elapsed = 0;
            while (elapsed < duration && id == fade)
            {
                elapsed += Time.deltaTime;
                canvasRenderer.SetAlpha(from + (to - from) * Mathf.Clamp01(elapsed / duration));
                yield return null;
            }
            if (id == fade) canvasRenderer.SetAlpha(to);
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        [SerializeField] float m_FillAmount = 1f;
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }
}
