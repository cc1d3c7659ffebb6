// Stand-in for UnityEngine's Handheld: the device does not vibrate.
namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate()
        {
        }
    }
}
