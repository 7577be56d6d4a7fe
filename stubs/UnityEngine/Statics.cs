// Stand-in for the Unity engine, not Unity's code: time, log, mouse, Resources and scene loading.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Input
    {
        // In screen pixels, as the host sets it.
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class Resources
    {
        // The asset of a file Resources/<path>.<any extension> beside the program, named after it.
        public static T Load<T>(string path) where T : Object, new()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path), folder = Path.GetDirectoryName(file);
            bool found = Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(file) + ".*").Length > 0;
            return found ? new T { name = Path.GetFileName(file) } : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Host._scene };

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Host._nextScene = sceneName;
    }
}
