// Stand-in for Unity's engine (UnityEngine): EngineHost, the one non-Unity class, which the example host and the
// tests drive: scenes, the frame loop, life-cycle messages, coroutines, destroys, clicks, and the devices' log.
// Not the real engine: no rendering, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;

namespace UnityEngine;

public static class EngineHost
{
    // Host-facing state
    // Device events, also printed to Console.Out: "[sound] clip", "[url] address", "[quit]".
    public static readonly List<string> log = new();
    public static readonly List<string> openedURLs = new();
    // Debug.Log/LogWarning/LogError/LogException messages ("[warning] ", "[error] ", "[exception] " prefixes).
    public static readonly List<string> debugLog = new();
    // Exceptions thrown by messages, coroutines, tween callbacks and click handlers (caught, as Unity does;
    // each is also printed on one line to Console.Error). Set throwExceptions to rethrow them instead.
    public static readonly List<Exception> exceptions = new();
    // Labels drawn by GUI.Button / GUI.Label in the last OnGUI pass.
    public static readonly List<string> guiLabels = new();
    // Run once per frame right after the tweens.
    public static readonly List<Action> frameHooks = new();
    public static bool echoDebug, throwExceptions, quitRequested;
    // Time.frameCount when the host last clicked; the pointer data of the click stays in the input
    // modules until the end of the next frame, then is cleared.
    public static int lastClickFrame = -1;
    public static string resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
    static string _persistent;
    // Application.persistentDataPath; default a folder under the temp dir, created on first use.
    public static string persistentDataPath
    {
        get { _persistent ??= Path.Combine(Path.GetTempPath(), "unity-standin", "persistent"); Directory.CreateDirectory(_persistent); return _persistent; }
        set => _persistent = value;
    }

    // Internal state
    internal static readonly List<GameObject> objects = new();          // scene + DontDestroyOnLoad
    internal static readonly List<MonoBehaviour> behaviours = new();  // creation order
    internal static readonly List<Coroutine> coroutines = new();
    static List<MonoBehaviour> pendingAwake = new();
    static readonly List<KeyValuePair<Object, double>> pendingDestroy = new();
    static readonly List<KeyValuePair<string, AsyncOperation>> pendingLoads = new();
    static readonly Dictionary<string, Action> scenes = new();
    internal static readonly List<string> sceneOrder = new();
    internal static int loadDepth, assetMode, frameCount, inputFrame = -1;
    internal static double time, unscaledTime;
    internal static string pendingGUIClick;
    internal static readonly HashSet<KeyCode> keys = new();
    internal static readonly HashSet<int> mouseButtons = new();
    internal static GameObject hovered;
    internal static bool pointerSet;
    public const float step = 0.02f;

    // Scenes
    public static void RegisterScene(string name, Action build)
    {
        scenes[name] = build;
        if (!sceneOrder.Contains(name)) sceneOrder.Add(name);
    }

    // Loads now: destroys the scene's objects (not DontDestroyOnLoad ones), then runs the build inside
    // BeginLoad/EndLoad, so Awake/OnEnable run once all objects and fields are set.
    public static void LoadScene(string name)
    {
        Action build;
        if (!scenes.TryGetValue(name, out build)) throw new ArgumentException("Scene not registered: " + name);
        DestroyAll(false);
        Application.loadedLevelName = name;
        Application.loadedLevel = sceneOrder.IndexOf(name);
        BeginLoad();
        try { if (build != null) build(); }
        finally { EndLoad(); }
    }

    internal static AsyncOperation RequestLoad(string name)
    {
        if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded: not registered"); return null; }
        var op = new AsyncOperation();
        pendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
        return op;
    }

    // Defers Awake/OnEnable of objects created until the matching EndLoad (nestable).
    public static void BeginLoad() => loadDepth++;
    public static void EndLoad()
    {
        if (loadDepth == 0 || --loadDepth > 0) return;
        var q = pendingAwake;
        pendingAwake = new List<MonoBehaviour>();
        foreach (var b in q) { b.queued = false; Activate(b); }
    }

    // All live scene objects (DontDestroyOnLoad ones included, inactive ones too), in creation order.
    public static IEnumerable<GameObject> SceneObjects() => objects.FindAll(g => !g.destroyed);

    // Frame loop
    public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

