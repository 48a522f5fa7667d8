// Stand-in for the Unity engine (see README.md): objects, game objects, components and their
// lifecycle, messages and cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        string objName;
        internal bool destroyed;

        public virtual string name { get => objName; set => objName = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeInHierarchy) copy.Activate();
            return map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components)
                if (!(c is Transform)) map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (var child in source.transform.children)
                Clone(child.gameObject, map).transform.SetParentLocal(copy.transform);
            return copy;
        }

        // Copies the fields the engine would keep (a script's public and [SerializeField] ones,
        // all of an engine component's), pointing references into the original at their copies.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool script = from is MonoBehaviour;
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (value is Material m) return new Material(m);
            if (value is Array a && a.GetType().GetElementType().IsSubclassOf(typeof(Object)))
            {
                var b = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
                return b;
            }
            // Lists, and arrays whose elements are not Objects, come back as the same instance, so
            // a clone shares them with the original, while Unity gives the clone its own copy.
            return value;
        }

        public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.toDestroy.Add(obj); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.Schedule(t, () => Destroy(obj)); }
        public static void DestroyObject(Object obj) => Destroy(obj);

        internal virtual void DestroyNow() => destroyed = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = (Transform)Attach(new Transform());
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (value == activeSelf || destroyed) return;
            bool was = activeInHierarchy;
            if (!value && was) Deactivate();
            activeSelf = value;
            if (value && activeInHierarchy) Activate();
        }

        public void SetActiveRecursively(bool value)
        {
            foreach (var child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(value);
            SetActive(value);
        }

        // Awake and OnEnable for this object and its active children, as they come into the scene.
        internal void Activate()
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour m && activeInHierarchy) m.Wake();
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.Activate();
        }

        void Deactivate()
        {
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.Deactivate();
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour m) m.Sleep();
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = Attach((Component)Activator.CreateInstance(type, true));
            if (c is MonoBehaviour m && activeInHierarchy) m.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(c => IsNamed(c.GetType(), type));
        static bool IsNamed(Type t, string name) => t != null && (t.Name == name || IsNamed(t.BaseType, name));
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(GetComponents<T>());
                foreach (var child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            }
            return found.ToArray();
        }

        public Component[] GetComponentsInChildren(Type type) => GetComponentsInChildren<Component>().Where(type.IsInstanceOfType).ToArray();

        /// <summary>
        /// Compares the strings only; Unity reports an error when the tag is not defined.
        /// </summary>
        public bool CompareTag(string t) => tag == t;

        public void SendMessage(string method) => SendMessage(method, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);
        public void SendMessage(string method, object value) => SendMessage(method, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            if (!Deliver(method, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        public void BroadcastMessage(string method) => BroadcastMessage(method, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string method, SendMessageOptions options) => BroadcastMessage(method, null, options);
        public void BroadcastMessage(string method, object value) => BroadcastMessage(method, value, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string method, object value, SendMessageOptions options)
        {
            if (!Broadcast(method, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + method + " has no receiver!");
        }

        bool Broadcast(string method, object value)
        {
            bool got = Deliver(method, value);
            foreach (var child in transform.children.ToArray()) got |= child.gameObject.Broadcast(method, value);
            return got;
        }

        // Calls the method of that name on every script of this object, when the object is active.
        internal bool Deliver(string method, object value)
        {
            if (!activeInHierarchy) return false;
            bool got = false;
            foreach (var m in components.OfType<MonoBehaviour>().ToArray())
                got |= m.Call(method, value);
            return got;
        }

        /// <summary>
        /// Matches the whole name only, while Unity also reads a name containing / as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && !o.destroyed && o.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives an empty array here, while Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && !o.destroyed && o.activeInHierarchy).ToArray();

        internal override void DestroyNow()
        {
            if (destroyed) return;
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyNow();
            if (activeInHierarchy) Deactivate();
            foreach (var c in components.ToArray()) c.DestroyNow();
            transform.SetParentLocal(null);
            Engine.objects.Remove(this);
            base.DestroyNow();
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject owner;
        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public Component GetComponent(string type) => owner.GetComponent(type);
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);
        public bool CompareTag(string t) => owner.CompareTag(t);
        public void SendMessage(string method) => owner.SendMessage(method);
        public void SendMessage(string method, SendMessageOptions options) => owner.SendMessage(method, options);
        public void SendMessage(string method, object value) => owner.SendMessage(method, value);
        public void SendMessage(string method, object value, SendMessageOptions options) => owner.SendMessage(method, value, options);
        public void BroadcastMessage(string method) => owner.BroadcastMessage(method);
        public void BroadcastMessage(string method, SendMessageOptions options) => owner.BroadcastMessage(method, options);
        public void BroadcastMessage(string method, object value) => owner.BroadcastMessage(method, value);
        public void BroadcastMessage(string method, object value, SendMessageOptions options) => owner.BroadcastMessage(method, value, options);

        internal override void DestroyNow()
        {
            if (destroyed) return;
            // OnDestroy is called even on a script that was never woken, while Unity calls it only
            // on objects that were once active.
            if (this is MonoBehaviour m) { if (owner.activeInHierarchy) m.Sleep(); m.Call("OnDestroy", null); }
            owner.components.Remove(this);
            base.DestroyNow();
        }
    }

    public class Behaviour : Component
    {
        [NonSerialized] bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (this is MonoBehaviour m && gameObject.activeInHierarchy && m.awake) m.Call(value ? "OnEnable" : "OnDisable", null);
            }
        }
        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awake, started;

        internal void Wake()
        {
            if (!awake) { awake = true; Call("Awake", null); }
            if (enabled && gameObject.activeInHierarchy && !destroyed) Call("OnEnable", null);
        }

        internal void Sleep()
        {
            if (awake && enabled) Call("OnDisable", null);
            Engine.StopCoroutines(this);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        // Runs an event function or message by name; one that returns IEnumerator runs as a
        // coroutine.
        internal bool Call(string method, object value)
        {
            var m = Find(GetType(), method);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) };
            object result;
            try { result = m.Invoke(this, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (result is IEnumerator routine) StartCoroutine(routine);
            return true;
        }

        static object Convert(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            return System.Convert.ChangeType(value, type);
        }

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(this);

        public void Invoke(string method, float time) => Engine.Invoke(this, method, time, -1);
        public void InvokeRepeating(string method, float time, float repeatRate) => Engine.Invoke(this, method, time, repeatRate);
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
        public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == method);

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> waiting;
        internal bool done;
    }
}
