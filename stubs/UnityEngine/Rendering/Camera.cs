// Stand-in for UnityEngine's Camera: an orthographic screen camera where a screen point is a world point.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static Camera s_Main;

        public float nearClipPlane { get; set; } = 0.3f;

        public static Camera main
        {
            get
            {
                if (s_Main == null)
                {
                    s_Main = new GameObject("Main Camera").AddComponent<Camera>();
                }
                return s_Main;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
