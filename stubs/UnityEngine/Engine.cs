// Stand-in for the Unity engine (UnityEngine): Application, Debug, Screen, Time, Input, GUI,
// LayerMask, the value types and the Android bridge, with only the members that the project
// calls. Platform, network reachability, data path and persistent path are settings read from
// the environment (UNITY_PLATFORM, UNITY_NETWORK, UNITY_DATA_PATH, UNITY_PERSISTENT_PATH).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum KeyCode { Escape = 27 }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), Setting("UNITY_PLATFORM", "LinuxPlayer")); }
        }

        public static NetworkReachability internetReachability
        {
            get { return (NetworkReachability)Enum.Parse(typeof(NetworkReachability), Setting("UNITY_NETWORK", "ReachableViaLocalAreaNetwork")); }
        }

        /// <summary>The Assets folder; by default src/Assets under the current folder.</summary>
        public static string dataPath { get { return Path.GetFullPath(Setting("UNITY_DATA_PATH", "src/Assets")); } }

        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        public static string persistentDataPath
        {
            get { return Path.GetFullPath(Setting("UNITY_PERSISTENT_PATH", Path.Combine(Path.GetTempPath(), "persistent"))); }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Host.quit = true;
        }

        internal static string Setting(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class Time
    {
        private static readonly DateTime startup = Process.GetCurrentProcess().StartTime;

        public static float realtimeSinceStartup { get { return (float)(DateTime.Now - startup).TotalSeconds; } }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keyDown == key; }
    }

    public static class GUI
    {
        public static Color backgroundColor { get; set; }

        public static Color contentColor { get; set; }

        public static void Box(Rect position, string text) { Host.Show("GUI.Box", position, text); }

        /// <summary>True in the frame after the host's "click" with this text.</summary>
        public static bool Button(Rect position, string text)
        {
            Host.Show("GUI.Button", position, text);
            if (Host.click != text) return false;
            Host.click = null;
            return true;
        }
    }

    /// <summary>Unity's built-in layers; a project layer gets the next free user layer (8 on).</summary>
    public static class LayerMask
    {
        private static readonly List<string> layers = new List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", ""
        };

        public static int NameToLayer(string layerName)
        {
            if (!layers.Contains(layerName)) layers.Add(layerName);
            return layers.IndexOf(layerName);
        }
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    }

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
    }

    public record struct Rect(float x, float y, float width, float height);

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    /// <summary>
    /// The Android side: a class's static field gives an object whose calls are printed with their
    /// arguments. The activity and its channel SDK are not rebuilt: nothing answers, so no login
    /// or payment is ever reported from here.
    /// </summary>
    public class AndroidJavaObject
    {
        private readonly string javaName;

        public AndroidJavaObject(string className) { javaName = className; }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject(fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("Android " + javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
