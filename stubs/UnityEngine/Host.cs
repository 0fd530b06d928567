// Stand-in for Unity: the engine loop (UnityHost), Time, Input and Application. UnityHost is not a
// Unity type: it is how example/ and tests/ build scenes, run frames and play the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class UnityHost
{
    // Where print, Debug.Log, script exceptions and the Quit/OpenURL lines go.
    public static Action<string> Output = Console.WriteLine;

    static readonly List<string> sceneNames = new();
    static readonly Dictionary<string, Action> builders = new();
    static readonly List<GameObject> objects = new(); // every live object, scene and prefab, in creation order
    static readonly List<MonoBehaviour> pendingAwake = new();
    static readonly List<Object> pendingDestroy = new();
    static readonly List<Timer> timers = new();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new();
    static readonly Queue<(bool press, GameObject target)> mouseEvents = new();
    static readonly Queue<KeyCode> keyEvents = new();
    static int building;
    static long timerCount;
    static string pendingLoad;
    static GameObject pressed;
    internal static double now;

    // An Invoke (method) or a coroutine step (routine), due at scaled time `due`.
    sealed class Timer
    {
        public MonoBehaviour owner;
        public string method;
        public IEnumerator routine;
        public double due;
        public long order;
    }

    // Build order = registration order (the index for Application.LoadLevel(int)).
    public static void RegisterScene(string name, Action build)
    {
        if (!builders.ContainsKey(name)) sceneNames.Add(name);
        builders[name] = build;
    }

    // Destroys every object and clears all engine state; registered scenes stay.
    public static void Reset()
    {
        foreach (GameObject g in objects)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
        }
        objects.Clear(); pendingAwake.Clear(); pendingDestroy.Clear(); timers.Clear(); mouseEvents.Clear(); keyEvents.Clear();
        building = 0; pendingLoad = null; pressed = null; now = 0;
        Time.timeScale = 1; Input.Clear(); Physics2D.Reset(); Random.seed = 1;
        Application.quitCalled = false; Application.openedURLs.Clear();
        Application.loadedLevel = -1; Application.loadedLevelName = "";
    }

    // Destroys the scene but what DontDestroyOnLoad kept, builds the named one (no builder: an empty
    // scene, loadedLevel -1), then Awake and Start for its scripts.
    public static void LoadLevelNow(string name)
    {
        pendingLoad = null;
        foreach (GameObject g in objects.ToArray())
            if (g.inScene && g.transform.parent is null && !g.kept) DestroyNow(g);
        Application.loadedLevelName = name;
        Application.loadedLevel = sceneNames.IndexOf(name);
        building++;
        try { if (builders.TryGetValue(name, out Action build)) build(); }
        finally { building--; }
        if (building > 0) return;
        foreach (MonoBehaviour b in pendingAwake.ToArray()) if (Awakable(b)) Awake(b);
        pendingAwake.Clear();
        StartPending();
    }

    public static void Frame()
    {
        now += 0.02 * Time.timeScale;
        ReadInput();
        StartPending();
        if (Time.timeScale > 0) Physics2D.Simulate(0.02f * Time.timeScale, objects.ToArray());
        string mouse = Input.buttonDown ? "OnMouseDown" : Input.buttonUp ? "OnMouseUp" : Input.button ? "OnMouseDrag" : null;
        if (mouse != null && pressed && pressed.inScene && pressed.activeInHierarchy) Send(pressed, mouse, null, false);
        if (Input.buttonUp) pressed = null;
        foreach (MonoBehaviour b in Scripts())
            if (b && b.started && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy) Call(b, "Update", null);
        RunTimers();
        foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
        pendingDestroy.Clear();
        if (pendingLoad != null) LoadLevelNow(pendingLoad);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Frame();
    }

    // Takes the object and its children out of the scene (no messages, no physics, not found);
    // Instantiate puts copies into the scene.
    public static GameObject MakePrefab(GameObject go)
    {
        go.transform.parent = null;
        SetInScene(go, false);
        return go;
    }

    // Active objects in the scene, in creation order.
    public static IEnumerable<GameObject> Objects() => objects.Where(g => g.inScene && g.activeInHierarchy).ToList();

    public static void SetPointer(Vector3 p) => Input.mousePosition = p;

    // Next frame: button 0 down, OnMouseDown to target (if any); later frames while held: OnMouseDrag.
    public static void Press(GameObject target) => mouseEvents.Enqueue((true, target));

    // Next frame: button 0 up, OnMouseUp to the pressed target.
    public static void Release() => mouseEvents.Enqueue((false, null));

    // Next frame GetKeyDown(key), the frame after GetKeyUp(key).
    public static void PressKey(KeyCode key) => keyEvents.Enqueue(key);

    // ---- engine side ----

    internal static void Print(object message) =>
        Output?.Invoke(message is null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture));

    internal static void Register(GameObject g) => objects.Add(g);

    internal static void RequestLoad(string name) => pendingLoad = name;

    internal static void RequestLoad(int index)
    {
        if (index >= 0 && index < sceneNames.Count) pendingLoad = sceneNames[index];
    }

    static void SetInScene(GameObject g, bool value)
    {
        g.inScene = value;
        foreach (Transform child in g.transform.children) SetInScene(child.gameObject, value);
    }

    static IEnumerable<MonoBehaviour> Scripts() => objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray());

    static IEnumerable<MonoBehaviour> ScriptsUnder(GameObject g) =>
        g.components.OfType<MonoBehaviour>().Concat(g.transform.children.SelectMany(c => ScriptsUnder(c.gameObject))).ToList();

    static bool Awakable(MonoBehaviour b) => b && !b.awoken && b.gameObject.inScene && b.gameObject.activeInHierarchy;

    static void Awake(MonoBehaviour b)
    {
        b.awoken = true;
        Call(b, "Awake", null);
    }

    // Awake at once, unless a scene builder is running (then after it) or the object is inactive
    // (then when it becomes active).
    internal static void ScriptAdded(MonoBehaviour b)
    {
        if (building > 0) pendingAwake.Add(b);
        else if (Awakable(b)) Awake(b);
    }

    internal static void Instantiated(GameObject copy)
    {
        foreach (MonoBehaviour b in ScriptsUnder(copy)) ScriptAdded(b);
    }

    internal static void Activated(GameObject g)
    {
        if (building > 0) return;
        foreach (MonoBehaviour b in ScriptsUnder(g)) if (Awakable(b)) Awake(b);
    }

    // Awake for scripts not yet awake on active objects, then Start for enabled scripts on active
    // objects that have not started, again while new ones appear.
    static void StartPending()
    {
        for (bool again = true; again;)
        {
            again = false;
            foreach (MonoBehaviour b in Scripts())
                if (Awakable(b)) { Awake(b); again = true; }
            foreach (MonoBehaviour b in Scripts())
            {
                if (!b || b.started || !b.enabled || !b.gameObject.inScene || !b.gameObject.activeInHierarchy) continue;
                b.started = again = true;
                Call(b, "Start", null);
            }
        }
    }

    static void ReadInput()
    {
        Input.keyUp = Input.keyDown;
        Input.keyDown = keyEvents.Count > 0 ? keyEvents.Dequeue() : null;
        Input.buttonDown = Input.buttonUp = false;
        if (mouseEvents.Count == 0) return;
        (bool press, GameObject target) = mouseEvents.Dequeue();
        if (press) pressed = target;
        Input.button = Input.buttonDown = press;
        Input.buttonUp = !press;
    }

    // ---- messages: by name to public or private instance methods, looked up once per type ----

    static MethodInfo Method(Type type, string name)
    {
        if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = type; found is null && t != typeof(MonoBehaviour); t = t.BaseType)
            found = t.GetMethods(flags).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
        return methods[(type, name)] = found;
    }

    // An exception in a script is reported through Output, as Unity logs it, and the frame goes on.
    static void Call(MonoBehaviour b, string name, object argument)
    {
        MethodInfo method = Method(b.GetType(), name);
        if (method is null) return;
        try { method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument }); }
        catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
    }

    static void Report(Exception e) => Output?.Invoke(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

    // To the object's scripts; onlyEnabled: to enabled ones while the object is active in the scene.
    internal static void Send(GameObject g, string name, object argument, bool onlyEnabled)
    {
        foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
            if (b && (!onlyEnabled || b.enabled && g.inScene && g.activeInHierarchy)) Call(b, name, argument);
    }

    // ---- invokes, coroutines, destruction ----

    internal static void Schedule(MonoBehaviour owner, string method, float delay) =>
        timers.Add(new Timer { owner = owner, method = method, due = now + delay, order = ++timerCount });

    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
        Resume(new Timer { owner = owner, routine = routine });
        return new Coroutine();
    }

    // Runs the routine to its next yield: WaitForSeconds waits scaled time, anything else (null) the next frame.
    static void Resume(Timer t)
    {
        bool more;
        try { more = t.routine.MoveNext(); }
        catch (Exception e) { Report(e); more = false; }
        if (!more) return;
        t.due = t.routine.Current is WaitForSeconds wait ? now + wait.seconds : now;
        t.order = ++timerCount;
        timers.Add(t);
    }

    // The due timers, earliest first; those of destroyed scripts are dropped.
    static void RunTimers()
    {
        timers.RemoveAll(t => t.owner.destroyed);
        List<Timer> due = timers.Where(t => t.due <= now + 1e-6).OrderBy(t => t.due).ThenBy(t => t.order).ToList();
        timers.RemoveAll(due.Contains);
        foreach (Timer t in due)
        {
            if (t.owner.destroyed) continue;
            if (t.method != null) Call(t.owner, t.method, null);
            else Resume(t);
        }
    }

    internal static void DestroyLater(Object o)
    {
        if (o && !pendingDestroy.Contains(o)) pendingDestroy.Add(o);
    }

    // A GameObject goes with its children and components; a component (not a Transform) leaves its object.
    internal static void DestroyNow(Object o)
    {
        if (!o || o is Transform) return;
        o.destroyed = true;
        if (o is Component c) c.gameObject.components.Remove(c);
        if (o is not GameObject g) return;
        foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
        g.transform.Link(null);
        foreach (Component part in g.components) part.destroyed = true;
        objects.Remove(g);
    }
}

