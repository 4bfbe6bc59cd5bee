// Stand-in for Unity's engine (UnityEngine): Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame,
// CustomYieldInstruction, AsyncOperation. Not the real engine: EngineHost steps coroutines once per frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class YieldInstruction { }

// Handle of a running coroutine (what StartCoroutine returns; yield it to wait for its end).
public sealed class Coroutine : YieldInstruction
{
    internal MonoBehaviour owner;
    internal IEnumerator root;
    internal readonly Stack<IEnumerator> stack = new();
    internal string method;
    internal bool isInvoke, finished, paused, yieldAtEnd;
    internal object wait;
    internal int yieldFrame;
    internal double resumeAt;
    internal Coroutine() { }
}

// Resumes once Time.time has advanced by seconds (at least one frame later).
public sealed class WaitForSeconds : YieldInstruction
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}
// Resumes after the OnGUI pass of the frame.
public sealed class WaitForEndOfFrame : YieldInstruction { }
// Treated as a plain next-frame wait.
public sealed class WaitForFixedUpdate : YieldInstruction { }

public abstract class CustomYieldInstruction : IEnumerator
{
    public abstract bool keepWaiting { get; }
    public object Current => null;
    public bool MoveNext() => keepWaiting;
    public void Reset() { }
}

// Scene load handle: isDone becomes true when EngineHost performs the load at the next frame.
public class AsyncOperation : YieldInstruction
{
    public bool isDone { get; internal set; }
    public float progress { get; internal set; }
    public bool allowSceneActivation { get; set; } = true;
}
