// Stand-in for UnityEngine's Canvas and RectTransformUtility (a screen-space canvas: screen pixels are world units).
namespace UnityEngine
{
    /// <summary>An overlay canvas: its camera is null unless the code sets one.</summary>
    public class Canvas : Behaviour
    {
        private Camera m_Camera;

        public int sortingOrder;

        public Camera worldCamera
        {
            get { return m_Camera; }
            set { m_Camera = value; }
        }
    }

    /// <summary>
    /// The screen is an overlay canvas: a screen point is a world point (at the rectangle's depth),
    /// and a rectangle's local point is that world point in the rectangle's own space.
    /// </summary>
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 local = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            localPoint = new Vector2(local.x, local.y);
            return true;
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }
    }
}
