// Stand-in for UnityEngine.Time: the player loop's clock (PlayerLoop.cs). realtimeSinceStartup is the loop's
// unscaled time, so runs are the same however fast the loop is driven.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }

        public static float timeScale { get; set; } = 1f;
    }
}
