// A stand-in for the Unity engine: its objects and components, and the frame loop that plays them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal object MemberwiseCopy() => MemberwiseClone();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Copy(original);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 up => rotation * new Vector3(0, 1, 0);
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        /// <summary>
        /// SetParent only records the child here: the child keeps its own world position, does not
        /// follow the parent's later moves, and is not dropped by an earlier parent. Unity is
        /// unlike this, since there children move with their parent.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);

        public void Translate(Vector3 translation) => position = position + rotation * translation;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Invocation(this, methodName, repeatRate) { due = Time.realtimeSinceStartup + time });
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
        public bool enabled = true;
    }

    public class Sprite : Object
    {
    }

    public class Animator : Component
    {
        // With no clips, nothing consumes a trigger: the host reads those set here.
        public readonly HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public int pixelWidth = 800, pixelHeight = 600;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / pixelHeight;
            return transform.position + new Vector3((position.x - pixelWidth / 2f) * unitsPerPixel, (position.y - pixelHeight / 2f) * unitsPerPixel, position.z);
        }
    }

    public static class Engine
    {
        const int FramesPerSecond = 50;
        public const float FrameTime = 1f / FramesPerSecond;

        internal record Invocation(MonoBehaviour behaviour, string method, float rate)
        {
            public float due;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static long frames;

        public static IReadOnlyList<GameObject> Objects => scene;

        public static void Reset()
        {
            scene.Clear();
            destroyed.Clear();
            invokes.Clear();
            frames = 0;
            Time.realtimeSinceStartup = 0;
        }

        public static void Run(float seconds)
        {
            for (long frame = (long)System.Math.Round(seconds * FramesPerSecond); frame > 0; frame--)
                Frame();
        }

        static void Frame()
        {
            List<MonoBehaviour> behaviours = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            // FixedUpdate runs exactly once per frame here, so a fixed step and a frame are the
            // same 1/50 s. In Unity, FixedUpdate runs on its own timestep and may run zero or
            // several times in a frame.
            foreach (string step in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour behaviour in behaviours)
                    behaviour.Call(step);

            foreach (Invocation invocation in invokes.Where(i => i.due <= Time.realtimeSinceStartup).ToList())
            {
                invocation.due += invocation.rate;
                if (invocation.rate <= 0)
                    invokes.Remove(invocation);
                invocation.behaviour.Call(invocation.method);
            }

            foreach (GameObject gameObject in destroyed)
                Remove(gameObject);
            destroyed.Clear();
            Time.realtimeSinceStartup = (float)((double)++frames / FramesPerSecond);
        }

        static void Remove(GameObject gameObject)
        {
            scene.Remove(gameObject);
            invokes.RemoveAll(i => i.behaviour.gameObject == gameObject);
            foreach (Transform child in gameObject.transform.children)
                Remove(child.gameObject);
        }

        // Takes the object out of the scene, as a prefab asset is: nothing of it runs.
        public static GameObject Prefab(GameObject gameObject)
        {
            Remove(gameObject);
            return gameObject;
        }

        /// <summary>
        /// Component fields are copied shallowly, so a copy's references into the original still
        /// point there, and localScale is not copied. Unity's Instantiate is unlike this: it copies
        /// scale and remaps such references to the clone.
        /// </summary>
        internal static GameObject Copy(GameObject original)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject).transform.SetParent(copy.transform);
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseCopy();
                clone.gameObject = copy;
                copy.components.Add(clone);
                (clone as MonoBehaviour)?.Call("Awake");
            }
            return copy;
        }
    }
}
