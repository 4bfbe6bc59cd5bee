// Stand-in for DOTween (DG.Tweening, by Demigiant): Tween, Tweener, TweenCallback, OnComplete, DOLocalMove, DOFade
// (Material, AudioSource, SpriteRenderer), DOTween.KillAll. Not the real DOTween: linear tweens advanced
// once per EngineHost.Frame by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public delegate void TweenCallback();

public abstract class Tween
{
    public TweenCallback onComplete;
    public float duration { get; protected set; }
    internal float elapsed;
    internal bool started, killed, completed;
    internal object target;
    internal abstract void Begin();
    internal abstract void Apply(float t);
    public bool IsActive() => !killed;
    public bool IsPlaying() => !killed && !completed;
    // Stops the tween; with complete true, jumps to the end value and runs onComplete first.
    public void Kill(bool complete = false)
    {
        if (killed) return;
        if (complete && !completed) Finish(); else killed = true;
    }
    internal void Finish()
    {
        if (!started) { started = true; Begin(); }
        Apply(1f);
        completed = killed = true;
        if (onComplete != null)
        {
            try { onComplete(); }
            catch (Exception e) { EngineHost.Report(e, "tween onComplete"); }
        }
    }
}

// Reads the start value when it first advances, then moves linearly to the end value.
public class Tweener : Tween
{
    readonly Func<Action<float>> begin;
    Action<float> apply;
    internal Tweener(object target, float duration, Func<Action<float>> begin)
    {
        this.target = target; this.duration = duration; this.begin = begin;
        DOTween.tweens.Add(this);
    }
    internal override void Begin() => apply = begin();
    internal override void Apply(float t) => apply(t);
}

public static class DOTween
{
    internal static readonly List<Tween> tweens = new();
    public static int KillAll(bool complete = false)
    {
        var all = tweens.ToArray();
        foreach (var t in all) t.Kill(complete);
        tweens.Clear();
        return all.Length;
    }
    // Called by EngineHost.Frame. A tween whose target Object was destroyed is killed silently.
    internal static void Step(float dt)
    {
        foreach (var t in tweens.ToArray())
        {
            if (t.killed) continue;
            var o = t.target as UnityEngine.Object;
            if ((object)o != null && !o) { t.killed = true; continue; }
            if (!t.started) { t.started = true; t.Begin(); }
            t.elapsed += dt;
            if (t.duration <= 0f || t.elapsed >= t.duration - 1e-6f) t.Finish();
            else t.Apply(t.elapsed / t.duration);
        }
        tweens.RemoveAll(t => t.killed);
    }
}

public static class TweenSettingsExtensions
{
    public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
}

public static class ShortcutExtensions
{
    public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
    {
        return new Tweener(target, duration, () =>
        {
            var from = target.localPosition;
            return k =>
            {
                var p = Vector3.LerpUnclamped(from, endValue, k);
                target.localPosition = snapping ? new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z)) : p;
            };
        });
    }
    // Alpha of the material's "_Color".
    public static Tweener DOFade(this Material target, float endValue, float duration)
    {
        return new Tweener(target, duration, () =>
        {
            var from = target.color.a;
            return k => { var c = target.color; c.a = Mathf.LerpUnclamped(from, endValue, k); target.color = c; };
        });
    }
    public static Tweener DOFade(this AudioSource target, float endValue, float duration)
    {
        return new Tweener(target, duration, () =>
        {
            var from = target.volume;
            return k => target.volume = Mathf.LerpUnclamped(from, endValue, k);
        });
    }
}

public static class ShortcutExtensions43
{
    public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
    {
        return new Tweener(target, duration, () =>
        {
            var from = target.color.a;
            return k => { var c = target.color; c.a = Mathf.LerpUnclamped(from, endValue, k); target.color = c; };
        });
    }
}