    // One frame: pending scene load, Starts, FixedUpdate, Update, coroutines, LateUpdate, tweens and
    // frameHooks, OnGUI, end-of-frame coroutines, destroys, then clears one-frame input.
    public static void Frame()
    {
        frameCount++;
        // Time moves a fixed 0.02 s per frame, scaled by Time.timeScale; Unity measures the real
        // frame time.
        time += step * Time.timeScale;
        unscaledTime += step;
        while (pendingLoads.Count > 0)
        {
            var p = pendingLoads[0];
            if (!p.Value.allowSceneActivation) { p.Value.progress = 0.9f; break; }
            pendingLoads.RemoveAt(0);
            LoadScene(p.Key);
            p.Value.progress = 1f;
            p.Value.isDone = true;
        }
        foreach (var b in behaviours.ToArray())
            if (!b.started && b.awoken && !b.destroyed && b.isActiveAndEnabled) { b.started = true; Send(b, Msg.Start); }
        // FixedUpdate runs exactly once per frame here; Unity runs it zero or more times per frame
        // to keep its fixed timestep.
        Each(Msg.FixedUpdate);
        Each(Msg.Update);
        RunCoroutines(false);
        Each(Msg.LateUpdate);
        // Tweens move after LateUpdate here; DOTween's default update type moves them during
        // Update.
        DG.Tweening.DOTween.Step(Time.deltaTime);
        foreach (var h in frameHooks.ToArray()) h();
        guiLabels.Clear();
        Each(Msg.OnGUI);
        pendingGUIClick = null;
        RunCoroutines(true);
        ProcessDestroys();
        if (frameCount > inputFrame) { keys.Clear(); mouseButtons.Clear(); }
        if (pointerSet && frameCount > lastClickFrame)
        {
            pointerSet = false;
            foreach (var b in behaviours) if (b is PointerInputModule m) m.m_PointerData.Clear();
        }
    }

    static void Each(Msg m)
    {
        foreach (var b in behaviours.ToArray())
            if (b.started && !b.destroyed && b.isActiveAndEnabled) Send(b, m);
    }

    // For tests: destroys everything (DontDestroyOnLoad too), clears pending work, logs and input, sets
    // time to 0 and reseeds Random (seed 0). Registered scenes, paths and flags are kept.
    public static void Reset()
    {
        DestroyAll(true);
        objects.Clear(); behaviours.Clear(); coroutines.Clear(); pendingAwake.Clear();
        pendingDestroy.Clear(); pendingLoads.Clear();
        loadDepth = 0; assetMode = 0;
        DG.Tweening.DOTween.KillAll();
        log.Clear(); openedURLs.Clear(); debugLog.Clear(); exceptions.Clear(); guiLabels.Clear();
        pendingGUIClick = null; keys.Clear(); mouseButtons.Clear(); hovered = null; pointerSet = false;
        lastClickFrame = -1; inputFrame = -1;
        time = unscaledTime = 0; frameCount = 0; Time.timeScale = 1f;
        Random.InitState(0);
        Screen.fullScreen = false; Screen.width = 1280; Screen.height = 720;
        QualitySettings.SetQualityLevel(3);
        Application.loadedLevelName = ""; Application.loadedLevel = -1;
        EventSystem.current = null;
        Resources.ClearCache();
        quitRequested = false;
    }

