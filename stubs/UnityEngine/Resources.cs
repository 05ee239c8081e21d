// Stand-in for the Unity engine: Resources hands out the assets that the host registered, and
// SceneManager loads a scene at the end of the frame through the host's scene builder.
using System;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path, Type type)
        {
            return Host.assets.TryGetValue(path, out Object asset) && type.IsInstanceOfType(asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            Host.nextScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.activeScene };
        }

        internal static void Loaded(string sceneName)
        {
            sceneLoaded?.Invoke(new Scene { name = sceneName }, LoadSceneMode.Single);
        }
    }
}
