// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): not Unity, only the
// members the game's scripts and the host (example, tests) use, enough to run the scripts in a
// plain .NET process. Engine is the host side: it registers and loads scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum TextureFormat { ARGB32 }

    public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
    public class HideInInspectorAttribute : Attribute { }
    public class Material { }
    public struct Vector3 { public float x, y, z; }

    public class Object
    {
        public virtual string name { get; set; }
        internal virtual bool destroyed { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return this == other as Object; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
    }

    public class Transform
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public GameObject gameObject { get; internal set; }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Transform parent
        {
            get { return _parent; }
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            // Activating here runs only Awake, and only outside a scene build; OnEnable and
            // OnDisable are never called, unlike in Unity.
            active = value;
            if (activeInHierarchy && !Engine.loading) Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && !Engine.loading) Engine.Awaken(this);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        /// <summary>Calls the method of that name, public or not, on every component, the value
        /// converted to its parameter.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component c in components.ToList())
            {
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
                if (m == null) continue;
                received = true;
                ParameterInfo[] ps = m.GetParameters();
                Engine.Invoke(m, c, ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) });
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (type.IsEnum) return Enum.Parse(type, value.ToString(), true);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>The active object of that name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool destroyed { get { return (object)gameObject != null && gameObject.destroyed; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal object waitFor;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)Engine.FindMethod(GetType(), methodName).Invoke(this, null);
            return Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.methodName == methodName))
                c.done = true;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public static class Resources
    {
        /// <summary>Every object of the type, active or not.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Engine.objects.OfType<T>().Concat(Engine.objects.SelectMany(go => go.components).OfType<T>()).ToArray();
        }
    }

    /// <summary>Kept in memory; loaded from and saved to the file that PLAYERPREFS names, where set.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                string file = Environment.GetEnvironmentVariable("PLAYERPREFS");
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                {
                    foreach (string[] p in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                        values[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                            : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                }
                return values;
            }
        }

        static T Get<T>(string key, T defaultValue) { object v; return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }

        static void Set(string key, object value)
        {
            Values[key] = value;
            string file = Environment.GetEnvironmentVariable("PLAYERPREFS");
            if (string.IsNullOrEmpty(file)) return;
            File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string")
                + "\t" + System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        internal static void Reset() { values = new Dictionary<string, object>(); }
    }

    public static class Debug
    {
        /// <summary>Host side: every line logged since the last Engine.Reset.</summary>
        public static readonly List<string> History = new List<string>();

        public static void Log(object message) { History.Add(message + ""); Console.WriteLine(message); }
        public static void LogError(object message) { History.Add(message + ""); Console.WriteLine("ERROR: " + message); }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    public static class Time
    {
        /// <summary>The fixed step of one frame, in seconds.</summary>
        public const float deltaTime = 0.0625f;
        /// <summary>
        /// Unity's Time.time follows elapsed time, but here it follows frames alone, so 16 frames
        /// read as 1 second whatever the wall clock does.
        /// </summary>
        public static float time { get { return Engine.frameCount * deltaTime; } }
    }

    public static class Application
    {
        /// <summary>
        /// Always reports a local network connection, unlike Unity, which reports the device's
        /// actual reachability.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        /// <summary>
        /// Only logs the URL, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            AsyncOperation op = new AsyncOperation { sceneName = levelName };
            Engine.loadingOperations.Add(op);
            return op;
        }
    }

    /// <summary>A scene load that rises over frames to 0.9, then switches the scene.</summary>
    public class AsyncOperation
    {
        internal string sceneName;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class Texture2D
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }
        public int width { get; internal set; }
        public int height { get; internal set; }
        public byte[] bytes { get; internal set; }
    }

    /// <summary>Reads http://HOST/PATH?QUERY from the file WWW_ROOT/HOST/PATH?QUERY; done a frame
    /// after it was made.</summary>
    public class WWW
    {
        readonly int madeAt = Engine.frameCount;
        public byte[] bytes { get; }
        public string error { get; }

        public WWW(string url)
        {
            string root = Environment.GetEnvironmentVariable("WWW_ROOT");
            string file = root == null ? null : Path.Combine(root, url.Substring(url.IndexOf("://", StringComparison.Ordinal) + 3));
            if (file != null && File.Exists(file)) bytes = File.ReadAllBytes(file);
            else error = "404 Not Found: " + url;
        }

        public bool isDone { get { return Engine.frameCount > madeAt; } }
        public string text { get { return bytes == null ? string.Empty : System.Text.Encoding.UTF8.GetString(bytes); } }

        /// <summary>Gives the texture the image's bytes and its size, read from the PNG header.</summary>
        public void LoadImageIntoTexture(Texture2D texture)
        {
            if (bytes == null || bytes.Length < 24) return;
            texture.bytes = bytes;
            texture.width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
            texture.height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
        }
    }

    /// <summary>Host side: scenes, frames and reset.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> loadingOperations = new List<AsyncOperation>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingScene;
        internal static bool loading;
        internal static int frameCount;

        public static string activeScene { get; private set; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Destroys all but the DontDestroyOnLoad objects, builds the scene, then wakes it.</summary>
        public static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered");
                return;
            }
            foreach (GameObject go in objects.ToList())
                if (!Root(go).keepOnLoad) go.destroyed = true;
            objects.RemoveAll(go => go.destroyed);
            activeScene = name;
            loading = true;
            try { scenes[name](); }
            finally { loading = false; }
            foreach (GameObject go in objects.ToList())
                if (go.activeInHierarchy) Awaken(go);
            FlushDestroyed();
        }

        internal static void LoadSceneAtNextFrame(string name) { pendingScene = name; }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        public static void RunSeconds(float seconds) { RunFrames((int)Math.Ceiling(seconds / Time.deltaTime)); }

        static void Frame()
        {
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
            foreach (AsyncOperation op in loadingOperations.ToList())
            {
                if (op.progress < 0.9f) { op.progress = Math.Min(0.9f, op.progress + 0.1f); continue; }
                loadingOperations.Remove(op);
                op.progress = 1f;
                op.isDone = true;
                LoadScene(op.sceneName);
            }
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour mb in live)
            {
                if (mb.started || !Running(mb)) continue;
                mb.started = true;
                Call(mb, "Start");
            }
            foreach (MonoBehaviour mb in live)
                if (mb.started && Running(mb)) Call(mb, "Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (Ready(c.waitFor)) Step(c);
            }
            FlushDestroyed();
            frameCount++;
        }

        static void FlushDestroyed()
        {
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o as GameObject ?? ((Component)o).gameObject);
            destroyQueue.Clear();
        }

        /// <summary>Destroys every object and clears the engine's and the stand-ins' state.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            loadingOperations.Clear();
            pendingScene = null;
            activeScene = null;
            frameCount = 0;
            PlayerPrefs.Reset();
            Debug.History.Clear();
            Advertisements.Advertisement.Reset();
            AppStore.Billing.Reset();
            NativeDialogs.Instance.current = null;
            DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel = 1f;
            DarkTonic.MasterAudio.MasterAudio.PlaylistMasterVolume = 1f;
        }

        static GameObject Root(GameObject go) { return go.transform.parent == null ? go : Root(go.transform.parent.gameObject); }

        static List<MonoBehaviour> Behaviours() { return objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList(); }

        static bool Running(MonoBehaviour mb) { return mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }

        static void DestroyNow(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
        }

        /// <summary>Runs Awake once on each component of an active object and its active children.</summary>
        internal static void Awaken(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.awoken) continue;
                mb.awoken = true;
                Call(mb, "Awake");
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Awaken(child.gameObject);
        }

        static void Call(MonoBehaviour mb, string method)
        {
            MethodInfo m = FindMethod(mb.GetType(), method);
            if (m != null && m.GetParameters().Length == 0) Invoke(m, mb, null);
        }

        /// <summary>As in Unity, an exception in a script is logged and the frame goes on.</summary>
        internal static void Invoke(MethodInfo method, object target, object[] args)
        {
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        /// <summary>The method of that name on the type or a base type, public or not.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return methods[key] = found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (c.done || !c.routine.MoveNext()) c.done = true;
                else c.waitFor = c.routine.Current;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                c.done = true;
            }
        }

        static bool Ready(object waitFor)
        {
            if (waitFor is WWW www) return www.isDone;
            if (waitFor is AsyncOperation operation) return operation.isDone;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene switches at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) { Engine.LoadSceneAtNextFrame(sceneName); }
    }
}
