// Stand-in for the Unity engine, which cannot run here. It holds only the members that the scripts
// in src/ and the example host call, written from those callers: live scene objects, Instantiate,
// active state, the Start/Update/Invoke frame, scene loading, held keys, quit and played sounds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the stand-in: scenes, frames, the clock, held keys and quit.</summary>
    public static class Engine
    {
        /// <summary>How the host builds each scene that LoadScene may name.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        public static string SceneName { get; private set; }
        public static float Time { get; private set; }
        public static bool QuitRequested { get; set; }
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes =
            new List<(MonoBehaviour, string, float)>();
        internal static string pendingScene;

        /// <summary>The objects of the current scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => live;

        /// <summary>Takes an object and its children out of the scene, as a prefab asset.</summary>
        public static void MakeAsset(GameObject asset)
        {
            live.Remove(asset);
            foreach (Transform child in asset.transform.children) MakeAsset(child.gameObject);
        }

        /// <summary>
        /// One frame: a pending scene load, then Start where due, Update on each active script, and
        /// the Invoke calls whose time has come on the clock that this frame moves on by dt.
        /// </summary>
        public static void Frame(float dt)
        {
            if (pendingScene != null)
            {
                live.Clear();
                invokes.Clear();
                SceneName = pendingScene;
                pendingScene = null;
                Scenes[SceneName]();
            }
            Time += dt;
            foreach (GameObject go in live.ToArray())
                foreach (MonoBehaviour script in go.Scripts())
                    if (!script.started && go.activeInHierarchy)
                    {
                        script.started = true;
                        Call(script, "Start");
                    }
            foreach (GameObject go in live.ToArray())
                foreach (MonoBehaviour script in go.Scripts())
                    if (script.started && go.activeInHierarchy) Call(script, "Update");
            foreach (var invoke in invokes.ToArray())
                if (invoke.due <= Time && invokes.Remove(invoke)) Call(invoke.target, invoke.method);
        }

        static void Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, null);
    }

    public class Object
    {
        public string name { get; set; }

        /// <summary>Copies a GameObject with its children and components into the scene.</summary>
        public static GameObject Instantiate(GameObject original) => original.Copy(null);
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;
        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.live.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default;
        }

        internal IEnumerable<MonoBehaviour> Scripts() => components.OfType<MonoBehaviour>();

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Public fields are copied, as the engine's serialisation does; all other state starts fresh.
        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.SetParent(parent);
            foreach (Component component in components)
            {
                if (component is Transform) continue;
                Component fresh = (Component)Activator.CreateInstance(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    field.SetValue(fresh, field.GetValue(component));
                copy.Attach(fresh);
            }
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position { get; set; }
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.Time + time));
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public class Material : Object
    {
        public Color color { get; set; }
    }

    public class Renderer : Component
    {
        Material own;
        // Each renderer gets its own material on first use, so colouring one disc leaves the others.
        public Material material { get => own ??= new Material(); set => own = value; }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>There is no sound device: the source keeps the clips that it played.</summary>
    public class AudioSource : Component
    {
        public List<AudioClip> played { get; } = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.HeldKeys.Contains(key);
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene changes at the start of the next frame, where the host builds it.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
