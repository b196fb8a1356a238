// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's
// scripts, the example and the tests call, plus PlayerLoop, a small player loop that does the
// engine's part (Awake, Start, Update, InvokeRepeating ticks, coroutines, OnGUI and touches).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<(string method, double due, float rate)> invokes = new();
        internal readonly List<IEnumerator> coroutines = new();
        internal bool started;

        // A second call for the same name runs beside the first.
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add((methodName, PlayerLoop.time + time, repeatRate));
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }

        // Runs the routine to its first yield at once, then one step a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add(routine);
        }

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
        }
    }

    public class GameObject : Object
    {
        public bool active = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        // Scripts join the running scene and get their Awake, as in Unity.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { name = name };
            if (component is MonoBehaviour script)
            {
                PlayerLoop.scripts.Add(script);
                script.Call("Awake");
            }
            return component;
        }
    }

    public class Texture : Object
    {
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        // Screen pixels, y up from the bottom.
        public bool HitTest(Vector2 screenPosition)
        {
            return pixelInset.Contains(screenPosition);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color clear => new Color();
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class GUI
    {
        public static Color backgroundColor;

        // The rect's y counts from the top of the screen.
        public static bool Button(Rect position, Texture image)
        {
            foreach (Touch touch in Input.touches)
                if (touch.phase == TouchPhase.Began && position.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                    return true;
            return false;
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static int targetFrameRate;
        public static string loadedLevelName = "";
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Console.WriteLine("Application: loaded scene " + name);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Application: opened " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application: quit");
        }
    }

    public static class Resources
    {
        // A Texture when the Resources folder beside the build holds a file of that name.
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0)
                return new Texture { name = path };
            return null;
        }
    }

    // Kept in memory only.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new();

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Not a Unity API: the host starts a scene, adds scripts to it, then plays frames.
    /// </summary>
    public static class PlayerLoop
    {
        internal static readonly List<MonoBehaviour> scripts = new();
        internal static double time;

        public static void NewScene(string name)
        {
            scripts.Clear();
            time = 0;
            Application.loadedLevelName = name;
        }

        // One frame that lasts the given seconds: Start where due, Update, then the InvokeRepeating
        // calls and coroutine steps that fall due by the frame's end, then OnGUI.
        public static void Frame(double seconds, params Touch[] touches)
        {
            Input.touches = touches;
            foreach (MonoBehaviour script in scripts.ToArray())
                if (!script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
            foreach (MonoBehaviour script in scripts.ToArray())
                script.Call("Update");
            time += seconds;
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                for (int i; (i = script.invokes.FindIndex(v => v.due <= time + 1e-6)) >= 0;)
                {
                    var v = script.invokes[i];
                    script.invokes[i] = (v.method, v.due + v.rate, v.rate);
                    script.Call(v.method);
                }
                script.coroutines.RemoveAll(routine => !routine.MoveNext());
            }
            foreach (MonoBehaviour script in scripts.ToArray())
                script.Call("OnGUI");
        }

        // Frames of 1/60 s for the given seconds.
        public static void Play(double seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
                Frame(1.0 / 60);
        }
    }
}
