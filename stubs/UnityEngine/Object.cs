// Stand-in for Unity's engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
// Not the real engine: no rendering, no physics. Life cycle, scenes and the frame loop live in EngineHost.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

// Base of every engine object. A destroyed object equals null and is false in a bool test (as Unity).
public class Object
{
    static int lastId;
    [NonSerialized] internal int id = ++lastId;
    [NonSerialized] internal bool destroyed, destroying;
    [NonSerialized] internal string _name = "";

    public virtual string name { get => _name; set => _name = value; }
    public int GetInstanceID() => id;
    public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

    static bool Dead(Object o) => (object)o == null || o.destroyed;
    public static implicit operator bool(Object o) => !Dead(o);
    public static bool operator ==(Object a, Object b)
    {
        bool da = Dead(a), db = Dead(b);
        if (da || db) return da && db;
        return ReferenceEquals(a, b);
    }
    public static bool operator !=(Object a, Object b) => !(a == b);
    // Same rule as ==: two dead objects are equal (Unity does the same); live ones by reference.
    public override bool Equals(object other)
    {
        if (other == null) return destroyed;
        var o = other as Object;
        return (object)o != null && this == o;
    }
    public override int GetHashCode() => id;

    public static Object Instantiate(Object original) => EngineHost.Clone(original, null, false, null, null);
    public static Object Instantiate(Object original, Transform parent) => EngineHost.Clone(original, parent, false, null, null);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => EngineHost.Clone(original, null, true, position, rotation);
    public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
    public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

    internal Object CopyPlain()
    {
        var m = this as Material;
        var copy = (object)m != null ? new Material(m) : (Object)MemberwiseClone();
        copy.id = ++lastId;
        copy.destroyed = copy.destroying = false;
        copy.name = name + "(Clone)";
        return copy;
    }

    // Destroys at the end of the frame (after t seconds if given).
    public static void Destroy(Object obj) => EngineHost.QueueDestroy(obj, 0f);
    public static void Destroy(Object obj, float t) => EngineHost.QueueDestroy(obj, t);
    public static void DestroyImmediate(Object obj) => EngineHost.DestroyNow(obj);
    public static void DontDestroyOnLoad(Object target)
    {
        var go = target as GameObject ?? ((target as Component) != null ? ((Component)target).go : null);
        if (go != null) go.transform.root.go.dontDestroy = true;
    }
    public static T FindObjectOfType<T>() where T : Object { var all = FindObjectsOfType<T>(); return all.Length > 0 ? all[0] : null; }
    public static T[] FindObjectsOfType<T>() where T : Object
    {
        var found = EngineHost.FindAll(typeof(T));
        var r = new T[found.Count];
        for (int i = 0; i < r.Length; i++) r[i] = (T)found[i];
        return r;
    }
}

public sealed class GameObject : Object
{
    [NonSerialized] internal List<Component> components = new();
    [NonSerialized] internal bool activeSelfField = true, isAsset, dontDestroy;
    [NonSerialized] readonly Transform _transform;

    public int layer { get; set; }
    /// <summary>
    /// Any string is kept as a tag in this stub, unlike Unity, which throws when a tag that is not
    /// defined in the project's tag list is set.
    /// </summary>
    public string tag { get; set; } = "Untagged";

    public GameObject() : this("New Game Object") { }
    public GameObject(string name)
    {
        _name = name;
        isAsset = EngineHost.assetMode > 0;
        _transform = new Transform();
        Attach(_transform);
        EngineHost.Register(this);
    }
    public GameObject(string name, params Type[] components) : this(name)
    {
        foreach (var t in components) AddComponent(t);
    }

    internal void Attach(Component c) { c.go = this; components.Add(c); }

    public Transform transform => _transform;
    public GameObject gameObject => this;
    public bool activeSelf => activeSelfField;
    // Parents' activity without the scene test (used for asset hierarchies too).
    internal bool activeChain => activeSelfField && (_transform._parent == null || _transform._parent.go.activeChain);
    // False for assets (Resources.Load results) and destroyed objects.
    public bool activeInHierarchy => !isAsset && !destroyed && activeChain;

    public void SetActive(bool value)
    {
        if (activeSelfField == value || destroyed) return;
        bool before = activeInHierarchy;
        activeSelfField = value;
        EngineHost.HierarchyChanged(this, before);
    }

    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
    public Component AddComponent(Type componentType)
    {
        if (destroyed) return null;
        if (typeof(Transform).IsAssignableFrom(componentType)) return _transform;
        foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            foreach (var req in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                if (req != null && !req.IsAbstract && GetComponent(req) == null) AddComponent(req);
        var c = (Component)Activator.CreateInstance(componentType, true);
        Attach(c);
        EngineHost.ComponentAdded(c);
        return c;
    }

    public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default(T); }
    public Component GetComponent(Type type) { foreach (var c in components) if (type.IsInstanceOfType(c)) return c; return null; }
    public T[] GetComponents<T>() { var r = new List<T>(); foreach (var c in components) if (c is T t) r.Add(t); return r.ToArray(); }
    public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
    public T GetComponentInChildren<T>(bool includeInactive) { var all = GetComponentsInChildren<T>(includeInactive); return all.Length > 0 ? all[0] : default(T); }
    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        var r = new List<T>();
        if (includeInactive || activeChain) Collect(this, r, includeInactive);
        return r.ToArray();
    }
    static void Collect<T>(GameObject g, List<T> r, bool inactive)
    {
        foreach (var c in g.components) if (c is T t) r.Add(t);
        foreach (var ch in g._transform.children) if (inactive || ch.go.activeSelfField) Collect(ch.go, r, inactive);
    }
    /// <summary>
    /// This stub checks the object itself and every ancestor whether or not they are active, unlike
    /// Unity, whose default GetComponentInParent skips inactive objects.
    /// </summary>
    public T GetComponentInParent<T>()
    {
        for (var t = _transform; t != null; t = t._parent) { var c = t.go.GetComponent<T>(); if (c != null) return c; }
        return default(T);
    }
    public bool CompareTag(string t) => tag == t;

    // Active scene object by name, or by a path "a/b" (b whose parent is a; "/a/b" anchors a at the root).
    public static GameObject Find(string name) => EngineHost.FindByPath(name);
}

