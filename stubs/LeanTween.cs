// Stand-in for the LeanTween tweening library: moves and delayed calls, run frame by frame by a
// runner object in the loaded scene, so they go with it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
    private readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr move(RectTransform rectTransform, Vector3 to, float time)
    {
        return Add(new LTDescr { target = rectTransform, from = rectTransform.localPosition, to = to, time = time });
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return Add(new LTDescr { time = delayTime, onComplete = callback });
    }

    private static LTDescr Add(LTDescr tween)
    {
        LeanTween runner = FindObjectOfType<LeanTween>() ?? new GameObject("~LeanTween").AddComponent<LeanTween>();
        runner.tweens.Add(tween);
        return tween;
    }

    private void Update()
    {
        tweens.RemoveAll(tween => tween.Step());
    }
}

public class LTDescr
{
    internal RectTransform target;
    internal Vector3 from;
    internal Vector3 to;
    internal float time;
    internal Action onComplete;
    private float elapsed;
    private bool spring;
    private bool ignoreTimeScale;

    public LTDescr setEaseSpring()
    {
        spring = true;
        return this;
    }

    public LTDescr setIgnoreTimeScale(bool useUnScaledTime)
    {
        ignoreTimeScale = useUnScaledTime;
        return this;
    }

    /// <summary>
    /// Advances one frame; true once done. The spring overshoots and settles exactly on the target.
    /// </summary>
    internal bool Step()
    {
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float t = Math.Min(elapsed / time, 1f);
        float eased = spring ? 1 - MathF.Cos(t * MathF.PI * 2.5f) * (1 - t) * (1 - t) : t;
        if (target != null)
            target.localPosition = t >= 1 ? to : from + (to - from) * eased;
        if (t >= 1)
            onComplete?.Invoke();
        return t >= 1;
    }
}
