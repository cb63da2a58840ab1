// A stand-in for the Unity engine, not the engine: loading scenes.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene activeScene;
        private static string loading;

        /// <summary>
        /// Raised once the old scene is gone, so that the host builds the new one's objects.
        /// </summary>
        public static event System.Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        /// <summary>
        /// The load completes at the end of the frame, as in the engine.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            loading = sceneName;
        }

        internal static void FinishLoad()
        {
            if (loading == null)
            {
                return;
            }
            foreach (GameObject gameObject in new List<GameObject>(Engine.objects))
            {
                if (!Engine.kept.Contains(gameObject))
                {
                    Object.Destroy(gameObject);
                }
            }
            activeScene = new Scene { name = loading };
            loading = null;
            sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
        }

        internal static void Clear()
        {
            activeScene = new Scene();
            loading = null;
        }
    }
}
