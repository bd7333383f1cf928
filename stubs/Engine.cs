// Stand-in for the Unity engine's object model (UnityEngine): game objects, components, the
// MonoBehaviour callbacks (Awake, Start, FixedUpdate, Update, OnDestroy), Invoke, coroutines,
// Destroy and Instantiate, and EngineHost, the host's calls that run frames at a fixed time step.
// Plain: nothing is rendered and no physics is simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj, float t = 0)
        {
            // With no delay the object is destroyed at once in this stub, while Unity destroys it
            // only after the current frame's updates.
            if (t > 0) EngineHost.timers.Add((Time.time + t, () => Destroy(obj)));
            else if (obj) obj.OnDestroyed();
        }

        internal virtual void OnDestroyed() { destroyed = true; }

        /// <summary>
        /// Empty in this stub, while Unity keeps the object alive when a new scene is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object =>
            EngineHost.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original, null);
            Transform t = copy is GameObject g ? g.transform : ((Component)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        /// <summary>Clones the original's game object with its children and components; references
        /// inside the clone point at the clone's own objects.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform))) Remap(c, map);
            if (parent) copy.transform.SetParent(parent, false);
            // Awake runs on every cloned behaviour in this stub, even on an inactive object, which
            // Unity wakes only once it becomes active.
            foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>()) b.Call("Awake");
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // Every field is copied in this stub, private and unserialized ones too, whereas
                // Unity's clone carries over only serialized fields.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = go;
                (clone as MonoBehaviour)?.ResetRuntime();
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children.ToList())
                CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            object Map(object v) => v is Object o && map.TryGetValue(o, out Object n) ? n : v;
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Array array)
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(copy.GetValue(i)), i);
                        f.SetValue(c, copy);
                    }
                    else if (v is IList list && f.FieldType.IsGenericType)
                    {
                        var copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object item in list) copy.Add(Map(item));
                        f.SetValue(c, copy);
                    }
                    else f.SetValue(c, Map(v));
                }
        }

        /// <summary>
        /// Gives only the name in this stub, while Unity's Object.ToString adds the type in
        /// parentheses.
        /// </summary>
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.scene.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes in this stub, and no OnEnable or OnDisable runs as it would in
        /// Unity.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent r in typeof(T).GetCustomAttributes<RequireComponent>(true))
                if (!components.Any(r.type.IsInstanceOfType))
                    typeof(GameObject).GetMethod(nameof(AddComponent)).MakeGenericMethod(r.type).Invoke(this, null);
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInParent<T>() => GetComponent<T>() ?? (transform.parent ? transform.parent.gameObject.GetComponentInParent<T>() : default);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            !includeInactive && !activeSelf ? new T[0] :
            GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();

        internal override void OnDestroyed()
        {
            foreach (Transform child in transform.children.ToList()) child.gameObject.OnDestroyed();
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call("OnDestroy");
            foreach (Component c in components) c.destroyed = true;
            base.OnDestroyed();
            EngineHost.scene.Remove(this);
            if (transform.parent) transform.parent.children.Remove(transform);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            if (this is MonoBehaviour b) b.Call("OnDestroy");
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class YieldInstruction { }
    public class Coroutine : YieldInstruction { internal bool done; }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool started;
        List<(float time, string method)> invokes = new List<(float, string)>();
        List<(Stack<IEnumerator> stack, Func<bool> ready, Coroutine handle)> routines = new List<(Stack<IEnumerator>, Func<bool>, Coroutine)>();

        internal void ResetRuntime()
        {
            started = false;
            invokes = new List<(float, string)>();
            routines = new List<(Stack<IEnumerator>, Func<bool>, Coroutine)>();
        }

        internal void Call(string method)
        {
            Type type = GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, method)] = m;
            }
            try
            {
                if (m?.Invoke(this, null) is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                // Like the engine, an exception in a callback is logged and the frame goes on.
                Debug.LogError(e.InnerException);
            }
        }

        public void Invoke(string methodName, float time) { invokes.Add((Time.time + time, methodName)); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var handle = new Coroutine();
            var entry = (new Stack<IEnumerator>(new[] { routine }), (Func<bool>)null, handle);
            routines.Add(entry);
            Step(routines.Count - 1);
            return handle;
        }

        /// <summary>Runs a coroutine on to its next yield and records when it may go on.</summary>
        void Step(int index)
        {
            var (stack, _, handle) = routines[index];
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                int frame = Time.frameCount;
                float until = Time.time + (y as WaitForSeconds)?.seconds ?? 0;
                // Any other yield, WaitForEndOfFrame included, resumes in a later frame in this
                // stub, while Unity resumes WaitForEndOfFrame at the end of the same frame.
                Func<bool> ready = y is WaitForSeconds ? () => Time.time >= until
                    : y is WWW www ? () => www.isDone
                    : y is Coroutine other ? () => other.done
                    : () => Time.frameCount > frame;
                routines[index] = (stack, ready, handle);
                return;
            }
            handle.done = true;
            routines[index] = (stack, null, handle);
        }

        internal void Tick()
        {
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                Call(due.method);
            }
            for (int i = 0; i < routines.Count; i++)
                if (routines[i].ready != null && routines[i].ready())
                    try { Step(i); }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                        routines[i].handle.done = true;
                    }
            routines.RemoveAll(r => r.handle.done);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform _parent;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
        }

        public Vector3 position
        {
            // The parent's scale is left out of the world position in this stub, while Unity also
            // scales the local position by it.
            get => _parent ? _parent.position + _parent.rotation * localPosition : localPosition;
            set => localPosition = _parent ? Quaternion.Inverse(_parent.rotation) * (value - _parent.position) : value;
        }

        public Quaternion rotation
        {
            get => _parent ? _parent.rotation * localRotation : localRotation;
            set => localRotation = _parent ? Quaternion.Inverse(_parent.rotation) * value : value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
    }

    /// <summary>The host's side of the engine: the scene, prefabs, keys and the frame loop.</summary>
    public static class EngineHost
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly List<(float time, Action action)> timers = new List<(float, Action)>();
        static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        public static float timeStep = 0.02f;

        /// <summary>Makes a game object an asset that Resources.Load finds under the path.</summary>
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            foreach (Transform t in prefab.GetComponentsInChildren<Transform>(true)) scene.Remove(t.gameObject);
            prefabs[path] = prefab;
        }

        /// <summary>The key is released in the next frame.</summary>
        public static void ReleaseKey(KeyCode key) { pendingKeys.Add(key); }

        public static void RunFrames(int count = 1)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = timeStep;
            Time.time += timeStep;
            Input.released = new HashSet<KeyCode>(pendingKeys);
            pendingKeys.Clear();
            List<MonoBehaviour> Live() => scene.Where(g => g && g.activeInHierarchy).SelectMany(g => g.components)
                .OfType<MonoBehaviour>().Where(b => b && b.enabled).ToList();
            foreach (MonoBehaviour b in Live().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            // FixedUpdate runs exactly once per frame and LateUpdate never runs in this stub,
            // unlike Unity, which may run FixedUpdate zero or several times a frame and calls
            // LateUpdate after Update.
            foreach (string callback in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour b in Live().Where(b => b.started)) b.Call(callback);
            // Only enabled behaviours on active objects tick, so a disabled behaviour's Invoke
            // calls and coroutines pause in this stub, whereas Unity keeps running them while the
            // behaviour is disabled.
            foreach (MonoBehaviour b in Live()) b.Tick();
            DG.Tweening.DOTween.Step(timeStep);
            foreach (var due in timers.Where(t => t.time <= Time.time).ToList())
            {
                timers.Remove(due);
                due.action();
            }
        }

        /// <summary>Destroys the whole scene, the prefabs and the tweens, and sets time back to zero.</summary>
        public static void Reset()
        {
            foreach (GameObject g in scene.ToList()) Object.Destroy(g);
            prefabs.Clear();
            timers.Clear();
            DG.Tweening.DOTween.Kill(null);
            pendingKeys.Clear();
            Input.released.Clear();
            Time.time = 0;
        }
    }
}
