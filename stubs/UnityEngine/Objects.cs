// Stand-in for the Unity engine (UnityEngine): objects, the hierarchy and components, with only
// the members that the project calls. Scene objects live in Host's list of roots; objects read
// from prefab text are templates outside the scene until they are instantiated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>Clones a GameObject's hierarchy as "name(Clone)", in the scene, then wakes it.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject template = (GameObject)original;
            GameObject clone = template.Clone();
            clone.name = template.name + "(Clone)";
            // Awake runs on every component, even of inactive objects, unlike Unity, which wakes
            // only active ones.
            clone.Wake();
            return clone;
        }

        /// <summary>
        /// Destroys at once, unlike Unity, which defers Destroy to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj) { DestroyImmediate(obj); }

        public static void DestroyImmediate(Object obj)
        {
            // No OnDestroy is called here, unlike Unity, and only GameObjects are accepted; Unity
            // can also destroy a single component.
            GameObject go = (GameObject)obj;
            go.MarkDestroyed();
            go.transform.parent = null;
        }

        /// <summary>There is one scene here and it is never unloaded.</summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;
        private bool active = true;

        public int layer { get; set; }
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform();
            Attach(transform);
            if (inScene) Host.roots.Add(this);
        }

        public bool activeSelf { get { return active; } }

        /// <summary>
        /// Only the flag changes; Unity would also call OnEnable or OnDisable, and Awake on first
        /// activation.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>() where T : class
        {
            return GetComponent<T>() ?? transform.children
                .Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        /// <summary>Adds a component; on a scene object its Awake runs at once.</summary>
        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            Attach(component);
            if (inScene) Host.Invoke(component, "Awake");
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>
        /// Calls the method on every behaviour of this object that has it (public or not), the
        /// argument converted to its parameter type.
        /// </summary>
        public void SendMessage(string methodName, string argument)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= Host.Invoke(behaviour, methodName, argument);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        /// <summary>Finds an active scene object by name.</summary>
        public static GameObject Find(string name)
        {
            return Host.ActiveObjects().FirstOrDefault(go => go.name == name);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name, true) { layer = layer, active = active };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Where(c => !(c is Transform)))
                copy.Attach(component.CopyFor());
            foreach (Transform child in transform.children)
                child.gameObject.Clone().transform.parent = copy.transform;
            return copy;
        }

        internal void Wake()
        {
            foreach (Component component in components.ToList()) Host.Invoke(component, "Awake");
            foreach (Transform child in transform.children.ToList()) child.gameObject.Wake();
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

        internal Component CopyFor() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition = new Vector3(0, 0, 0);
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                else if (gameObject.inScene) Host.roots.Remove(gameObject);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                else if (gameObject.inScene && !gameObject.destroyed) Host.roots.Add(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Follows a path of child names, e.g. "center/offset/Bottom".</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public Transform FindChild(string path) { return Find(path); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield at once; each yield then waits one frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Any yielded value waits just one frame here, unlike Unity, which honours waits such
            // as WaitForSeconds.
            Host.Step(this, routine);
            return new Coroutine();
        }
    }

    public sealed class Coroutine { }

    /// <summary>Prints each value set, as the model's animation would show it.</summary>
    public class Animator : Behaviour
    {
        public void SetInteger(string name, int value)
        {
            Debug.Log("Animator " + gameObject.name + ": " + name + " = " + value);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
