// Stand-in for the LeanTween tweening library (not served here): scale(...).setEase(easeOutBounce) moves an object's localScale to a target over a time, bouncing in, through the engine's frames.
using UnityEngine;

public enum LeanTweenType { easeOutBounce }

public static class LeanTween
{
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        LTDescr tween = gameObject.AddComponent<LTDescr>();
        tween.Desde = gameObject.transform.localScale;
        tween.Hasta = to;
        tween.Duracion = time;
        return tween;
    }
}

// The running tween: a component on the tweened object that removes itself when done.
public class LTDescr : MonoBehaviour
{
    internal Vector3 Desde, Hasta;
    internal float Duracion, Pasado;

    // easeOutBounce is the only curve served.
    public LTDescr setEase(LeanTweenType ease) { return this; }

    void Update()
    {
        Pasado += Time.deltaTime;
        float t = Duracion > 0 ? System.Math.Min(Pasado / Duracion, 1f) : 1f;
        transform.localScale = Desde + (Hasta - Desde) * Rebote(t);
        if (t >= 1f) Destroy(this);
    }

    // Bounces in: four parabolic arcs, each lower, ending at 1.
    static float Rebote(float t)
    {
        const float k = 7.5625f, d = 2.75f;
        if (t < 1f / d) return k * t * t;
        if (t < 2f / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
        t -= 2.625f / d;
        return k * t * t + 0.984375f;
    }
}
