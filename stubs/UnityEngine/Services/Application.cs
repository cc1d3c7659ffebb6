// Stand-in for UnityEngine's Application on a desktop player (WindowsPlayer, so Android-only branches stay unused).
// persistentDataPath is the folder the environment variable PERSISTENT_DATA_PATH names, else a folder under the
// system temp folder; Quit ends the player loop; OpenURL only logs.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        WindowsPlayer = 2,
        Android = 11,
    }

    public enum SystemLanguage
    {
        English = 10,
        Indonesian = 20,
        Thai = 36,
    }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;

        public static string identifier => "com.psnwer.nsp";

        public static SystemLanguage systemLanguage => SystemLanguage.English;

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Path.GetTempPath(), identifier);
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            PlayerLoop.Quit();
        }
    }
}
