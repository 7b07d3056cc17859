// Stand-in for the Unity player's loop (the host's part, not Unity's API): frames with Awake,
// Start, Update, coroutines and OnGUI, and the host's events, one a line:
//   <object> <method> [argument]   the Android side's UnitySendMessage
//   key <KeyCode>                   a key pressed for the next frame
//   click <text>                    a GUI button clicked in the next frame
// The player reads them from standard input; the tests hand them to Send.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        private static readonly ConcurrentQueue<string> events = new ConcurrentQueue<string>();
        private static readonly Dictionary<string, string> shown = new Dictionary<string, string>();
        internal static KeyCode? keyDown;
        internal static string click;

        /// <summary>Set by Application.Quit; the player stops after that frame.</summary>
        public static bool quit { get; internal set; }

        /// <summary>Empties the scene and the host's state, for a new run in the same process.</summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToList()) Object.DestroyImmediate(root);
            coroutines.Clear();
            events.Clear();
            shown.Clear();
            keyDown = null;
            click = null;
            quit = false;
        }

        /// <summary>Queues a host event for the next frame.</summary>
        public static void Send(string line) { events.Enqueue(line); }

        /// <summary>One frame: events, then Start/Update, coroutines and OnGUI.</summary>
        public static void Frame()
        {
            List<KeyValuePair<MonoBehaviour, IEnumerator>> waiting = coroutines.ToList();
            string line;
            while (events.TryDequeue(out line)) Deliver(line);
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Invoke(behaviour, "Start");
                }
                if (behaviour.enabled && !behaviour.gameObject.destroyed) Invoke(behaviour, "Update");
            }
            foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in waiting)
            {
                if (coroutines.Remove(routine) && !routine.Key.gameObject.destroyed) Step(routine.Key, routine.Value);
            }
            foreach (MonoBehaviour behaviour in ActiveBehaviours()) Invoke(behaviour, "OnGUI");
            keyDown = null;
            click = null;
        }

        /// <summary>
        /// The player: starts the scene, then runs frames at Application.targetFrameRate until
        /// Application.Quit, or until standard input has ended and nothing is left to run.
        /// </summary>
        public static void Run(Action startScene)
        {
            bool ended = false;
            Thread reader = new Thread(() =>
            {
                string read;
                while ((read = Console.ReadLine()) != null) events.Enqueue(read);
                Volatile.Write(ref ended, true);
            });
            reader.IsBackground = true;
            reader.Start();
            startScene();
            while (!quit && !(Volatile.Read(ref ended) && events.IsEmpty && Idle()))
            {
                Frame();
                Thread.Sleep(1000 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60));
            }
        }

        private static bool Idle()
        {
            return coroutines.Count == 0 && ActiveBehaviours().All(b => b.started);
        }

        private static void Deliver(string line)
        {
            string[] parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return;
            if (parts[0] == "key" && parts.Length > 1)
            {
                keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), parts[1]);
            }
            else if (parts[0] == "click" && parts.Length > 1)
            {
                click = line.Trim().Substring("click ".Length);
            }
            else
            {
                GameObject target = parts.Length > 1 ? GameObject.Find(parts[0]) : null;
                if (target == null) Debug.LogError("no active object for: " + line);
                else target.SendMessage(parts[1], parts.Length > 2 ? parts[2] : null);
            }
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            Stack<GameObject> pending = new Stack<GameObject>(roots.Where(r => r.activeSelf).Reverse());
            List<GameObject> found = new List<GameObject>();
            while (pending.Count > 0)
            {
                GameObject go = pending.Pop();
                found.Add(go);
                foreach (Transform child in Enumerable.Reverse(go.transform.children))
                    if (child.gameObject.activeSelf) pending.Push(child.gameObject);
            }
            return found;
        }

        private static List<MonoBehaviour> ActiveBehaviours()
        {
            return ActiveObjects().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        /// <summary>Runs a routine to its next yield; one that yields waits for the next frame.</summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext()) coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
        }

        /// <summary>Calls a method by name with no argument or one converted from text.</summary>
        internal static bool Invoke(object target, string methodName, string argument = null)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            ParameterInfo[] parameters = method == null ? null : method.GetParameters();
            if (parameters == null || parameters.Length > 1) return false;
            object[] args = parameters.Length == 0 ? new object[0]
                : new[] { argument == null ? null : Convert.ChangeType(argument, parameters[0].ParameterType) };
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogError(ex.InnerException);
            }
            return true;
        }

        /// <summary>Prints a GUI text when the one drawn at that place changes.</summary>
        internal static void Show(string kind, Rect position, string text)
        {
            string key = kind + position;
            string last;
            if (shown.TryGetValue(key, out last) && last == text) return;
            shown[key] = text;
            Debug.Log(kind + ": " + text);
        }
    }
}
