// Stand-in for Unity's engine (UnityEngine): Application, Screen, QualitySettings, Time, Debug, Input, KeyCode,
// GUI and the inspector attributes. Not the real engine: plain values that
// EngineHost drives (fixed 0.02 s frames, one-frame key presses set by the host).
using System;
using System.IO;

namespace UnityEngine;

public static class Application
{
    public static string loadedLevelName { get; internal set; } = "";
    public static int loadedLevel { get; internal set; } = -1;
    public static int levelCount => EngineHost.sceneOrder.Count;
    // The scene is loaded at the start of the next EngineHost.Frame; isDone is true from then.
    public static AsyncOperation LoadLevelAsync(string levelName) => EngineHost.RequestLoad(levelName);
    public static void LoadLevel(string levelName) => EngineHost.RequestLoad(levelName);
    public static void OpenURL(string url) { EngineHost.Device("[url] " + url); EngineHost.openedURLs.Add(url); }
    public static void Quit() { EngineHost.quitRequested = true; EngineHost.Device("[quit]"); }
    public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
    public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    public static string persistentDataPath => EngineHost.persistentDataPath;
    /// <summary>
    /// Always true in this stub. Unity returns false in edit mode.
    /// </summary>
    public static bool isPlaying => true;
}

public static class Screen
{
    public static bool fullScreen { get; set; }
    public static int width { get; internal set; } = 1280;
    public static int height { get; internal set; } = 720;
    public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
}

public static class QualitySettings
{
    static int level = 3;
    /// <summary>
    /// This stub returns a fixed list of six names. Unity returns the levels set in the project's
    /// quality settings.
    /// </summary>
    public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
    public static int GetQualityLevel() => level;
    public static void SetQualityLevel(int index) => level = Math.Max(0, Math.Min(index, 5));
    public static void SetQualityLevel(int index, bool applyExpensiveChanges) => SetQualityLevel(index);
}

// Each EngineHost.Frame lasts 0.02 s (times timeScale).
public static class Time
{
    public static float timeScale { get; set; } = 1f;
    public static float deltaTime => EngineHost.step * timeScale;
    public static float fixedDeltaTime { get; set; } = EngineHost.step;
    public static float unscaledDeltaTime => EngineHost.step;
    public static float time => (float)EngineHost.time;
    public static float realtimeSinceStartup => (float)EngineHost.unscaledTime;
    public static int frameCount => EngineHost.frameCount;
}

// Messages go to EngineHost.debugLog, and to Console.Error when EngineHost.echoDebug is set.
public static class Debug
{
    static void Write(string line)
    {
        EngineHost.debugLog.Add(line);
        if (EngineHost.echoDebug) Console.Error.WriteLine(line);
    }
    static string Text(object m) => m == null ? "Null" : m.ToString();
    public static void Log(object message) => Write(Text(message));
    /// <summary>
    /// The context object is ignored in this stub. Unity uses it to link the console entry to that
    /// object.
    /// </summary>
    public static void Log(object message, Object context) => Log(message);
    public static void LogWarning(object message) => Write("[warning] " + Text(message));
    public static void LogWarning(object message, Object context) => LogWarning(message);
    public static void LogError(object message) => Write("[error] " + Text(message));
    public static void LogError(object message, Object context) => LogError(message);
    public static void LogException(Exception exception) => Write("[exception] " + exception);
    public static void LogException(Exception exception, Object context) => LogException(exception);
}

// Nothing is pressed unless the host calls EngineHost.PressKey (or Click, for mouse button 0): then it
// reads as pressed during the next frame.
public static class Input
{
    public static bool GetKeyDown(KeyCode key) => EngineHost.keys.Contains(key);
    public static bool GetKey(KeyCode key) => EngineHost.keys.Contains(key);
    /// <summary>
    /// Always false in this stub. Unity returns true during the frame a key is released.
    /// </summary>
    public static bool GetKeyUp(KeyCode key) => false;
    public static bool GetMouseButtonDown(int button) => EngineHost.mouseButtons.Contains(button);
    public static bool GetMouseButton(int button) => EngineHost.mouseButtons.Contains(button);
    /// <summary>
    /// This stub keeps the pointer at the screen's centre. Unity reports the pointer's actual
    /// position.
    /// </summary>
    public static Vector3 mousePosition => new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
    public static int touchCount => 0;
}

public enum KeyCode
{
    None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
    Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
    A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
    F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
    Mouse0 = 323, Mouse1, Mouse2
}

// Immediate GUI: labels drawn go to EngineHost.guiLabels; Button returns true for the label passed to
// EngineHost.ClickGUI, once, during the next OnGUI pass.
public static class GUI
{
    public static bool Button(Rect position, string text)
    {
        EngineHost.guiLabels.Add(text);
        if (EngineHost.pendingGUIClick == null || text != EngineHost.pendingGUIClick) return false;
        EngineHost.pendingGUIClick = null;
        return true;
    }
    public static void Label(Rect position, string text) => EngineHost.guiLabels.Add(text);
    public static void Box(Rect position, string text) => EngineHost.guiLabels.Add(text);
}

[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
// AddComponent adds the required types first when missing.
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public sealed class RequireComponent : Attribute
{
    public Type m_Type0, m_Type1, m_Type2;
    public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
    public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) => m_Type1 = requiredComponent2;
    public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) => m_Type2 = requiredComponent3;
}
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public abstract class PropertyAttribute : Attribute { }
public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
