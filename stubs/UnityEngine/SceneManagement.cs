// Stand-in for the Unity engine: scenes. A load takes effect at the end of the frame (Engine.Frame):
// every root object not kept by DontDestroyOnLoad is destroyed, then sceneLoaded lets the host part
// build the new scene's objects.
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
        internal static Scene activeScene;

        // Stand-in only: the build's scene names, in build order.
        public static string[] scenesInBuild = new string[0];

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => activeScene;

        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(scenesInBuild[sceneBuildIndex]);

        internal static void Loaded(string sceneName)
        {
            activeScene = new Scene { name = sceneName };
            sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
        }
    }
}