public static class Time
{
    static float scale = 1;

    // 0 holds physics, Invoke and WaitForSeconds.
    public static float timeScale { get => scale; set => scale = Math.Max(0, value); }
    public static float deltaTime => 0.02f * scale;
    public static float fixedDeltaTime => 0.02f;
}

// What UnityHost set for the current frame; only mouse button 0 is ever pressed.
public static class Input
{
    internal static bool button, buttonDown, buttonUp;
    internal static KeyCode? keyDown, keyUp;

    public static Vector3 mousePosition { get; internal set; }

    public static bool GetMouseButton(int b) => b == 0 && button;
    public static bool GetMouseButtonDown(int b) => b == 0 && buttonDown;
    public static bool GetMouseButtonUp(int b) => b == 0 && buttonUp;
    public static bool GetKeyDown(KeyCode key) => keyDown == key;
    public static bool GetKeyUp(KeyCode key) => keyUp == key;

    internal static void Clear()
    {
        button = buttonDown = buttonUp = false;
        keyDown = keyUp = null;
        mousePosition = Vector3.zero;
    }
}

public static class Application
{
    public static bool quitCalled;
    public static readonly List<string> openedURLs = new();

    // Build index (registration order) of the current scene, -1 when none.
    public static int loadedLevel { get; internal set; } = -1;
    public static string loadedLevelName { get; internal set; } = "";

    // At the end of the frame; the last request wins. An index out of range is ignored.
    public static void LoadLevel(string name) => UnityHost.RequestLoad(name);
    public static void LoadLevel(int index) => UnityHost.RequestLoad(index);

    public static void Quit()
    {
        quitCalled = true;
        UnityHost.Print("Application.Quit");
    }

    public static void OpenURL(string url)
    {
        openedURLs.Add(url);
        UnityHost.Print("Application.OpenURL " + url);
    }
}
