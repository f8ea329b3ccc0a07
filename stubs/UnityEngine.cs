// Stand-in for the game engine's object model (namespace UnityEngine): objects and components,
// messages sent by name, time, coroutines, Invoke, prefabs and Instantiate, scene loading and
// host-made 2D contacts. No renderer, no physics simulation, no audio output: the host (host/)
// registers the scenes and drives the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string m_Name;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        // A destroyed object compares equal to null, as the singletons' null checks rely on.
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // A component passed here fails the cast to GameObject and throws
            // InvalidCastException. Unity instead clones that component's object and returns the
            // copy's matching component.
            return (T)(Object)Engine.Clone((GameObject)(Object)original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Engine.Clone((GameObject)(Object)original, position, rotation);
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.Destroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // The whole root is kept even when the target sits below it. Unity acts only on root
            // objects, or components on them, and warns otherwise.
            go.transform.root.gameObject.persistent = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        internal bool persistent;
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.m_GameObject = this;
            components.Add(t);
            Engine.Register(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here: no OnEnable or OnDisable message is sent, unlike Unity.
            active = value;
            // An object that becomes active for the first time gets Awake before the caller goes on.
            if (value)
            {
                Engine.AwakeTree(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.m_Type) == null)
                {
                    AddComponent(require.m_Type);
                }
            }
            Component c = AddRaw(type);
            Engine.AwakeTree(this);
            return c;
        }

        internal Component AddRaw(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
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

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool awoken;
        internal bool started;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return m_GameObject.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so switching it sends no OnEnable or OnDisable, unlike Unity's
        /// enabled property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.stopped = true;
            }
        }

        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }
    }

    public class Transform : Component
    {
        Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();
        Quaternion m_LocalRotation = Quaternion.identity;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                m_Parent?.children.Remove(this);
                // The local position is kept, so the world position jumps to the new parent's
                // position plus it. Unity's parent setter keeps the world position instead.
                m_Parent = value;
                value?.children.Add(this);
            }
        }

        public Transform root
        {
            get { return m_Parent == null ? this : m_Parent.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // World position is the parent's position plus the local one.
        public Vector3 position
        {
            // Parent rotation and scale are ignored here. Unity rotates and scales the local
            // position by each parent.
            get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
            set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value.Normalized(); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value.Normalized(); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        // Moves along the object's own axes, so a 180° Y turn sends +x to -x.
        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool stopped;
        internal double resumeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type;

        public RequireComponent(Type type)
        {
            m_Type = type;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>
    /// The engine's side that the host drives: scenes in build order, frames, contacts, prefabs.
    /// </summary>
    public static class Engine
    {
        public const float frameTime = 0.02f;

        sealed class Scene
        {
            internal string name;
            internal Action build;
        }

        sealed class Invocation
        {
            internal MonoBehaviour target;
            internal string method;
            internal double time;
            internal float repeat;
        }

        sealed class Contact
        {
            internal GameObject a, b;
            internal Collider2D colliderA, colliderB;
            internal bool trigger;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Scene> scenes = new List<Scene>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<Contact> contacts = new List<Contact>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingScene;
        static int loadedScene = -1;
        static bool building;
        static int frameCount;
        internal static double time;

        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        internal static string SceneName
        {
            get { return loadedScene < 0 ? "" : scenes[loadedScene].name; }
        }

        internal static int SceneIndex
        {
            get { return loadedScene; }
        }

        /// <summary>
        /// Drops every object, scene, timer and saved value, as a fresh start of the program.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                MarkDestroyed(go);
            }
            objects.Clear();
            scenes.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            contacts.Clear();
            pendingScene = null;
            loadedScene = -1;
            building = false;
            frameCount = 0;
            time = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            PlayerPrefs.DeleteAll();
            Application.platform = RuntimePlatform.LinuxPlayer;
            Debug.logged = null;
            GUI.labels.Clear();
            AndroidJavaObject.calls.Clear();
            Advertisements.Advertisement.Reset();
            DG.Tweening.Tween.Reset();
        }

        public static void AddScene(string name, Action build)
        {
            scenes.Add(new Scene { name = name, build = build });
        }

        internal static void LoadLevel(string name)
        {
            if (scenes.FindIndex(s => s.name == name) < 0)
            {
                Debug.LogError("Scene '" + name + "' is not in the build");
                return;
            }
            pendingScene = name;
        }

        /// <summary>
        /// Keeps a built object out of the scene: no messages, and it survives scene loads.
        /// </summary>
        public static void MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                MakePrefab(child.gameObject);
            }
        }

        /// <summary>
        /// Runs frames of frameTime until the given seconds of real time have passed.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / frameTime);
            for (int i = 0; i < frames; i++)
            {
                Step(frameTime);
            }
        }

        /// <summary>
        /// One frame: Start, the physics step, Update, timers and tweens, OnGUI, then destroys and
        /// a scene load asked for during the frame.
        /// </summary>
        public static void Step(float seconds)
        {
            LoadPending();
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            StartAll();
            if (Time.deltaTime > 0f)
            {
                // FixedUpdate runs once per frame whenever time moves, and Time.deltaTime holds
                // the frame's scaled time. Unity runs it on a fixed step of scaled time, so with
                // 0.02 s frames at a time scale of 0.5 it would come about every other frame.
                Broadcast("FixedUpdate");
                foreach (Contact c in contacts.ToArray())
                {
                    // A contact whose collider went inactive or was disabled is only skipped, with
                    // no Exit, and its Stay messages resume when it is back on. Unity's 2D
                    // physics, with callbacksOnDisable at its default, sends the exit callback,
                    // then Enter again.
                    if (Live(c))
                    {
                        SendContact(c, "Stay");
                    }
                }
            }
            Broadcast("Update");
            RunInvokes();
            RunCoroutines();
            DG.Tweening.Tween.Step(Time.deltaTime);
            GUI.labels.Clear();
            // OnGUI is sent once per frame, so GUI.labels holds one pass. Unity calls OnGUI at
            // least twice a frame, for layout and for repaint.
            Broadcast("OnGUI");
            RunDestroys();
            LoadPending();
        }

        /// <summary>
        /// Puts two objects in contact: trigger messages when either collider is a trigger, else
        /// collision messages, with Stay on each physics step until Part.
        /// </summary>
        public static bool Touch(GameObject a, GameObject b)
        {
            Collider2D colliderA = ColliderOf(a);
            Collider2D colliderB = ColliderOf(b);
            if (colliderA == null || colliderB == null)
            {
                return false;
            }
            contacts.RemoveAll(c => c.a == a && c.b == b || c.a == b && c.b == a);
            Contact contact = new Contact { a = a, b = b, colliderA = colliderA, colliderB = colliderB };
            contact.trigger = colliderA.isTrigger || colliderB.isTrigger;
            contacts.Add(contact);
            SendContact(contact, "Enter");
            return true;
        }

        public static bool Part(GameObject a, GameObject b)
        {
            Contact contact = contacts.Find(c => c.a == a && c.b == b || c.a == b && c.b == a);
            if (contact == null)
            {
                return false;
            }
            contacts.Remove(contact);
            SendContact(contact, "Exit");
            return true;
        }

        static Collider2D ColliderOf(GameObject go)
        {
            if (go == null || !go.activeInHierarchy)
            {
                return null;
            }
            foreach (Component c in go.components)
            {
                if (c is Collider2D collider && collider.enabled && !c.destroyed)
                {
                    return collider;
                }
            }
            return null;
        }

        static bool Live(Contact c)
        {
            return ColliderOf(c.a) == c.colliderA && ColliderOf(c.b) == c.colliderB;
        }

        static void SendContact(Contact c, string phase)
        {
            if (c.trigger)
            {
                Send(c.a, "OnTrigger" + phase + "2D", c.colliderB);
                Send(c.b, "OnTrigger" + phase + "2D", c.colliderA);
            }
            else
            {
                Send(c.a, "OnCollision" + phase + "2D", new Collision2D(c.colliderB));
                Send(c.b, "OnCollision" + phase + "2D", new Collision2D(c.colliderA));
            }
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (building || go.isPrefab || go.destroyed || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (!c.awoken && c is MonoBehaviour)
                {
                    c.awoken = true;
                    Send(c, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                AwakeTree(child.gameObject);
            }
        }

        static void LoadPending()
        {
            if (pendingScene == null)
            {
                return;
            }
            int index = scenes.FindIndex(s => s.name == pendingScene);
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.transform.root.gameObject.persistent)
                {
                    DestroyNow(go);
                }
            }
            building = true;
            try
            {
                scenes[index].build();
            }
            finally
            {
                building = false;
            }
            loadedScene = index;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    AwakeTree(go);
                }
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    Send(go, "OnLevelWasLoaded", index);
                }
            }
            StartAll();
        }

        static void StartAll()
        {
            bool found = true;
            while (found)
            {
                found = false;
                foreach (MonoBehaviour mb in Behaviours())
                {
                    if (!mb.started && mb.awoken)
                    {
                        mb.started = true;
                        found = true;
                        Send(mb, "Start");
                    }
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.started)
                {
                    Send(mb, message);
                }
            }
        }

        // Enabled behaviours of active scene objects, in the order they were made.
        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed)
                    {
                        list.Add(mb);
                    }
                }
            }
            return list;
        }

        internal static void Send(GameObject go, string message, params object[] args)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour && !go.destroyed)
                {
                    Send(c, message, args);
                }
            }
        }

        internal static void Send(object target, string message, params object[] args)
        {
            MethodInfo method = FindMethod(target.GetType(), message, args.Length);
            if (method == null || target is Object o && o.destroyed)
            {
                return;
            }
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                string at = inner.StackTrace == null ? "" : inner.StackTrace.Split('\n')[0].Trim();
                Console.WriteLine("Exception in " + target.GetType().Name + "." + message + ": " + inner.GetType().Name + ": " + inner.Message + " " + at);
            }
        }

        // Messages are found by name on the class and its bases, private ones included.
        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + "." + name + "/" + argCount;
            if (methods.TryGetValue(key, out MethodInfo cached))
            {
                return cached;
            }
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == argCount)
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, frame = frameCount };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in coroutine of " + c.owner.GetType().Name + ": " + e.Message);
                more = false;
            }
            if (!more)
            {
                c.stopped = true;
                return;
            }
            // WaitForSeconds counts scaled time; anything else waits one frame.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            // A nested StartCoroutine result also lands here and resumes on the next frame. Unity
            // would wait until that coroutine ends.
            c.resumeAt = wait == null ? 0 : time + wait.seconds;
            c.frame = frameCount;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                // A coroutine ends with its object, or when the object is switched off.
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy)
                {
                    c.stopped = true;
                }
                if (!c.stopped && c.frame < frameCount && time + 1e-4 >= c.resumeAt)
                {
                    Advance(c);
                }
            }
            coroutines.RemoveAll(c => c.stopped);
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { target = target, method = method, time = time + delay, repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.target == null)
                {
                    invokes.Remove(i);
                }
                else if (time + 1e-4 >= i.time)
                {
                    if (i.repeat > 0f)
                    {
                        i.time += i.repeat;
                    }
                    else
                    {
                        invokes.Remove(i);
                    }
                    Send(i.target, i.method);
                }
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj != null)
            {
                destroys.Add(new KeyValuePair<Object, double>(obj, time + delay));
            }
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
            {
                if (time + 1e-4 >= d.Value)
                {
                    destroys.Remove(d);
                    // Destroyed objects and components get no OnDestroy message here, unlike
                    // Unity.
                    if (d.Key is GameObject go)
                    {
                        DestroyNow(go);
                    }
                    else if (d.Key is Component c)
                    {
                        c.destroyed = true;
                        c.gameObject.components.Remove(c);
                    }
                }
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            go.transform.parent = null;
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            // Contacts of a destroyed object are dropped with no Exit message to the other side.
            contacts.RemoveAll(c => c.a == go || c.b == go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        internal static GameObject Clone(GameObject original)
        {
            return Clone(original, original.transform.position, original.transform.rotation);
        }

        /// <summary>
        /// Copies a prefab or scene object into the scene: the components' serialized fields are
        /// copied, and references inside the original point at the copy's own objects.
        /// </summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            building = wasBuilding;
            AwakeTree(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.active = original.active;
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    map[c] = copy.AddRaw(c.GetType());
                }
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parent = copy.transform;
            }
            return copy;
        }

        // The engine's own components copy all their state; the game's copy public and
        // [SerializeField] fields, and the rest start from their initial values.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Any public field is copied, including ones Unity does not serialize, such as
                    // a dictionary or a [NonSerialized] field.
                    if (engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            // Other values come back as they are, so an int array, a list of plain values or an
            // instance of a serializable class is the same object in the original and the copy.
            // Unity's serialization gives the copy its own.
            return value;
        }
    }
}
