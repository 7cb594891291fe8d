// Stand-in for the Unity engine, not the engine itself: its frame loop and the static services that
// the game's scripts call. Engine is the stand-in's own handle for the player and the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<KeyValuePair<GameObject, double>> doomed = new List<KeyValuePair<GameObject, double>>();
        internal static double time;
        internal static int? nextScene;
        internal static KeyCode? keyDown;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        public static bool HasQuit { get; internal set; }

        public static void RegisterScene(int index, Action build)
        {
            scenes[index] = build;
        }

        public static void LoadScene(int index)
        {
            roots.Clear();
            doomed.Clear();
            started.Clear();
            HasQuit = false;
            scenes[index]();
        }

        /// <summary>Takes the object out of the scene: a prefab, which never starts.</summary>
        public static GameObject Prefab(GameObject go)
        {
            roots.Remove(go);
            return go;
        }

        public static void PressKey(KeyCode key)
        {
            keyDown = key;
        }

        /// <summary>The active objects of the loaded scene, parents before their children.</summary>
        public static IEnumerable<GameObject> Scene()
        {
            return roots.ToList().SelectMany(Active);
        }

        static IEnumerable<GameObject> Active(GameObject go)
        {
            return go.activeSelf ? new[] { go }.Concat(go.transform.children.ToList().SelectMany(t => Active(t.gameObject))) : Enumerable.Empty<GameObject>();
        }

        /// <summary>
        /// One frame: a pending scene load, Start for behaviours not yet started, Update, then the
        /// destroys that are due.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            if (nextScene != null)
            {
                int index = nextScene.Value;
                nextScene = null;
                LoadScene(index);
            }
            Time.deltaTime = deltaTime;
            time += deltaTime;
            var behaviours = Scene().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => started.Add(b)))
            {
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours)
            {
                Call(b, "Update");
            }
            keyDown = null;
            foreach (var due in doomed.Where(d => d.Value <= time + 1e-6).ToList())
            {
                due.Key.transform.Detach();
                doomed.Remove(due);
            }
        }

        static void Call(MonoBehaviour b, string message)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            Transform root = b.transform;
            while (root.parent != null)
            {
                root = root.parent;
            }
            if (method != null && b.gameObject.activeInHierarchy && roots.Contains(root.gameObject))
            {
                Guard(() => method.Invoke(b, null));
            }
        }

        /// <summary>Runs a call; an exception is logged and the frame goes on, as in the engine.</summary>
        public static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException)
                {
                    e = e.InnerException;
                }
                Debug.Log(e.GetType().Name + ": " + e.Message);
            }
        }
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; }
        public static string dataPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.HasQuit = true;
        }
    }

    public enum RuntimePlatform
    {
        Android = 11
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keyDown == key;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class UnityException : Exception
    {
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
        public static Color blue { get { return new Color(0, 0, 1, 1); } }
        public static Color green { get { return new Color(0, 1, 0, 1); } }

        public override string ToString()
        {
            return string.Format("RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a);
        }
    }

    /// <summary>
    /// Reads "jar:file://dataPath!/assets/file" from dataPath/assets/file, the folder that the
    /// build fills; the file is read at once.
    /// </summary>
    public class WWW
    {
        public readonly byte[] bytes;

        public WWW(string url)
        {
            bytes = File.ReadAllBytes(url.Replace("jar:file://", "").Replace("!/", "/"));
        }
    }

    /// <summary>Logs each call, since there is no Java side here.</summary>
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is switched at the start of the next frame.</summary>
        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.nextScene = sceneBuildIndex;
        }
    }
}