public class Component : Object
{
    [NonSerialized] internal GameObject go;
    public GameObject gameObject => go;
    public Transform transform => go == null ? null : go.transform;
    public override string name
    {
        get { return go != null ? go.name : _name; }
        set { if (go != null) go.name = value; else _name = value; }
    }
    public string tag { get => go.tag; set => go.tag = value; }
    public bool CompareTag(string t) => go.tag == t;
    public T GetComponent<T>() => go.GetComponent<T>();
    public Component GetComponent(Type type) => go.GetComponent(type);
    public T[] GetComponents<T>() => go.GetComponents<T>();
    public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
    public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
    public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
}

public class Behaviour : Component
{
    bool _enabled = true;
    // Setting it calls OnEnable/OnDisable on an awake MonoBehaviour of an active object.
    public bool enabled
    {
        get { return _enabled; }
        set { if (_enabled == value) return; _enabled = value; EngineHost.EnabledChanged(this); }
    }
    public bool isActiveAndEnabled => _enabled && go != null && go.activeInHierarchy;
}

// Messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy)
// are found by reflection, private ones included, and called by EngineHost.
public class MonoBehaviour : Behaviour
{
    [NonSerialized] internal bool awoken, started, enabledCalled, queued;

    public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartRoutine(this, routine, null, false);
    public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
    public Coroutine StartCoroutine(string methodName, object value)
    {
        var m = EngineHost.FindMethod(GetType(), methodName, value == null ? Type.EmptyTypes : null);
        if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
        {
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }
        var routine = (IEnumerator)EngineHost.Call(this, m, m.GetParameters().Length == 0 ? null : new[] { value });
        return routine == null ? null : EngineHost.StartRoutine(this, routine, methodName, false);
    }
    public void StopCoroutine(string methodName) => EngineHost.StopRoutines(this, c => c.method == methodName);
    public void StopCoroutine(IEnumerator routine) => EngineHost.StopRoutines(this, c => c.root == routine);
    public void StopCoroutine(Coroutine routine) => EngineHost.StopRoutines(this, c => c == routine);
    public void StopAllCoroutines() => EngineHost.StopRoutines(this, c => !c.isInvoke);

    // Calls the method after time seconds (kept through deactivation, stopped by destroy).
    public void Invoke(string methodName, float time) => EngineHost.StartInvoke(this, methodName, time);
    public void CancelInvoke() => EngineHost.StopRoutines(this, c => c.isInvoke);

    public static void print(object message) => Debug.Log(message);
}

// Position only: world position = parent's world position + localPosition (rotation and scale ignored).
public class Transform : Component, IEnumerable
{
    [NonSerialized] internal Transform _parent;
    [NonSerialized] internal List<Transform> children = new();

    internal Transform() { }

    public Vector3 localPosition { get; set; }
    public Vector3 localScale { get; set; } = Vector3.one;
    public Vector3 localEulerAngles { get; set; }
    public Quaternion localRotation { get => Quaternion.Euler(localEulerAngles); set => localEulerAngles = value.eulerAngles; }
    public Vector3 eulerAngles
    {
        // In this stub, world angles are the parents' Euler angles added component by component
        // and are not wrapped to 0–360. Unity composes rotations as quaternions and reports angles
        // in that range, so results can differ once parents turn about more than one axis.
        get { return _parent == null ? localEulerAngles : _parent.eulerAngles + localEulerAngles; }
        set { localEulerAngles = _parent == null ? value : value - _parent.eulerAngles; }
    }
    public Quaternion rotation { get => Quaternion.Euler(eulerAngles); set => eulerAngles = value.eulerAngles; }
    public Vector3 position
    {
        get { return _parent == null ? localPosition : _parent.position + localPosition; }
        set { localPosition = _parent == null ? value : value - _parent.position; }
    }

    public Transform parent { get => _parent; set => SetParent(value, true); }
    public void SetParent(Transform p) => SetParent(p, true);
    public void SetParent(Transform p, bool worldPositionStays)
    {
        if (p == _parent) return;
        for (var t = p; t != null; t = t._parent) if (t == this) { Debug.LogError("SetParent: a transform can't be its own ancestor"); return; }
        var world = position;
        bool before = go.activeInHierarchy;
        if (_parent != null) _parent.children.Remove(this);
        _parent = p;
        if (p != null) p.children.Add(this);
        // With worldPositionStays, this stub keeps only the world position. Unity also keeps the
        // world rotation and scale by adjusting the local ones.
        if (worldPositionStays) position = world;
        EngineHost.HierarchyChanged(go, before);
    }
    public Transform root { get { var t = this; while (t._parent != null) t = t._parent; return t; } }
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    // Direct child by name, or a path "a/b" below this transform (inactive ones too).
    public Transform Find(string n)
    {
        var t = this;
        foreach (var part in n.Split('/'))
        {
            if (part.Length == 0) continue;
            Transform next = null;
            foreach (var c in t.children) if (c.go.name == part) { next = c; break; }
            if (next == null) return null;
            t = next;
        }
        return t;
    }
    public void SetAsLastSibling() { if (_parent != null) { _parent.children.Remove(this); _parent.children.Add(this); } }
    public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
}
