// Stand-in for the iTween tweening plug-in (not iTween): FadeTo and FadeFrom change the alpha of the
// SpriteRenderers of an object and its children, and MoveTo moves an object, over scaled frames.
// A new fade or move on an object replaces the one running or waiting there; on an object that is
// not active, it waits as its component until the object is active.
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    GameObject target;
    bool move;
    float time;
    float elapsed;
    bool stopped;
    bool begun;
    float? fromAlpha;
    float? toAlpha;
    SpriteRenderer[] renderers;
    float[] from;
    float[] to;
    Vector3 start;
    Vector3 end;

    public static void FadeTo(GameObject target, float alpha, float time) { Launch(target, false, time, null, alpha, Vector3.zero); }

    // From the given alpha back to the current one.
    public static void FadeFrom(GameObject target, float alpha, float time) { Launch(target, false, time, alpha, null, Vector3.zero); }

    public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, true, time, null, null, position); }

    static void Launch(GameObject target, bool move, float time, float? fromAlpha, float? toAlpha, Vector3 end)
    {
        foreach (Component c in target.components)
            if (c is iTween old && old.move == move && !old.stopped) old.Finish();
        bool waits = !target.activeInHierarchy;
        iTween tween = time <= 0f && !waits ? new iTween() : target.AddComponent<iTween>();
        tween.target = target;
        tween.move = move;
        tween.time = time;
        tween.fromAlpha = fromAlpha;
        tween.toAlpha = toAlpha;
        tween.end = end;
        if (!waits) tween.Begin();
    }

    void Begin()
    {
        begun = true;
        if (move)
            start = target.transform.position;
        else
        {
            List<SpriteRenderer> found = new List<SpriteRenderer>();
            Collect(target.transform, found);
            renderers = found.ToArray();
            from = new float[found.Count];
            to = new float[found.Count];
            for (int i = 0; i < found.Count; i++)
            {
                from[i] = fromAlpha ?? found[i].color.a;
                to[i] = toAlpha ?? found[i].color.a;
            }
        }
        Apply(time <= 0f ? 1f : 0f);
    }

    static void Collect(Transform t, List<SpriteRenderer> found)
    {
        SpriteRenderer r = t.GetComponent<SpriteRenderer>();
        if (r != null) found.Add(r);
        foreach (Transform child in t) Collect(child, found);
    }

    void Apply(float t)
    {
        if (move)
            target.transform.position = Vector3.Lerp(start, end, t);
        else
            for (int i = 0; i < renderers.Length; i++)
            {
                if (renderers[i] == null) continue;
                Color c = renderers[i].color;
                c.a = from[i] + (to[i] - from[i]) * t;
                renderers[i].color = c;
            }
        if (t >= 1f && gameObject != null) Finish();
    }

    void Finish()
    {
        stopped = true;
        Destroy(this);
    }

    void Update()
    {
        if (stopped) return;
        if (!begun) { Begin(); return; }
        elapsed += Time.deltaTime;
        Apply(Mathf.Clamp01(elapsed / time));
    }
}
