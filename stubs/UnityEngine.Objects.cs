// Stand-in for the Unity engine (objects, components, GUI, audio, physics), written from this
// project's calls. Not the engine: only the members the game and the other stand-ins use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) => Engine.destroys.Add((obj, Engine.time + t));
        /// <summary>
        /// Only a GameObject can be cloned here: the cast throws for a Component, which Unity would
        /// clone along with its object.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var clone = Engine.Clone((GameObject)original, null);
            clone.name += "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
        /// <summary>
        /// Takes only a GameObject here, while Unity also accepts a Component and keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        /// <summary>Host API: a prefab does not run; its clones do.</summary>
        public bool isPrefab;
        internal bool kept;
        bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes: unlike Unity, no OnEnable or OnDisable message is sent.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool runs => !destroyed && !isPrefab && activeInHierarchy;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (!isPrefab && c is MonoBehaviour)
                Engine.Send(c, "Awake");
            return c;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();

        public void SendMessageUpwards(string methodName, SendMessageOptions options) => SendMessageUpwards(methodName, null, options);
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (var t = transform; t != null; t = t.parent)
                received |= Engine.SendToAll(t.gameObject, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {methodName} has no receiver!");
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            // localPosition and localRotation are kept, so the world pose moves with the new
            // parent. Unity's parent setter keeps the world pose instead.
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }
        public Transform root => parent == null ? this : parent.root;
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }
        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 up => rotation * Vector3.up;

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        /// <summary>Faces the target with no roll, so worldUp is taken as straight up.</summary>
        public void LookAt(Vector3 target, Vector3 worldUp) => rotation = Quaternion.LookRotation(target - position);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(c => c.target == this && c.method == methodName);
        /// <summary>Runs to the first yield now, then resumes each frame; a yielded WWW resumes when done.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.coroutines.Add((this, routine));
        }
    }

    public class HideInInspector : Attribute { }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    /// <summary>The screen rect is the transform's viewport position in pixels plus pixelInset.</summary>
    public class GUIElement : Behaviour
    {
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect GetScreenRect()
        {
            var p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
    }

    public static class GUI
    {
        public static Color color = Color.white;
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>
        /// Gives the first running camera, whatever its tag, where Unity looks for an enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Running<Camera>().FirstOrDefault();
    }

    public class Animator : Behaviour { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class ParticleSystem : Component
    {
        public bool loop = true;
        public float duration = 5f, startLifetime = 5f;
    }

    /// <summary>A box of size around its transform's position, turned with nothing.</summary>
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 min => transform.position - size / 2;
        internal Vector3 max => transform.position + size / 2;
        internal bool Holds(Vector3 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        internal bool Overlaps(Collider o) =>
            min.x <= o.max.x && o.min.x <= max.x && min.y <= o.max.y && o.min.y <= max.y && min.z <= o.max.z && o.min.z <= max.z;
    }

    public class CharacterController : Collider
    {
        /// <summary>Moves by speed times deltaTime on the ground plane.</summary>
        public void SimpleMove(Vector3 speed) => transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider the ray enters within distance; one that holds the origin is passed.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            var d = direction.normalized;
            float best = maxDistance;
            foreach (var c in Engine.Running<Collider>().Where(c => c.enabled && !c.Holds(origin)))
            {
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                int axis = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0)
                    {
                        if (origin[i] < c.min[i] || origin[i] > c.max[i]) { near = float.PositiveInfinity; break; }
                        continue;
                    }
                    float t1 = (c.min[i] - origin[i]) / d[i], t2 = (c.max[i] - origin[i]) / d[i];
                    if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near < 0 || near > far || near > best)
                    continue;
                best = near;
                var normal = new float[3];
                normal[axis] = -Math.Sign(d[axis]);
                hit = new RaycastHit { collider = c, point = origin + d * near, normal = new Vector3(normal[0], normal[1], normal[2]) };
            }
            return hit.collider != null;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public int fingerId;
    }

    /// <summary>One frame's input, set by the host through Engine.</summary>
    public static class Input
    {
        public static Vector3 mousePosition => Engine.mousePosition;
        /// <summary>
        /// Only the left button exists here: right and middle always read false, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && Engine.mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && Engine.mouseUp;
        public static Touch[] touches => Engine.touches.ToArray();
        public static int touchCount => Engine.touches.Count;
        public static Touch GetTouch(int index) => Engine.touches[index];
    }

    public static class Screen
    {
        public static int width = 1280, height = 800;
        public static int sleepTimeout;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time => (float)Engine.now;
        public static float deltaTime => Engine.deltaTime;
        /// <summary>
        /// Equal to deltaTime, without the smoothing Unity applies.
        /// </summary>
        public static float smoothDeltaTime => Engine.deltaTime;
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);
        public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(string name) => Engine.pendingScene = name;
        /// <summary>
        /// Prints the URL instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
        /// <summary>
        /// Draws nothing, unlike Unity, which draws the line in the scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
    }
}
