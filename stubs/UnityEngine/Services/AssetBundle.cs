// Stand-in for UnityEngine.AssetBundle: the stand-in loads assets from Resources only, so no bundle is ever loaded.
namespace UnityEngine
{
    public class AssetBundle : Object
    {
        public static void UnloadAllAssetBundles(bool unloadAllObjects)
        {
        }
    }
}