    // Input
    // Clicks the first active scene object with that name (or path "a/b"); false if none. The pointer
    // data (raycast target, pointerPress, pointerEnter, rawPointerPress = the object) becomes the last pointer
    // data (id -1) of every active PointerInputModule until the end of the next frame; OnPointerDown, OnPointerUp
    // and OnPointerClick go to the enabled handlers of the object, or of its nearest parent that has some (as
    // Unity bubbles them); a Button invokes onClick from its OnPointerClick. With a Collider, OnMouseDown and
    // OnMouseUpAsButton are sent too. GetMouseButtonDown(0) is true during the next frame.
    public static bool Click(string objectName)
    {
        var go = GameObject.Find(objectName);
        if (go == null) return false;
        var data = PointerData(go);
        foreach (var b in behaviours.ToArray())
            if (b is PointerInputModule m && !m.destroyed && m.isActiveAndEnabled) m.m_PointerData[PointerInputModule.kMouseLeftId] = data;
        lastClickFrame = frameCount; pointerSet = true;
        mouseButtons.Add(0); inputFrame = frameCount;
        Dispatch<IPointerDownHandler>(go, h => h.OnPointerDown(data), true);
        Dispatch<IPointerUpHandler>(go, h => h.OnPointerUp(data), true);
        Dispatch<IPointerClickHandler>(go, h => h.OnPointerClick(data), true);
        SendMouse(go, "OnMouseDown"); SendMouse(go, "OnMouseUpAsButton");
        return true;
    }
    // OnPointerEnter / OnPointerExit on the object's own enabled handlers (OnMouseEnter / OnMouseExit with a Collider).
    public static bool Hover(string objectName) => Point(objectName, true);
    public static bool Exit(string objectName) => Point(objectName, false);
    static bool Point(string objectName, bool enter)
    {
        var go = GameObject.Find(objectName);
        if (go == null) return false;
        var data = PointerData(go);
        if (enter) { hovered = go; Dispatch<IPointerEnterHandler>(go, h => h.OnPointerEnter(data), false); }
        else
        {
            if (hovered == go) hovered = null;
            data.pointerEnter = null;
            Dispatch<IPointerExitHandler>(go, h => h.OnPointerExit(data), false);
        }
        SendMouse(go, enter ? "OnMouseEnter" : "OnMouseExit");
        return true;
    }
    // GUI.Button with this label returns true during the next OnGUI pass.
    public static void ClickGUI(string label) => pendingGUIClick = label;
    // Input.GetKeyDown/GetKey(key) are true during the next frame.
    public static void PressKey(KeyCode key) { keys.Add(key); inputFrame = frameCount; }

    static PointerEventData PointerData(GameObject go)
    {
        var hit = new RaycastResult { gameObject = go };
        // The pointer is always at the screen centre with one click, wherever the object is; Unity
        // reports the real pointer position.
        return new PointerEventData(EventSystem.current)
        {
            pointerId = PointerInputModule.kMouseLeftId, button = PointerEventData.InputButton.Left,
            pointerCurrentRaycast = hit, pointerPressRaycast = hit, pointerEnter = go, pointerPress = go,
            rawPointerPress = go, clickCount = 1, eligibleForClick = true,
            position = new Vector2(Screen.width / 2f, Screen.height / 2f), clickTime = (float)unscaledTime
        };
    }
    static void Dispatch<T>(GameObject go, Action<T> call, bool bubble)
    {
        for (var g = go; g != null; g = bubble && g.transform._parent != null ? g.transform._parent.go : null)
        {
            var hs = new List<T>();
            foreach (var c in g.components)
                if (c is T h && (!(c is Behaviour) || ((Behaviour)c).isActiveAndEnabled)) hs.Add(h);
            foreach (var h in hs) { try { call(h); } catch (Exception e) { Report(e, typeof(T).Name); } }
            if (hs.Count > 0) return;
        }
    }
    static void SendMouse(GameObject go, string message)
    {
        var col = go.GetComponent<Collider>();
        if (col == null || !col.enabled) return;
        foreach (var c in go.components.ToArray())
        {
            var b = c as MonoBehaviour;
            if (b == null || !b.isActiveAndEnabled) continue;
            var m = FindMethod(b.GetType(), message, Type.EmptyTypes);
            if (m != null) Call(b, m, null);
        }
    }

    // Devices
    internal static void Device(string line) { Console.Out.WriteLine(line); log.Add(line); }

    // Messages
    internal enum Msg { Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy }
    static readonly string[] msgNames = Enum.GetNames(typeof(Msg));
    static readonly Dictionary<Type, MethodInfo[]> msgCache = new();

