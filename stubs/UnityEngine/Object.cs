// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour), written from what src/ calls. It is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public HideFlags hideFlags;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !(o is null) && !o.destroyed;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal Object CloneRaw()
        {
            return (Object)MemberwiseClone();
        }

        public static void Destroy(Object o)
        {
            Host.DestroyLater(o);
        }

        public static void DestroyImmediate(Object o)
        {
            Host.DestroyNow(o);
        }

        /// <summary>
        /// Marks whichever GameObject is passed, or owns the component, with no check that it is a
        /// root object, whereas Unity applies DontDestroyOnLoad only to root objects and warns
        /// otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.kept = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Host.Copy(original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = (T)Host.Copy(original);
            Transform t = copy is GameObject go ? go.transform : ((Component)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool prefab;
        bool active = true;

        /// <summary>
        /// Any string is accepted as a tag in this stub, while Unity throws when a tag that is not
        /// defined in the project is assigned or searched for with FindWithTag.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.Add(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // Not a prefab, not destroyed and active: what the engine finds and updates.
        internal bool Live
        {
            get { return !destroyed && !Root.prefab && activeInHierarchy; }
        }

        internal GameObject Root
        {
            get { return transform.parent == null ? this : transform.parent.gameObject.Root; }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                Host.Wake(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found && !c.destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            if (c is RectTransform rect)
            {
                // A RectTransform takes the place of the plain Transform.
                Transform old = transform;
                rect.gameObject = this;
                rect.CopyFrom(old);
                components[components.IndexOf(old)] = rect;
                transform = rect;
                return c;
            }
            c.gameObject = this;
            components.Add(c);
            Host.Wake(this);
            return c;
        }

        public static GameObject Find(string name)
        {
            return Host.Find(go => go.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Host.Find(go => go.tag == tag);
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
            set { gameObject.tag = value; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // Called on the copy that Instantiate makes, to drop state that belongs to the original.
        internal virtual void OnCopied()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && !destroyed && gameObject.Live; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine);
            // Runs to its first yield at once.
            if (c.Step())
            {
                coroutines.Add(c);
            }
            return c;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override void OnCopied()
        {
            awoken = false;
            started = false;
            coroutines = new List<Coroutine>();
        }
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        float resumeTime;
        int resumeFrame;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal bool Ready
        {
            get { return Time.frameCount >= resumeFrame && Time.time >= resumeTime; }
        }

        // Moves to the next yield; false once the routine has ended.
        internal bool Step()
        {
            if (!routine.MoveNext())
            {
                return false;
            }
            resumeFrame = Time.frameCount + 1;
            // Any yielded value other than WaitForSeconds, including a Coroutine, waits only one
            // frame here, unlike Unity, which waits for a yielded coroutine to finish.
            resumeTime = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1
    }
}
