// Stand-in for Unity's scene manager: a load is done at the end of the frame; the scene's objects
// are destroyed and sceneLoaded lets the host build the new one.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static Scene active;
        static string pending;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void Process()
        {
            if (pending == null) return;
            active = new Scene { name = pending };
            pending = null;
            Engine.Clear();
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
