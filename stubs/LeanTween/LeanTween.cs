// Stand-in for the LeanTween tweening library: the calls the game makes, ticked each frame by a hidden object.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeanTween
{
    // Ids given by the tweener start high, so they never meet the small ids the game sets by setId.
    private static int nextId = 1 << 16;

    private static readonly List<LTDescr> tweens = new List<LTDescr>();
    private static LeanTweenTicker ticker;

    /// <summary>
    /// Stand-in only: how many tweens are waiting or running. The host reads it to know when the
    /// screen has settled.
    /// </summary>
    public static int tweensRunning
    {
        get
        {
            // Tweens whose object is gone would only end quietly on the next tick.
            tweens.RemoveAll(d => {
                if (d.target == null) {
                    d.done = true;
                    return true;
                }
                return false;
            });
            return tweens.Count;
        }
    }

    // Timer only: nothing is updated, only the complete callback fires.
    public static LTDescr value(GameObject gameObject, float from, float to, float time)
    {
        return add(gameObject, time, null, null);
    }

    // The colour reaches the caller through setOnUpdateColor.
    public static LTDescr value(GameObject gameObject, Color from, Color to, float time)
    {
        LTDescr d = add(gameObject, time, null, null);
        d.onTick = (r) => {
            if (d.onUpdateColor != null) {
                d.onUpdateColor(lerpColor(from, to, r));
            }
        };
        return d;
    }

    public static LTDescr value(GameObject gameObject, Action<Color> callOnUpdate, Color from, Color to, float time)
    {
        LTDescr d = value(gameObject, from, to, time);
        d.onUpdateColor = callOnUpdate;
        return d;
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        return add(gameObject, time, null, (r) => callOnUpdate(from + (to - from) * r));
    }

    // The second value is how far the tween has run, 0 to 1, before the ease.
    public static LTDescr value(GameObject gameObject, Action<float, float> callOnUpdateRatio, float from, float to, float time)
    {
        LTDescr d = add(gameObject, time, null, null);
        d.onTick = (r) => callOnUpdateRatio(from + (to - from) * r, d.ratio);
        return d;
    }

    // The object handed back is the tween's GameObject.
    public static LTDescr value(GameObject gameObject, Action<float, object> callOnUpdate, float from, float to, float time)
    {
        return add(gameObject, time, null, (r) => callOnUpdate(from + (to - from) * r, gameObject));
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = Vector3.zero;
        return add(gameObject, time,
            () => { from = gameObject.transform.localScale; },
            (r) => { gameObject.transform.localScale = lerpVector3(from, to, r); });
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = Vector3.zero;
        return add(gameObject, time,
            () => { from = gameObject.transform.localPosition; },
            (r) => { gameObject.transform.localPosition = lerpVector3(from, to, r); });
    }

    // The angles are tweened as three numbers, so 0 to 3600 spins ten times.
    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = Vector3.zero;
        return add(gameObject, time,
            () => { from = gameObject.transform.eulerAngles; },
            (r) => { gameObject.transform.eulerAngles = lerpVector3(from, to, r); });
    }

    // Tweens the alpha of the Text on the object; the start alpha is read when the delay ends.
    public static LTDescr alphaText(RectTransform rectTransform, float to, float time)
    {
        GameObject gameObject = rectTransform.gameObject;
        UnityEngine.UI.Text text = null;
        float from = 0f;
        return add(gameObject, time,
            () => {
                text = gameObject.GetComponent<UnityEngine.UI.Text>();
                if (text != null) {
                    from = text.color.a;
                }
            },
            (r) => {
                if (text != null) {
                    Color c = text.color;
                    c.a = from + (to - from) * r;
                    text.color = c;
                }
            });
    }

    // Stops every tween with this id; their complete callbacks do not fire.
    public static void cancel(int id)
    {
        cancel((d) => d.id == id);
    }

    // Stops every tween on this object, the same way.
    public static void cancel(GameObject gameObject)
    {
        cancel((d) => (object)d.target == (object)gameObject);
    }

    private static void cancel(Predicate<LTDescr> match)
    {
        for (int i = tweens.Count - 1; i >= 0; i--) {
            if (match(tweens[i])) {
                tweens[i].done = true;
                tweens.RemoveAt(i);
            }
        }
    }

    // True while a tween on this object waits for its delay or runs.
    public static bool isTweening(GameObject gameObject)
    {
        foreach (LTDescr d in tweens) {
            if ((object)d.target == (object)gameObject) {
                return true;
            }
        }
        return false;
    }

    private static LTDescr add(GameObject gameObject, float time, Action onStart, Action<float> onTick)
    {
        if (ticker == null) {
            GameObject go = new GameObject("~LeanTween");
            ticker = go.AddComponent<LeanTweenTicker>();
            UnityEngine.Object.DontDestroyOnLoad(go);
        }
        LTDescr d = new LTDescr();
        d.id = nextId++;
        d.target = gameObject;
        d.time = time;
        d.onStart = onStart;
        d.onTick = onTick;
        tweens.Add(d);
        return d;
    }

    // Called once per frame by the ticker. Tweens added during this pass start next frame.
    internal static void update(float dt)
    {
        LTDescr[] list = tweens.ToArray();
        foreach (LTDescr d in list) {
            if (d.done) {
                continue;
            }
            // A tween whose object was destroyed ends quietly.
            if (d.target == null) {
                d.done = true;
                tweens.Remove(d);
                continue;
            }
            float step = dt;
            if (d.delay > 0f) {
                d.delay -= step;
                if (d.delay > 0f) {
                    continue;
                }
                step = -d.delay;
                d.delay = 0f;
            }
            if (!d.started) {
                d.started = true;
                if (d.onStart != null) {
                    d.onStart();
                }
            }
            d.passed += step;
            d.ratio = d.time <= 0f ? 1f : Math.Min(d.passed / d.time, 1f);
            if (d.onTick != null) {
                d.onTick(ease(d.easeType, d.ratio));
            }
            if (d.ratio >= 1f && !d.done) {
                d.done = true;
                tweens.Remove(d);
                if (d.onComplete != null) {
                    d.onComplete();
                }
            }
        }
    }

    private static float ease(LeanTweenType type, float t)
    {
        const float s = 1.70158f;
        switch (type) {
            case LeanTweenType.easeInBack:
                return t * t * ((s + 1f) * t - s);
            case LeanTweenType.easeOutBack:
                t -= 1f;
                return t * t * ((s + 1f) * t + s) + 1f;
            case LeanTweenType.easeOutExpo:
                return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
            case LeanTweenType.easeOutQuad:
                return -t * (t - 2f);
            default:
                return t;
        }
    }

    private static Vector3 lerpVector3(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }

    private static Color lerpColor(Color a, Color b, float t)
    {
        return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }
}

// The hidden object's script: moves every tween on by the frame's time.
internal class LeanTweenTicker : MonoBehaviour
{
    void Update()
    {
        LeanTween.update(Time.deltaTime);
    }
}
