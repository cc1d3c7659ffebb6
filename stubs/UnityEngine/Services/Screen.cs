// Stand-in for UnityEngine's Screen: a fixed 1136x640 desktop window; orientation settings are kept and change nothing.
namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Portrait = 1,
        LandscapeLeft = 3,
        Landscape = 3,
        AutoRotation = 5,
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width => 1136;
        public static int height => 640;

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }

        /// <summary>
        /// Only stored here; in Unity this value decides when a handheld screen dims.
        /// </summary>
        public static int sleepTimeout { get; set; }
    }
}
