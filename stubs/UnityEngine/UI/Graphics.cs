// Stand-in for UnityEngine.UI's graphics: Graphic, MaskableGraphic, Text, Image, RawImage (nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public enum HorizontalWrapMode
    {
        Wrap,
        Overflow
    }

    public enum VerticalWrapMode
    {
        Truncate,
        Overflow
    }
}

namespace UnityEngine.UI
{
    /// <summary>A UI element: keeps its colour and material; the renderer is a device.</summary>
    public abstract class Graphic : UIBehaviour
    {
        private Material m_Material;

        public Color color = Color.white;

        /// <summary>Null unless the code sets one (Unity then draws with its default material).</summary>
        public Material material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    /// <summary>
    /// Keeps the text and its settings. There are no font metrics, so the preferred size is an
    /// estimate: half the font size per character of the longest line, and the font size per line.
    /// </summary>
    public class Text : MaskableGraphic
    {
        private string m_Text = "";

        public Font font;
        public int fontSize = 14;
        public TextAnchor alignment;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize = 10;
        public int resizeTextMaxSize = 40;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public virtual float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in m_Text.Split('\n'))
                {
                    longest = System.Math.Max(longest, line.Length);
                }
                return longest * fontSize * 0.5f;
            }
        }

        public virtual float preferredHeight
        {
            get { return m_Text.Split('\n').Length * fontSize; }
        }
    }

    /// <summary>Keeps the sprite, fill and type the code sets. Placeholder art has no pixel size.</summary>
    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled
        }

        private float m_FillAmount = 1f;

        public Sprite sprite;
        public Type type;
        public int fillOrigin;
        public bool preserveAspect;

        /// <summary>Clamped to 0..1 as Unity does.</summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        /// <summary>Sizes to the sprite's pixels in Unity; placeholder sprites have none, so the size stays.</summary>
        public virtual void SetNativeSize()
        {
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }
}
