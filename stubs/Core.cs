// Stand-in for the engine, not the engine: objects, components, messages, the frame loop and the
// project's settings, each in the plainest form that lets the scripts in src/ run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool Alive => !destroyed;

        static bool Live(Object o) => !ReferenceEquals(o, null) && o.Alive;
        public static implicit operator bool(Object o) => Live(o);
        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b) => Live(a) || Live(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override string ToString() => $"{name} ({GetType().FullName})";

        /// <summary>
        /// Only a GameObject is accepted here; a component passed in fails the cast, whereas Unity
        /// removes just that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.toDestroy.Add((GameObject)obj);
        /// <summary>
        /// Unity also accepts a component and keeps that component's object; this cast accepts only
        /// a GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public sealed class GameObject : Object
    {
        public int layer;
        public string tag = "Untagged";
        internal bool kept;
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (components.All(c => !required.m_Type0.IsInstanceOfType(c))) AddComponent(required.m_Type0);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            // Awake runs at once, as in Unity, but this stub never sends OnEnable or OnDisable.
            Engine.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found) return found;
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            if (GetComponent<T>() is T found) return found;
            foreach (var child in transform.children)
                if (child.gameObject.GetComponentInChildren<T>() is T inChild) return inChild;
            return default;
        }

        /// <summary>Calls the named method, private ones too, on every component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component handles passes silently here, whereas Unity's default
            // logs an error.
            foreach (var c in components.ToList()) Engine.Send(c, methodName, value);
        }

        /// <summary>
        /// Only whole names match here; Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Alive => gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Transform parent
        {
            get => _parent;
            // The local position is kept, so the world position moves with the new parent; Unity's
            // setter keeps the world position instead.
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }

        internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(localScale, parent.lossyScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Vector3.Scale(localPosition, parent.lossyScale);
            set
            {
                if (parent == null) { localPosition = value; return; }
                var s = parent.lossyScale;
                localPosition = Vector3.Scale(value - parent.position, new Vector3(1 / s.x, 1 / s.y, 1 / s.z));
            }
        }

        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class SerializeField : Attribute { }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    /// <summary>The host's side: the scene's live objects, the frame loop and scene loading.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static string sceneToLoad;
        /// <summary>Set by the start: builds the objects of the level of that name.</summary>
        public static Action<string> buildScene;
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static void Send(Component target, string method, object value = null)
        {
            var m = target.GetType().GetMethod(method, AnyInstance);
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Throw(e.InnerException); }
        }

        static List<Behaviour> Running() => objects.SelectMany(o => o.GetComponents<Behaviour>()).Where(b => b.enabled).ToList();

        /// <summary>One frame: Start once for each new script, then FixedUpdate and Update.</summary>
        public static void Step()
        {
            foreach (var b in Running().OfType<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in Running()) Send(b, "FixedUpdate");
            foreach (var b in Running()) Send(b, "Update");
            Input.down.Clear();
            EndOfFrame();
        }

        /// <summary>Carries out what waits for the end of the frame: Destroy, then a scene load.</summary>
        public static void EndOfFrame()
        {
            // Removed objects get no OnDestroy message here, unlike in Unity.
            foreach (var o in toDestroy.ToList()) Remove(o);
            toDestroy.Clear();
            if (sceneToLoad == null) return;
            SceneManager.active = new Scene(sceneToLoad, Array.IndexOf(Settings.scenes, sceneToLoad));
            sceneToLoad = null;
            foreach (var o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Remove(o);
            buildScene(SceneManager.active.name);
        }

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            o.transform.parent = null;
            foreach (var child in o.transform.children.ToList()) Remove(child.gameObject);
        }
    }

    /// <summary>The project's settings: layer names by index and the build list of levels.</summary>
    static class Settings
    {
        static string[] Read(string file) => File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", file));
        internal static readonly string[] layers = Read("Layers.txt");
        internal static readonly string[] scenes = Read("Scenes.txt").Where(s => s != "").ToArray();
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static int NameToLayer(string layerName) => layerName == "" ? -1 : Array.IndexOf(Settings.layers, layerName);
        public static string LayerToName(int layer) => layer >= 0 && layer < Settings.layers.Length ? Settings.layers[layer] : "";
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
        /// <summary>A frame here is one fixed step, so both read the same.</summary>
        public static float deltaTime => fixedDeltaTime;
    }

    public static class Application
    {
        /// <summary>Set by Quit; the start ends the run when it sees it.</summary>
        public static bool quitting;
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static void Quit() => quitting = true;
    }
}
