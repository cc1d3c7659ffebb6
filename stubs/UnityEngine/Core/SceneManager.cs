// Stand-in for UnityEngine.SceneManagement: scenes are not written, so loading a scene destroys the roots
// not kept by DontDestroyOnLoad and creates the roots the view table (Views.cs) names for the scene.
// The load happens at the start of the next player-loop frame, as in Unity.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        readonly string m_Name;

        internal Scene(string name)
        {
            m_Name = name;
        }

        public string name
        {
            get { return m_Name; }
        }
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene("");

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            PlayerLoop.QueueSceneLoad(sceneName, operation);
            return operation;
        }

        // A build index loads the scene the table names by that number (the game-id scenes).
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return LoadSceneAsync(sceneBuildIndex.ToString());
        }

        internal static void Load(string sceneName)
        {
            Scene old = active;
            PlayerLoop.UnloadScene();
            sceneUnloaded?.Invoke(old);
            active = new Scene(sceneName);
            Views.CreateScene(sceneName);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = new Scene("");
            sceneLoaded = null;
            sceneUnloaded = null;
        }
    }
}
