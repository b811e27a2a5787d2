// Stand-in for the Unity engine: Host is the player loop that the engine would run. It keeps the
// scene builders, the objects, the frame loop, and hands clicks, touches, drags, slider moves and
// gyro input to the scripts. An exception in a callback is logged and kept in Exceptions, and the
// frame goes on. It is not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<string, GameObject> held = new Dictionary<string, GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static bool building;

        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static readonly List<string> Logs = new List<string>();
        public static event Action<string> Logged;

        // Seconds a frame, before Time.timeScale.
        public static float FrameTime = 1f / 60f;

        public static string ActiveScene { get; private set; } = "";

        public static bool Quitting { get; internal set; }

        public static int TouchCount
        {
            get { return held.Count; }
        }

        public static void Register(string scene, Action builder)
        {
            builders[scene] = builder;
        }

        // Drops every object and all state, as a fresh start of the player.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                DestroyNow(go);
            }
            objects.Clear();
            destroyQueue.Clear();
            held.Clear();
            pendingScene = null;
            ActiveScene = "";
            Quitting = false;
            Exceptions.Clear();
            Logs.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.frameCount = 0;
            Input.gyro = new Gyroscope();
            Input.axes.Clear();
            GUI.drawn.Clear();
            Gizmos.drawn.Clear();
            AudioSource.playedAtPoints.Clear();
            PlayerPrefs.Use(null);
        }

        // Keeps PlayerPrefs in this file, loading what it holds.
        public static void UsePrefsFile(string path)
        {
            PlayerPrefs.Use(path);
        }

        // Loads a scene at once: its builder runs and its objects wake.
        public static void Start(string scene)
        {
            SwitchScene(scene);
        }

        // Makes an object a prefab: in no scene, so nobody finds or updates it.
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !Quitting; i++)
            {
                Frame();
            }
        }

        // One frame: Start, Update, coroutines, LateUpdate, OnGUI, then what waits for the end of
        // the frame.
        public static void Frame()
        {
            // Time advances by a fixed FrameTime scaled by Time.timeScale, so at 1/60 and a scale
            // of 1 each frame adds about 0.0167 s, however long the frame really took; Unity
            // measures deltaTime from real elapsed time.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            GUI.drawn.Clear();
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.isActiveAndEnabled && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            Each(behaviours, "Update");
            foreach (MonoBehaviour b in behaviours)
            {
                foreach (Coroutine c in b.coroutines.ToArray())
                {
                    if (b.destroyed || !b.gameObject.Live)
                    {
                        b.coroutines.Clear();
                        break;
                    }
                    if (c.Ready)
                    {
                        Deliver(() =>
                        {
                            if (!c.Step())
                            {
                                b.coroutines.Remove(c);
                            }
                        });
                    }
                }
            }
            Each(behaviours, "LateUpdate");
            // OnGUI runs once per frame here, after LateUpdate; Unity can call it several times in
            // one frame, once for each GUI event such as layout and repaint.
            Each(behaviours, "OnGUI");
            foreach (Object o in destroyQueue.ToArray())
            {
                DestroyNow(o);
            }
            destroyQueue.Clear();
            if (pendingScene != null)
            {
                SwitchScene(pendingScene);
            }
            Time.frameCount++;
        }

        // Calls OnDrawGizmos on every behaviour of an active object, enabled or not, as the editor
        // does.
        public static void DrawGizmos()
        {
            Gizmos.drawn.Clear();
            foreach (MonoBehaviour b in Behaviours())
            {
                Call(b, "OnDrawGizmos");
            }
        }

        // A click on the visible Button of that name.
        public static bool Click(string name)
        {
            return Send<IPointerClickHandler>(Visible(name), h => h.OnPointerClick(new PointerEventData()));
        }

        // A finger down on the visible control of that name; it stays held until Release.
        public static bool Touch(string name)
        {
            GameObject go = Visible(name);
            if (go == null)
            {
                return false;
            }
            held[name] = go;
            Send<IPointerDownHandler>(go, h => h.OnPointerDown(new PointerEventData()));
            return true;
        }

        public static bool Drag(string name, float x, float y)
        {
            return held.TryGetValue(name, out GameObject go) && Send<IDragHandler>(go, h => h.OnDrag(new PointerEventData { delta = new Vector2(x, y) }));
        }

        public static bool Release(string name)
        {
            return held.Remove(name, out GameObject go) && Send<IPointerUpHandler>(go, h => h.OnPointerUp(new PointerEventData()));
        }

        public static bool Slide(string name, float value)
        {
            GameObject go = Visible(name);
            Slider slider = go == null ? null : go.GetComponent<Slider>();
            if (slider == null)
            {
                return false;
            }
            slider.value = value;
            return true;
        }

        public static void Tilt(Vector3 rate)
        {
            Input.gyro.rotationRateUnbiased = rate;
        }

        public static void SetAxis(string axisName, float value)
        {
            Input.axes[axisName] = value;
        }

        // Components of that type on visible objects, oldest first.
        public static List<T> VisibleComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject go in LiveObjects())
            {
                T c = go.GetComponent<T>();
                if (c != null && IsVisible(go))
                {
                    found.Add(c);
                }
            }
            return found;
        }

        internal static void Log(string message)
        {
            Logs.Add(message);
            Logged?.Invoke(message);
        }

        internal static void Add(GameObject go)
        {
            objects.Add(go);
        }

        internal static void LoadScene(string scene)
        {
            pendingScene = scene;
        }

        internal static List<GameObject> LiveObjects()
        {
            return objects.FindAll(go => go.Live);
        }

        // Oldest first, among active objects in the scene or kept.
        internal static GameObject Find(Predicate<GameObject> match)
        {
            foreach (GameObject go in objects)
            {
                if (go.Live && match(go))
                {
                    return go;
                }
            }
            return null;
        }

        // Awake for each script not yet awake, once the object is live and no builder is running.
        internal static void Wake(GameObject go)
        {
            if (building || !go.Live)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.awoken && !b.destroyed)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
            foreach (Transform child in go.transform)
            {
                Wake(child.gameObject);
            }
        }

        internal static void DestroyLater(Object o)
        {
            destroyQueue.Add(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed)
            {
                return;
            }
            o.destroyed = true;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform)
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                go.transform.SetParent(null, false);
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        // Instantiate: the object, its children and its components, with references inside the
        // copied tree pointed at the copies.
        internal static Object Copy(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Object o in map.Values)
            {
                if (o is Component c && !(c is Transform))
                {
                    Remap(c, map);
                }
            }
            Wake(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.SetActive(source.activeSelf);
            if (source.transform is RectTransform rect)
            {
                go.AddComponent<RectTransform>().sizeDelta = rect.sizeDelta;
            }
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            go.transform.SetParent(parent, false);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component clone = (Component)c.CloneRaw();
                    clone.gameObject = go;
                    clone.OnCopied();
                    go.components.Add(clone);
                    map[c] = clone;
                }
            }
            foreach (Transform child in source.transform)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) is Object value && map.TryGetValue(value, out Object mapped))
                    {
                        f.SetValue(c, mapped);
                    }
                }
            }
        }

        static void SwitchScene(string scene)
        {
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.kept)
                {
                    DestroyNow(go);
                }
            }
            held.Clear();
            ActiveScene = scene;
            building = true;
            try
            {
                builders[scene]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Wake(go);
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject go in LiveObjects())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour b)
                    {
                        found.Add(b);
                    }
                }
            }
            return found;
        }

        static void Each(List<MonoBehaviour> behaviours, string method)
        {
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started && b.isActiveAndEnabled)
                {
                    Call(b, method);
                }
            }
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = Method(b.GetType(), method);
            if (m != null)
            {
                Deliver(() => m.Invoke(b, null));
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    // Only a parameterless method declared on the script's type or on a base class
                    // below MonoBehaviour is found. A Start or other message written as an
                    // IEnumerator is invoked and its result is dropped, so its body never runs
                    // here, unlike Unity, which runs such a Start as a coroutine.
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, name)] = m;
            }
            return m;
        }

        // Runs a callback; an exception is logged and kept, and the frame goes on.
        static void Deliver(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Exceptions.Add(inner);
                Log(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
            }
        }

        static bool Send<T>(GameObject go, Action<T> send)
        {
            if (go == null)
            {
                return false;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is T handler && (!(c is Behaviour b) || b.enabled))
                {
                    Deliver(() => send(handler));
                }
            }
            return true;
        }

        // The oldest live object of that name that a touch can reach.
        static GameObject Visible(string name)
        {
            return Find(go => go.name == name && IsVisible(go));
        }

        // Neither it nor a parent is scaled to zero or under a switched-off canvas.
        static bool IsVisible(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                Vector3 s = t.localScale;
                Canvas canvas = t.GetComponent<Canvas>();
                if (s.x == 0 || s.y == 0 || s.z == 0 || (canvas != null && !canvas.enabled))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