    // Instance method by name declared on t or a base class below MonoBehaviour (any visibility);
    // args null = any parameter list.
    internal static MethodInfo FindMethod(Type t, string name, Type[] args)
    {
        const BindingFlags f = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        for (var k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
        {
            if (args != null) { var m = k.GetMethod(name, f, null, args, null); if (m != null) return m; }
            else foreach (var m in k.GetMethods(f)) if (m.Name == name) return m;
        }
        return null;
    }
    static void Send(MonoBehaviour b, Msg msg)
    {
        MethodInfo[] ms;
        var t = b.GetType();
        if (!msgCache.TryGetValue(t, out ms))
        {
            ms = new MethodInfo[msgNames.Length];
            for (int i = 0; i < ms.Length; i++) ms[i] = FindMethod(t, msgNames[i], Type.EmptyTypes);
            msgCache[t] = ms;
        }
        var m = ms[(int)msg];
        if (m == null) return;
        var r = Call(b, m, null);
        if (msg == Msg.Start && r is IEnumerator e) b.StartCoroutine(e);
    }
    internal static object Call(MonoBehaviour b, MethodInfo m, object[] args)
    {
        try { return m.Invoke(b, args); }
        catch (TargetInvocationException e) { Report(e.InnerException, b.GetType().Name + "." + m.Name); }
        return null;
    }
    internal static void Report(Exception e, string where)
    {
        exceptions.Add(e);
        Console.Error.WriteLine("[exception] " + where + ": " + e.GetType().Name + ": " + e.Message);
        Debug.LogException(e);
        if (throwExceptions) ExceptionDispatchInfo.Capture(e).Throw();
    }

    // Life cycle
    internal static void Register(GameObject go) { if (!go.isAsset) objects.Add(go); }
    internal static void ComponentAdded(Component c)
    {
        var b = c as MonoBehaviour;
        if (b == null || c.go.isAsset) return;
        behaviours.Add(b);
        Activate(b);
    }
    static void Activate(MonoBehaviour b)
    {
        if (b.destroyed || !b.go.activeInHierarchy) return;
        if (!b.awoken)
        {
            if (loadDepth > 0) { if (!b.queued) { b.queued = true; pendingAwake.Add(b); } return; }
            b.awoken = true;
            Send(b, Msg.Awake);
            if (b.destroyed || !b.go.activeInHierarchy) return;
        }
        if (b.enabled && !b.enabledCalled) { b.enabledCalled = true; Send(b, Msg.OnEnable); }
    }
    static void Deactivate(MonoBehaviour b)
    {
        if (b.enabledCalled) { b.enabledCalled = false; Send(b, Msg.OnDisable); }
    }
    internal static void EnabledChanged(Behaviour bh)
    {
        var b = bh as MonoBehaviour;
        if (b == null || b.destroyed || b.go == null || !b.go.activeInHierarchy) return;
        if (b.enabled) Activate(b); else Deactivate(b);
    }
    internal static void HierarchyChanged(GameObject go, bool before)
    {
        bool after = go.activeInHierarchy;
        if (before != after) Propagate(go, after);
    }
    static void Propagate(GameObject go, bool on)
    {
        foreach (var c in go.components.ToArray())
        {
            var b = c as MonoBehaviour;
            if (b == null) continue;
            if (on) Activate(b);
            else { Deactivate(b); StopRoutines(b, r => !r.isInvoke); }
        }
        foreach (var t in go.transform.children.ToArray()) if (t.go.activeSelfField) Propagate(t.go, on);
    }

    // Destroy
    internal static void QueueDestroy(Object o, float t)
    {
        if ((object)o == null || o.destroyed) return;
        pendingDestroy.Add(new KeyValuePair<Object, double>(o, time + t));
    }
    static void ProcessDestroys()
    {
        for (int guard = 0; guard < 100 && pendingDestroy.Count > 0; guard++)
        {
            var due = pendingDestroy.FindAll(p => p.Value <= time + 1e-6);
            if (due.Count == 0) break;
            pendingDestroy.RemoveAll(p => p.Value <= time + 1e-6);
            foreach (var p in due) DestroyNow(p.Key);
        }
    }
    internal static void DestroyNow(Object o)
    {
        if ((object)o == null || o.destroyed || o.destroying) return;
        var go = o as GameObject;
        if ((object)go != null)
        {
            if (go.isAsset) { Debug.LogError("Destroying assets is not permitted: " + go.name); return; }
            DestroyTree(go);
            Compact();
        }
        else if (o is Transform) Debug.LogError("Can't destroy Transform component of '" + o.name + "'.");
        else if (o is Component c)
        {
            c.destroying = true;
            var b = c as MonoBehaviour;
            if ((object)b != null)
            {
                Deactivate(b);
                StopRoutines(b, r => true);
                if (b.awoken) Send(b, Msg.OnDestroy);
                behaviours.Remove(b);
            }
            if (c.go != null) c.go.components.Remove(c);
            c.destroyed = true;
        }
        else o.destroyed = true;
    }
    static void DestroyTree(GameObject root)
    {
        var all = new List<GameObject>();
        Gather(root, all);
        foreach (var g in all) { g.destroying = true; foreach (var c in g.components) c.destroying = true; }
        foreach (var g in all) foreach (var c in g.components.ToArray()) if (c is MonoBehaviour b) Deactivate(b);
        foreach (var g in all)
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour b) { StopRoutines(b, r => true); if (b.awoken) Send(b, Msg.OnDestroy); }
        foreach (var g in all) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
        if (root.transform._parent != null) root.transform._parent.children.Remove(root.transform);
        if (hovered == root) hovered = null;
    }
    static void Gather(GameObject g, List<GameObject> all)
    {
        all.Add(g);
        foreach (var t in g.transform.children) Gather(t.go, all);
    }
    static void Compact()
    {
        objects.RemoveAll(g => g.destroyed);
        behaviours.RemoveAll(b => b.destroyed);
    }
    static void DestroyAll(bool includeKept)
    {
        foreach (var go in objects.ToArray())
            if (!go.destroyed && go.transform._parent == null && (includeKept || !go.dontDestroy)) DestroyTree(go);
        Compact();
        pendingDestroy.RemoveAll(p => p.Key.destroyed);
    }

