// Stand-in for UnityEngine's Input with no device attached: no key, button or touch is ever pressed and nothing tilts.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        Q = 113,
        R = 114,
        W = 119,
    }

    public enum DeviceOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Vector3 acceleration => Vector3.zero;

        public static DeviceOrientation deviceOrientation => DeviceOrientation.Unknown;

        /// <summary>
        /// Always the origin in this stub, while Unity reports the pointer's current screen
        /// position in pixels.
        /// </summary>
        public static Vector3 mousePosition => Vector3.zero;

        public static int touchCount => 0;

        public static Touch[] touches => new Touch[0];

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetKeyDown(KeyCode key) => false;

        public static bool GetMouseButton(int button) => false;

        public static bool GetMouseButtonUp(int button) => false;
    }
}
