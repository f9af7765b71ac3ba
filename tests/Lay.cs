using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Lays out a scene's named objects as the scene file would, and the prefabs the Inspector fills.
/// </summary>
static class Lay
{
    /// <summary>An empty world in the named scene, saving into a new temporary folder.</summary>
    public static void Scene(string name)
    {
        Host.Reset(name);
        Host.DataPath = Path.Combine(Path.GetTempPath(), "maybay_tests", Guid.NewGuid().ToString("N"));
    }

    /// <summary>The object at "root/child/...", made where missing.</summary>
    public static GameObject Obj(string path) { return Under(null, path); }

    public static GameObject Under(GameObject parent, string path)
    {
        Transform t = parent == null ? null : parent.transform;
        foreach (string part in path.Split('/'))
        {
            Transform next = t == null ? GameObject.Find(part)?.transform : t.Find(part);
            if (next == null)
            {
                GameObject go = new GameObject(part);
                if (t != null) go.transform.parent = t;
                next = go.transform;
            }
            t = next;
        }
        return t.gameObject;
    }

    /// <summary>Adds a script with its Inspector fields set before Awake runs.</summary>
    public static T Script<T>(GameObject go, Action<T> inspector = null) where T : MonoBehaviour, new()
    {
        bool active = go.activeSelf;
        go.SetActive(false);
        T script = go.AddComponent<T>();
        if (inspector != null) inspector(script);
        go.SetActive(active);
        return script;
    }

    public static T Script<T>(string path, Action<T> inspector = null) where T : MonoBehaviour, new()
    {
        return Script(Obj(path), inspector);
    }

    public static AudioSource Sound(string path) { return Obj(path).AddComponent<AudioSource>(); }

    /// <summary>A tappable object: a Collider2D and click_main.</summary>
    public static GameObject Button(string path)
    {
        GameObject go = Obj(path);
        go.AddComponent<Collider2D>();
        go.AddComponent<click_main>();
        return go;
    }

    public static GameObject Hidden(string path)
    {
        GameObject go = Obj(path);
        go.SetActive(false);
        return go;
    }

    /// <summary>A prefab (an asset, not in the scene) with the given child paths.</summary>
    public static GameObject Prefab(string name, params string[] children)
    {
        GameObject go = Host.Prefab(new GameObject(name));
        foreach (string child in children) Under(go, child);
        return go;
    }
}
