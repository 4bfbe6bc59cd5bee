// Stand-in for Unity's UnityEngine.Events: UnityEvent, UnityAction. Not the real engine: runtime listeners only.

using System.Collections.Generic;

namespace UnityEngine.Events;

public delegate void UnityAction();

public abstract class UnityEventBase { }

// Runtime listeners only (a copy made by Instantiate starts with none, as Unity's runtime listeners).
public class UnityEvent : UnityEventBase
{
    readonly List<UnityAction> listeners = new();
    public void AddListener(UnityAction call) => listeners.Add(call);
    public void RemoveListener(UnityAction call) => listeners.Remove(call);
    public void RemoveAllListeners() => listeners.Clear();
    public int listenerCount => listeners.Count;
    public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
}
