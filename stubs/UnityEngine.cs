// Stand-in for the game engine's scripting API (UnityEngine). Only the members that the game's
// scripts call, written from those calls, plus the two things the engine itself does for them:
// the scene they live in with its frame step (Engine) and the input it hands in. No renderer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static Object Instantiate(Object original)
        {
            Transform source = ((GameObject)original).transform;
            return Instantiate(original, source.position, source.rotation);
        }

        /// <summary>
        /// Copies a game object with a new instance of each of its components, whose public fields
        /// take the original's values; references to the original's own parts point at the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject is accepted here: any other Object, a component included, fails
            // the cast. Unity instead copies the component's game object and returns the copied
            // component.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)", false);
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            foreach (Component part in source.components)
            {
                Component clone = part is Transform ? copy.transform : (Component)Activator.CreateInstance(part.GetType());
                // Only public fields are copied, each by reference, so a clone shares arrays and
                // lists with its original. Private state such as enabled is not carried over.
                // Unity also copies serialized private fields and gives the clone its own
                // collections.
                foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(clone, field.GetValue(part));
                }
                clone.gameObject = copy;
                if (!(clone is Transform))
                {
                    copy.components.Add(clone);
                }
            }
            foreach (Component clone in copy.components)
            {
                foreach (FieldInfo field in clone.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(clone);
                    if (value == (object)source)
                    {
                        field.SetValue(clone, copy);
                    }
                    else if (value is Component own && own.gameObject == source)
                    {
                        field.SetValue(clone, copy.components[source.components.IndexOf(own)]);
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Awake runs on every script of the copy even when the copy is inactive. Unity waits
            // until the object becomes active.
            Engine.Add(copy);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>
        /// The object goes at the end of the frame in which its delay has run out.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            if ((object)obj != null)
            {
                Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.Remove(obj);
        }

        /// <summary>
        /// There is one scene and no scene loads, so every object already stays.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;
        bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool addToScene)
        {
            this.name = name;
            inScene = addToScene;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (addToScene)
            {
                Engine.Add(this);
            }
        }

        /// <summary>
        /// A prefab: a template that is in no scene, so its scripts never run until Instantiate
        /// copies it into the scene.
        /// </summary>
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name, false);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>() where T : class
        {
            return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        public T[] GetComponents<T>() where T : class
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        /// <summary>
        /// The scenes here have no child objects, so this finds the component on the object itself.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class
        {
            return GetComponent<T>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType("UnityEngine." + className) ?? a.GetType(className))
                .FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t));
            return type == null ? null : AddComponent(type);
        }

        public Component AddComponent(Type type)
        {
            Component part = (Component)Activator.CreateInstance(type);
            part.gameObject = this;
            components.Add(part);
            // Awake is called even on an inactive object, where Unity defers it, and no OnEnable
            // follows.
            if (inScene && part is MonoBehaviour script)
            {
                Engine.Call(script, "Awake");
            }
            return part;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that was never declared gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on every script of an active object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            if (!active)
            {
                return;
            }
            bool received = false;
            foreach (Component part in components.ToList())
            {
                MethodInfo method = Engine.Find(part.GetType(), methodName);
                if (method != null && !part.destroyed)
                {
                    received = true;
                    method.Invoke(part, null);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    /// The scene has no hierarchy, so local and world values are the same.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }

        public void Translate(Vector3 translation)
        {
            // The move is along the world axes and ignores rotation. Unity's Translate without a
            // Space argument moves along the object's own rotated axes.
            position = position + translation;
        }
    }

    /// <summary>
    /// The engine's own loop: the scene's objects and the frame step that runs their scripts.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public static IEnumerable<GameObject> SceneObjects
        {
            get { return objects.Where(o => !o.destroyed); }
        }

        /// <summary>
        /// Empties the scene and sets the clock, input and random numbers back to their start.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
            Random.InitState(0);
        }

        /// <summary>
        /// One frame: the clock moves on by dt (scaled by Time.timeScale), every enabled script on
        /// an active object gets Start once and then Update, then OnGUI, and objects whose destroy
        /// time has come are removed. An exception in a script is logged, as the engine does.
        /// </summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            // Only Update and OnGUI run, and OnGUI runs once a frame. Unity also has FixedUpdate
            // and LateUpdate, and calls OnGUI once per GUI event.
            foreach (string callback in new[] { "Update", "OnGUI" })
            {
                foreach (MonoBehaviour script in Running().ToList())
                {
                    if (!script.destroyed && script.enabled && script.gameObject.activeSelf)
                    {
                        if (!script.started)
                        {
                            script.started = true;
                            Call(script, "Start");
                        }
                        Call(script, callback);
                    }
                }
            }
            foreach (KeyValuePair<Object, float> due in destroyQueue.Where(d => d.Value <= Time.time).ToList())
            {
                destroyQueue.Remove(due);
                Remove(due.Key);
            }
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        internal static void Add(GameObject obj)
        {
            objects.Add(obj);
            foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, "Awake");
            }
        }

        internal static void Remove(Object obj)
        {
            // Neither OnDisable nor OnDestroy is called on the removed scripts, unlike Unity.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                objects.Remove(gameObject);
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            else if (obj is Component part)
            {
                part.gameObject.components.Remove(part);
            }
        }

        internal static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = method;
            }
            return method;
        }

        internal static void Call(MonoBehaviour script, string name)
        {
            MethodInfo method = Find(script.GetType(), name);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y); }
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        /// <summary>
        /// Degrees about z, then x, then y, as the engine applies them.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            double rx = x * Math.PI / 360.0, ry = y * Math.PI / 360.0, rz = z * Math.PI / 360.0;
            double cx = Math.Cos(rx), sx = Math.Sin(rx), cy = Math.Cos(ry), sy = Math.Sin(ry), cz = Math.Cos(rz), sz = Math.Sin(rz);
            return new Quaternion(
                (float)(sx * cy * cz + cx * sy * sz),
                (float)(cx * sy * cz - sx * cy * sz),
                (float)(cx * cy * sz - sx * sy * cz),
                (float)(cx * cy * cz + sx * sy * sz));
        }

        /// <summary>
        /// Spherical interpolation along the shorter arc; t is clamped to 0..1.
        /// </summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp(t, 0f, 1f);
            double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            double wa = 1 - t, wb = t;
            if (dot < 0.9995)
            {
                double angle = Math.Acos(dot), sin = Math.Sin(angle);
                wa = Math.Sin((1 - t) * angle) / sin;
                wb = Math.Sin(t * angle) / sin;
            }
            Quaternion q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
            float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1f, 1f, 1f, 1f); }
        }
    }

    public static class Mathf
    {
        public static float Sign(float f)
        {
            return f >= 0f ? 1f : -1f;
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0f, 1f);
        }
    }

    public static class Random
    {
        /// <summary>
        /// The fixed seed makes each run give the same numbers, whereas Unity seeds its generator
        /// differently on each start.
        /// </summary>
        static System.Random generator = new System.Random(0);

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>
    /// What the player does this frame; the example sets it before each frame step.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<string> keysDown = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        /// <summary>
        /// A key name the stub does not know gives false here, where Unity throws.
        /// </summary>
        public static bool GetKeyDown(string name)
        {
            return keysDown.Contains(name);
        }

        /// <summary>
        /// An axis that was never set gives 0 here, where Unity throws for an axis missing from its
        /// input settings.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }
    }

    /// <summary>
    /// An orthographic camera whose position is the bottom-left corner of the screen, with
    /// pixelsPerUnit screen pixels to a world unit.
    /// </summary>
    public class Camera : Behaviour
    {
        public static float pixelsPerUnit = 160f;

        /// <summary>
        /// The camera on the object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
                return camera == null ? null : camera.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 corner = transform.position;
            // The point is offset from the camera's position, which is taken as the screen's
            // bottom-left, at a fixed pixelsPerUnit scale. Unity centres an orthographic view on
            // the camera, takes the scale from orthographicSize and the screen height, and turns
            // the point by the camera's rotation.
            return new Vector3(corner.x + position.x / pixelsPerUnit, corner.y + position.y / pixelsPerUnit, corner.z + position.z);
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// There is no sound device: Play only marks the clip as playing.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;

        public void Play()
        {
            // isPlaying stays true until code sets it back, whereas Unity clears it when a clip
            // that does not loop ends.
            isPlaying = true;
        }
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    /// <summary>
    /// The engine's log, written to standard error so that a program's own output stays readable.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
        }
    }

    public static class Application
    {
        /// <summary>
        /// These are plain, settable folders beside the program, where Unity gives read-only
        /// folders that depend on the platform.
        /// </summary>
        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
        public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    /// <summary>
    /// The game services seen by a device with no signed-in player: each report is logged and
    /// answered as failed.
    /// </summary>
    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Social.ReportScore " + score + " to " + board + ": no signed-in player");
            if (callback != null)
            {
                callback(false);
            }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Social.ReportProgress " + achievementID + " " + progress + ": no signed-in player");
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}
