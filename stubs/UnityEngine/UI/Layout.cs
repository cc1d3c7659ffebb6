// Stand-in for UnityEngine.UI's layout components: layout groups and CanvasScaler (settings kept, no layout done).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public class HorizontalLayoutGroup : LayoutGroup
    {
        public float spacing;
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize = new Vector2(100f, 100f);
    }

    public class CanvasScaler : UIBehaviour
    {
        public float matchWidthOrHeight;
        public Vector2 referenceResolution = new Vector2(800f, 600f);
    }
}
