// Stand-in for the Unity engine (namespace UnityEngine), not Unity itself: only the members the
// game's scripts and its start call. Objects really live: scripts wake, start, update and draw
// their GUI on the frames that EngineHost.Step runs. No physics, rendering or editor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes at once, unlike Unity, which destroys at the end of the frame; the children of a
        /// removed GameObject stay in the object list here, while Unity destroys them too.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Component component = obj as Component;
            if (component != null)
            {
                component.gameObject.components.Remove(component);
            }
            else
            {
                EngineHost.objects.Remove((GameObject)obj);
            }
        }

        /// <summary>
        /// Copies only the object's own components, shallowly and without children, unlike Unity,
        /// which clones the whole hierarchy and points references inside it at the clones.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.activeSelf = original.activeSelf;
            copy.components.Clear();
            foreach (Component component in original.components)
            {
                copy.components.Add(component.copyTo(copy));
            }
            copy.transform.parent = parent;
            copy.wake();
            return copy;
        }
    }

    public class GameObject : Object
    {
        // The transform is always the first component.
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            activeSelf = true;
            Transform transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Only this object's scripts are woken and no OnEnable is called, unlike Unity, which
            // also wakes newly active children and calls OnEnable.
            wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            wake();
            return component;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        internal void wake()
        {
            if (activeInHierarchy)
            {
                foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
                {
                    behaviour.awake();
                }
            }
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any tag string works here, and an unknown one gives an empty array, unlike Unity,
            // which throws for a tag that is not defined.
            return EngineHost.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        internal virtual Component copyTo(GameObject copy)
        {
            Component component = (Component)MemberwiseClone();
            component.gameObject = copy;
            return component;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        bool awoken;
        internal bool started;

        internal void awake()
        {
            if (!awoken)
            {
                awoken = true;
                call("Awake");
            }
        }

        internal void start()
        {
            awake();
            if (!started)
            {
                started = true;
                call("Start");
            }
        }

        internal void call(string method)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }

        internal override Component copyTo(GameObject copy)
        {
            MonoBehaviour behaviour = (MonoBehaviour)base.copyTo(copy);
            behaviour.awoken = false;
            behaviour.started = false;
            return behaviour;
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new EngineHost.Pending { behaviour = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        Vector3 angles;
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Only adds up the parents' local positions, ignoring their rotation and scale, unlike
            // Unity.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        // One rotation; each angle reads back in [0, 360).
        public Vector3 localEulerAngles
        {
            get { return new Vector3(wrap(angles.x), wrap(angles.y), wrap(angles.z)); }
            set { angles = value; }
        }

        /// <summary>
        /// Same as the local angles, ignoring parent rotation, unlike Unity's world rotation.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return localEulerAngles; }
            set { localEulerAngles = value; }
        }

        public void Rotate(Vector3 eulers)
        {
            angles = angles + eulers;
        }

        static float wrap(float angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    /// <summary>
    /// There is no ToString override, so printing a Vector2 gives its type name rather than its
    /// components as in Unity.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return ToString("F1");
        }

        public string ToString(string format)
        {
            return string.Format("({0}, {1}, {2})", x.ToString(format, CultureInfo.InvariantCulture), y.ToString(format, CultureInfo.InvariantCulture), z.ToString(format, CultureInfo.InvariantCulture));
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public static Color white
        {
            get { return new Color { r = 1, g = 1, b = 1, a = 1 }; }
        }
    }

    public struct Rect
    {
        float x;
        float y;
        float width;
        float height;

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

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0, 1);
        }

        public static float Cos(float f)
        {
            return (float)Math.Cos(f);
        }

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        IPhonePlayer,
        Android,
        LinuxPlayer,
        tvOS
    }

    public static class Application
    {
        public static string identifier
        {
            // A fixed identifier, where Unity gives the application's configured one.
            get { return "com.example.ballpuzzle"; }
        }

        // The host sets this to play the game as another platform would.
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
    }

    public static class GUI
    {
        // The point the host clicked for this frame, while its OnGUI pass runs.
        internal static Vector2? click;

        public static bool Button(Rect position, string text)
        {
            // Draws nothing; returns true only on the frame in which the host's click point lies
            // inside the rectangle.
            return click.HasValue && position.Contains(click.Value);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are held only in memory and are lost when the process ends, unlike Unity, which
        /// persists them.
        /// </summary>
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        /// <summary>
        /// Writes nothing, unlike Unity, which flushes the values to disk.
        /// </summary>
        public static void Save()
        {
        }
    }

    // A named blank placeholder: there is no sound here.
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            // Only logs the clip's name; no audio plays.
            Debug.Log("PlayOneShot: " + clip.name);
        }
    }

    // The stand-in's own host calls, no Unity API: the program or test that plays the engine's
    // part runs frames, clicks and unloads through these.
    public static class EngineHost
    {
        internal class Pending
        {
            internal MonoBehaviour behaviour;
            internal string method;
            internal float due;
            internal float rate;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Pending> invokes = new List<Pending>();
        static Vector2? click;

        // One frame: clock, pending Starts, Updates, tweens, due Invokes, then OnGUI.
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in running())
            {
                behaviour.start();
            }
            foreach (MonoBehaviour behaviour in running().Where(b => b.started))
            {
                behaviour.call("Update");
            }
            DG.Tweening.DOTween.tick(deltaTime);
            foreach (Pending pending in invokes.Where(p => p.due <= Time.time).ToList())
            {
                pending.behaviour.call(pending.method);
                pending.due += pending.rate;
                if (pending.rate <= 0)
                {
                    invokes.Remove(pending);
                }
            }
            GUI.click = click;
            click = null;
            foreach (MonoBehaviour behaviour in running().Where(b => b.started))
            {
                behaviour.call("OnGUI");
            }
            GUI.click = null;
        }

        public static void Click(Vector2 point)
        {
            click = point;
        }

        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            DG.Tweening.DOTween.playing.Clear();
            click = null;
            Time.time = 0;
            Time.deltaTime = 0;
        }

        static List<MonoBehaviour> running()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static string active;

        public static void LoadScene(string sceneName)
        {
            active = sceneName;
            // Only records the name: no objects are unloaded or created, unlike Unity, which
            // replaces the current scene's objects.
            Debug.Log("LoadScene: " + sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }
    }
}
