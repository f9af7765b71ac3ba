// Stand-in for the iTween tweening plug-in (not iTween): FadeTo and FadeFrom change the alpha of the
// SpriteRenderers of an object and its children, and MoveTo moves an object, over scaled frames.
// A new fade or move on an object replaces the one running there.
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    GameObject target;
    bool move;
    float time;
    float elapsed;
    bool stopped;
    SpriteRenderer[] renderers;
    float[] from;
    float[] to;
    Vector3 start;
    Vector3 end;

    public static void FadeTo(GameObject target, float alpha, float time) { Fade(target, null, alpha, time); }

    // From the given alpha back to the current one.
    public static void FadeFrom(GameObject target, float alpha, float time) { Fade(target, alpha, null, time); }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        iTween tween = Launch(target, true, time);
        tween.start = target.transform.position;
        tween.end = position;
        tween.Apply(time <= 0f ? 1f : 0f);
    }

    static void Fade(GameObject target, float? fromAlpha, float? toAlpha, float time)
    {
        List<SpriteRenderer> found = new List<SpriteRenderer>();
        Collect(target.transform, found);
        iTween tween = Launch(target, false, time);
        tween.renderers = found.ToArray();
        tween.from = new float[found.Count];
        tween.to = new float[found.Count];
        for (int i = 0; i < found.Count; i++)
        {
            tween.from[i] = fromAlpha ?? found[i].color.a;
            tween.to[i] = toAlpha ?? found[i].color.a;
        }
        tween.Apply(time <= 0f ? 1f : 0f);
    }

    static void Collect(Transform t, List<SpriteRenderer> found)
    {
        SpriteRenderer r = t.GetComponent<SpriteRenderer>();
        if (r != null) found.Add(r);
        foreach (Transform child in t) Collect(child, found);
    }

    static iTween Launch(GameObject target, bool move, float time)
    {
        foreach (Component c in target.components)
            if (c is iTween old && old.move == move && !old.stopped) old.Finish();
        iTween tween = time <= 0f ? new iTween() : target.AddComponent<iTween>();
        tween.target = target;
        tween.move = move;
        tween.time = time;
        return tween;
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
        elapsed += Time.deltaTime;
        Apply(Mathf.Clamp01(elapsed / time));
    }
}
