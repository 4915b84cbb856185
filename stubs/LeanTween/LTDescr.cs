// Stand-in for LeanTween's LTDescr: one tween and the chain calls the game makes on it.
using System;
using UnityEngine;

public class LTDescr
{
    internal int id;
    internal GameObject target;
    internal float time;
    internal float delay;
    internal float passed;
    internal float ratio;
    internal bool started;
    internal bool done;
    internal LeanTweenType easeType = LeanTweenType.linear;
    internal Action onStart;
    internal Action<float> onTick;
    internal Action onComplete;
    internal Action<Color> onUpdateColor;

    public LTDescr setEase(LeanTweenType easeType)
    {
        this.easeType = easeType;
        return this;
    }

    // Seconds to wait before the tween starts.
    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setOnUpdateColor(Action<Color> onUpdate)
    {
        this.onUpdateColor = onUpdate;
        return this;
    }

    // Replaces the tween's id, so LeanTween.cancel(id) can find it.
    public LTDescr setId(int id)
    {
        this.id = id;
        return this;
    }
}
