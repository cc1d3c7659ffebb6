/// <summary>
/// Releases the loaded asset bundles when a state is left.
/// </summary>
public static class AssetBundleManager
{
    /// <summary>
    /// Unloads every loaded bundle but keeps the objects already loaded from them; the callers then run
    /// Resources.UnloadUnusedAssets to free those no longer used.
    /// </summary>
    public static void bfh()
    {
        UnityEngine.AssetBundle.UnloadAllAssetBundles(false);
    }
}
