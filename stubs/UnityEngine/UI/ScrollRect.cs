// Stand-in for UnityEngine.UI's ScrollRect: keeps the scroll position; nothing moves on screen.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A new normalized position fires onValueChanged in the next LateUpdate, as in Unity. Without a content set,
    /// the content is the child "Viewport/Content" (made if missing), as in Unity's default scroll view.
    /// </summary>
    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        private RectTransform m_Content;
        private Vector2 m_NormalizedPosition;
        private Vector2 m_PrevPosition;

        public bool horizontal = true;
        public bool vertical = true;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        public RectTransform content
        {
            get
            {
                if (m_Content == null)
                {
                    Transform found = transform.Find("Viewport/Content");
                    if (found == null)
                    {
                        GameObject viewport = new GameObject("Viewport");
                        viewport.transform.SetParent(transform, false);
                        GameObject go = new GameObject("Content");
                        go.transform.SetParent(viewport.transform, false);
                        found = go.transform;
                    }
                    m_Content = found as RectTransform;
                }
                return m_Content;
            }
            set { m_Content = value; }
        }

        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                m_NormalizedPosition = value;
            }
        }

        private void LateUpdate()
        {
            if (m_PrevPosition != m_NormalizedPosition)
            {
                m_PrevPosition = m_NormalizedPosition;
                onValueChanged.Invoke(m_NormalizedPosition);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { normalizedPosition = new Vector2(value, m_NormalizedPosition.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
        }
    }
}
