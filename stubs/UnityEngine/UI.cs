// A plain stand-in for Unity's UI components, not Unity itself: only the members that the scripts
// and the example call.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        string m_Text = "";
        public int fontSize = 14;
        public RectTransform rectTransform { get; } = new RectTransform();
        public TextGenerator cachedTextGenerator { get; } = new TextGenerator();

        public virtual string text
        {
            get { return m_Text; }
            // A null value is stored as is in this stub; Unity's Text turns a null text into an
            // empty string.
            set { m_Text = value; }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings { generationExtents = extents, fontSize = fontSize };
        }
    }

    public class Image : MonoBehaviour
    {
        float m_FillAmount = 1;
        public Sprite sprite;

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Math.Clamp(value, 0, 1); }
        }
    }

    public class Button : MonoBehaviour { }

    public class LayoutElement : MonoBehaviour
    {
        public float flexibleWidth;
    }
}