    // Coroutines
    // Runs the routine at once up to its first yield (as Unity). Refused on an inactive object.
    internal static Coroutine StartRoutine(MonoBehaviour b, IEnumerator routine, string method, bool invoke)
    {
        if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
        if (!invoke && (b.destroyed || !b.go.activeInHierarchy))
        {
            Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
            return null;
        }
        var c = new Coroutine { owner = b, root = routine, method = method, isInvoke = invoke };
        c.stack.Push(routine);
        coroutines.Add(c);
        StepRoutine(c, false);
        return c;
    }
    internal static void StartInvoke(MonoBehaviour b, string method, float delay)
    {
        var m = FindMethod(b.GetType(), method, Type.EmptyTypes);
        if (m == null) Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + method + " couldn't be called.");
        else StartRoutine(b, InvokeRoutine(b, m, delay), method, true);
    }
    static IEnumerator InvokeRoutine(MonoBehaviour b, MethodInfo m, float delay)
    {
        yield return new WaitForSeconds(delay);
        Call(b, m, null);
    }
    internal static void StopRoutines(MonoBehaviour b, Predicate<Coroutine> which)
    {
        foreach (var c in coroutines) if (ReferenceEquals(c.owner, b) && which(c)) c.finished = true;
        coroutines.RemoveAll(c => c.finished);
    }
    static void StepRoutine(Coroutine c, bool endPhase)
    {
        while (!c.finished)
        {
            if (c.stack.Count == 0) { c.finished = true; break; }
            var e = c.stack.Peek();
            bool more;
            try { more = e.MoveNext(); }
            catch (Exception ex) { c.finished = true; Report(ex, "coroutine " + (c.method ?? e.GetType().Name)); break; }
            if (c.finished) break;
            if (!more) { c.stack.Pop(); continue; }
            var y = e.Current;
            if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
            c.wait = y; c.yieldFrame = frameCount; c.yieldAtEnd = endPhase;
            if (y is WaitForSeconds w) c.resumeAt = time + w.seconds;
            return;
        }
        coroutines.Remove(c);
    }
    static bool Ready(Coroutine c, bool endPhase)
    {
        var y = c.wait;
        if (y is WaitForEndOfFrame) return endPhase && !(c.yieldAtEnd && c.yieldFrame == frameCount);
        if (endPhase || frameCount <= c.yieldFrame) return false;
        if (y is WaitForSeconds) return time + 1e-6 >= c.resumeAt;
        if (y is AsyncOperation op) return op.isDone;
        if (y is Coroutine other) return other.finished;
        return true;
    }
    static void RunCoroutines(bool endPhase)
    {
        foreach (var c in coroutines.ToArray())
        {
            if (c.finished || c.paused) continue;
            if (c.owner.destroyed) { c.finished = true; continue; }
            if (Ready(c, endPhase)) StepRoutine(c, endPhase);
        }
        coroutines.RemoveAll(c => c.finished);
    }

    // Finding
    internal static List<Object> FindAll(Type t)
    {
        var r = new List<Object>();
        foreach (var go in objects)
        {
            if (go.destroyed || !go.activeInHierarchy) continue;
            if (t.IsInstanceOfType(go)) r.Add(go);
            foreach (var c in go.components) if (t.IsInstanceOfType(c)) r.Add(c);
        }
        return r;
    }
    internal static GameObject FindByPath(string path)
    {
        if (string.IsNullOrEmpty(path)) return null;
        bool anchored = path.StartsWith("/");
        var parts = path.Trim('/').Split('/');
        foreach (var go in objects)
        {
            if (go.destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
            var t = go.transform;
            int i = parts.Length - 2;
            for (; i >= 0; i--) { t = t._parent; if (t == null || t.go.name != parts[i]) break; }
            if (i < 0 && (!anchored || t._parent == null)) return go;
        }
        return null;
    }

    // Instantiate
    internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
    {
        if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
        var srcGo = original as GameObject ?? ((original as Component) != null ? ((Component)original).go : null);
        if ((object)srcGo == null) return original.CopyPlain();
        var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        BeginLoad();
        try
        {
            var root = CloneTree(srcGo, null, map);
            root.name = srcGo.name + "(Clone)";
            foreach (var p in new List<KeyValuePair<object, object>>(map))
                if (p.Key is Component) CopyFields(p.Key, p.Value, map);
            if (parent != null) root.transform.SetParent(parent, worldStays);
            if (pos.HasValue) root.transform.position = pos.Value;
            if (rot.HasValue) root.transform.rotation = rot.Value;
            return (Object)map[original];
        }
        finally { EndLoad(); }
    }
    static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
    {
        var go = new GameObject(src.name);
        go.activeSelfField = src.activeSelfField; go.layer = src.layer; go.tag = src.tag;
        map[src] = go; map[src.transform] = go.transform;
        if (parent != null) { go.transform._parent = parent; parent.children.Add(go.transform); }
        foreach (var c in src.components.ToArray())
        {
            if (c is Transform) continue;
            var nc = (Component)Activator.CreateInstance(c.GetType(), true);
            go.Attach(nc);
            map[c] = nc;
            ComponentAdded(nc);
        }
        foreach (var ch in src.transform.children.ToArray()) CloneTree(ch.go, go.transform, map);
        return go;
    }
    // Stand-in types: every instance field but [NonSerialized] ones. Game types: public or
    // [SerializeField] fields, not [NonSerialized], not readonly, and not delegates, dictionaries or runtime
    // handles (coroutines, tweens) or plain classes without [Serializable] (timers...), which Unity
    // does not serialize (the copy keeps its own initial value).
    static void CopyFields(object src, object dst, Dictionary<object, object> map)
    {
        const BindingFlags f = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        for (var t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
        {
            bool stub = t.Assembly == typeof(Object).Assembly;
            foreach (var fi in t.GetFields(f))
            {
                if (fi.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                var ft = fi.FieldType;
                if (!stub && (fi.IsInitOnly || !(fi.IsPublic || fi.IsDefined(typeof(SerializeField), false))
                    || typeof(Delegate).IsAssignableFrom(ft) || typeof(IDictionary).IsAssignableFrom(ft)
                    || typeof(YieldInstruction).IsAssignableFrom(ft) || typeof(DG.Tweening.Tween).IsAssignableFrom(ft)
                    || ft == typeof(Edelweiss.Coroutine.SafeCoroutine)
                    || (ft.IsClass && ft != typeof(string) && !typeof(Object).IsAssignableFrom(ft) && !ft.IsArray && !ft.IsGenericType && !ft.IsSerializable))) continue;
                fi.SetValue(dst, CopyValue(fi.GetValue(src), map));
            }
        }
    }
    static object CopyValue(object v, Dictionary<object, object> map)
    {
        if (v == null) return null;
        object m;
        if (v is Object) return map.TryGetValue(v, out m) ? m : v;
        // A clone's UnityEvent starts with no listeners; Unity copies the listeners set in the
        // inspector.
        if (v is Events.UnityEventBase) return Activator.CreateInstance(v.GetType());
        if (v is Array a && a.Rank == 1)
        {
            var r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
            for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map), i);
            return r;
        }
        var t = v.GetType();
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
        {
            var l = (IList)Activator.CreateInstance(t);
            foreach (var e in (IList)v) l.Add(CopyValue(e, map));
            return l;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
        {
            var d = (IDictionary)Activator.CreateInstance(t);
            foreach (DictionaryEntry e in (IDictionary)v) d[e.Key] = CopyValue(e.Value, map);
            return d;
        }
        return v;
    }
}
