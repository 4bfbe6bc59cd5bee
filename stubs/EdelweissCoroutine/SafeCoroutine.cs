// Stand-in for Edelweiss Coroutine (Edelweiss.Coroutine, Edelweiss Interactive): SafeCoroutine and
// StartSafeCoroutine. Not the real package: a handle over the stand-in engine's own coroutines.
using System.Collections;
using UnityEngine;

namespace Edelweiss.Coroutine;

// IsRunning is true until the coroutine ends or is stopped (paused ones still run).
public class SafeCoroutine
{
    internal UnityEngine.Coroutine routine;
    internal MonoBehaviour owner;
    public bool IsRunning => routine != null && !routine.finished;
    public bool IsPaused => IsRunning && routine.paused;
    public void Stop() { if (IsRunning) owner.StopCoroutine(routine); }
    public void Pause() { if (IsRunning) routine.paused = true; }
    public void Resume() { if (IsRunning) routine.paused = false; }
}

public static class MonoBehaviourExtensions
{
    public static SafeCoroutine StartSafeCoroutine(this MonoBehaviour behaviour, IEnumerator routine)
    {
        return new SafeCoroutine { owner = behaviour, routine = behaviour.StartCoroutine(routine) };
    }
}
