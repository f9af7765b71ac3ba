// Stand-in for the Unity engine (not Unity): the live objects and the frame loop that runs their
// scripts as Unity would (Awake, Start, FixedUpdate, Update, Invoke, coroutines, Destroy, scenes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Holds the live objects, clock, input and pending work, and drives one frame per call to
    /// Frame. Within a frame, scripts get Start, FixedUpdate and Update through reflection, then
    /// due Invoke calls, timed destroys and coroutines run, and destroys and scene changes are
    /// applied last. Reset clears objects, timers, input and errors for a new scene.
    /// </summary>
    internal static class World
    {
        /// <summary>
        /// Each Frame advances time by this fixed 0.02 s times timeScale and runs FixedUpdate
        /// exactly once, whereas Unity's frame time varies and Unity runs FixedUpdate zero or more
        /// times per frame.
        /// </summary>
        internal const float FrameSeconds = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string sceneName = "main";
        internal static long frame;
        internal static double scaledTime;
        internal static float timeScale = 1f;
        internal static float deltaTime;
        internal static System.Random random = new System.Random(1);

        internal static Vector3 mousePosition;
        internal static bool mouseHeld;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();

        internal static readonly List<string> openedUrls = new List<string>();
        internal static bool quitting;
        internal static int vibrations;
        internal static readonly List<Exception> errors = new List<Exception>();

        sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float repeat;
            internal long seq;
        }

        static readonly List<Invocation> invokes = new List<Invocation>();
        static long invokeSeq;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<double, Object>> delayedDestroys = new List<KeyValuePair<double, Object>>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static string pendingScene;
        static AsyncOperation pendingAsync;
        static string pendingAsyncScene;
        static bool endOfFrame;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static void Reset(string scene)
        {
            foreach (GameObject go in objects.ToList()) Remove(go);
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            delayedDestroys.Clear();
            pendingDestroy.Clear();
            pendingScene = null;
            pendingAsync = null;
            sceneName = scene;
            frame = 0;
            scaledTime = 0;
            timeScale = 1f;
            deltaTime = 0f;
            random = new System.Random(1);
            mouseHeld = false;
            keysDown.Clear();
            keysNext.Clear();
            openedUrls.Clear();
            quitting = false;
            vibrations = 0;
            errors.Clear();
        }

        // ---- one frame ----

        internal static void Frame()
        {
            frame++;
            deltaTime = FrameSeconds * timeScale;
            scaledTime += deltaTime;
            keysDown.Clear();
            keysDown.UnionWith(keysNext);
            keysNext.Clear();
            AdvanceAsync();

            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started || !b.awoken || !b.enabled || !b.go.live) continue;
                b.started = true;
                object r = Call(b, "Start", null, false);
                if (r is IEnumerator routine) StartCoroutine(b, routine);
            }
            if (timeScale > 0f)
            {
                foreach (MonoBehaviour b in Behaviours())
                    if (b.started && b.enabled && b.go.live) Call(b, "FixedUpdate", null, false);
                // Movement only adds velocity times deltaTime to the position, with no gravity,
                // collisions or drag, unlike Unity's 2D physics.
                foreach (GameObject go in objects.ToList())
                {
                    if (!go.live) continue;
                    Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                    if ((object)body != null) go.transform.position += (Vector3)body.velocity * deltaTime;
                }
            }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled && b.go.live) Call(b, "Update", null, false);

            RunInvokes();
            foreach (KeyValuePair<double, Object> d in delayedDestroys)
                if (d.Key <= scaledTime + 1e-6) pendingDestroy.Add(d.Value);
            delayedDestroys.RemoveAll(d => d.Key <= scaledTime + 1e-6);
            RunCoroutines();
            endOfFrame = true;
            RunCoroutines();
            endOfFrame = false;
            FlushDestroy();
            LoadPendingScene();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b && !b.destroyed) list.Add(b);
            return list;
        }

        // ---- messages ----

        static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            string key = type.FullName + "." + name + (withArg ? "/1" : "/0");
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
                if (candidates.Length == 0) continue;
                found = candidates.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? candidates[0];
                break;
            }
            methods[key] = found;
            return found;
        }

        internal static object Call(MonoBehaviour b, string name, object arg, bool withArg)
        {
            MethodInfo m = FindMethod(b.GetType(), name, withArg);
            if (m == null) return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e, b.GetType().Name + "." + name);
                return null;
            }
        }

        internal static void Report(Exception e, string where)
        {
            errors.Add(e);
            Console.Error.WriteLine(e.GetType().Name + " in " + where + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        internal static void Send(GameObject go, string name, object arg, bool withArg)
        {
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour b && !b.destroyed) Call(b, name, arg, withArg);
        }

        // ---- creation and activation ----

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b && c.go.live) Awake(b);
        }

        static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake", null, false);
        }

        static void AwakeTree(GameObject go)
        {
            if (!go.live) return;
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour b && !b.destroyed && go.live) Awake(b);
            foreach (Transform child in go.transform.children.ToList()) AwakeTree(child.go);
        }

        /// <summary>
        /// Activation wakes scripts that have not yet run Awake but sends no OnEnable, and
        /// deactivation sends no OnDisable, both of which Unity sends. As in Unity, coroutines
        /// whose owner is no longer active in the hierarchy are stopped.
        /// </summary>
        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now && !was) AwakeTree(go);
            if (was && !now)
                foreach (Coroutine co in coroutines.ToList())
                    if (!co.owner.go.activeInHierarchy) Stop(co);
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).go;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = position ?? source.transform.position;
            clone.transform.localRotation = rotation ?? source.transform.rotation;
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) Remap(c, map);
            AwakeTree(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.name);
            clone.active = source.active;
            clone.tag = source.tag;
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)c.ShallowCopy();
                copy.go = clone;
                if (copy is MonoBehaviour b) { b.awoken = false; b.started = false; }
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childClone = CloneTree(child.go, map);
                childClone.transform.parentT = clone.transform;
                clone.transform.children.Add(childClone.transform);
            }
            return clone;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o)
                    {
                        if (map.TryGetValue(o, out Object to)) f.SetValue(c, to);
                    }
                    else if (v is Array array)
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object to)) copy.SetValue(to, i);
                        f.SetValue(c, copy);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        IList copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list)
                            copy.Add(e is Object eo && map.TryGetValue(eo, out Object to) ? to : e);
                        f.SetValue(c, copy);
                    }
                }
            }
        }

        // ---- destruction and scenes ----

        internal static void Destroy(Object obj, float t)
        {
            // Destroying a Transform or an asset is silently ignored here, while Unity logs an
            // error for both.
            if ((object)obj == null || obj.destroyed || obj is Transform) return;
            GameObject go = obj as GameObject ?? ((Component)obj).go;
            if (go.isAsset) return;
            if (t > 0f) delayedDestroys.Add(new KeyValuePair<double, Object>(scaledTime + t, obj));
            else pendingDestroy.Add(obj);
        }

        static void FlushDestroy()
        {
            for (int i = 0; i < pendingDestroy.Count; i++)
            {
                Object obj = pendingDestroy[i];
                if (obj.destroyed) continue;
                if (obj is GameObject go) Remove(go);
                else if (obj is Component c) RemoveComponent(c);
            }
            pendingDestroy.Clear();
        }

        // Destroyed objects equal null and so each other: lists drop items by reference.
        internal static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = list.FindIndex(x => ReferenceEquals(x, item));
            if (i >= 0) list.RemoveAt(i);
        }

        static void Remove(GameObject go)
        {
            if ((object)go.transform.parentT != null) RemoveRef(go.transform.parentT.children, go.transform);
            go.transform.parentT = null;
            RemoveTree(go);
        }

        static void RemoveTree(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList()) RemoveTree(child.go);
            foreach (Component c in go.components.ToList()) RemoveComponent(c);
            go.destroyed = true;
            RemoveRef(objects, go);
        }

        /// <summary>
        /// The component is marked and detached without any OnDisable or OnDestroy message, which
        /// Unity sends to a destroyed script.
        /// </summary>
        static void RemoveComponent(Component c)
        {
            c.destroyed = true;
            if (!(c is Transform)) RemoveRef(c.go.components, c);
            if (c is MonoBehaviour b)
            {
                invokes.RemoveAll(i => ReferenceEquals(i.owner, b));
                foreach (Coroutine co in coroutines.ToList())
                    if (ReferenceEquals(co.owner, b)) Stop(co);
            }
        }

        internal static void LoadScene(string name) { pendingScene = name; }

        /// <summary>
        /// Scene names come from the non-empty, trimmed lines of scenes.txt next to the program
        /// rather than from build settings. AdvanceAsync raises progress by 0.3 each frame up to
        /// 0.9, so the load is queued on the third frame (0.3, 0.6, 0.9). It is applied at the end
        /// of that frame, when progress becomes 1 and isDone becomes true.
        /// </summary>
        internal static AsyncOperation LoadSceneAsync(int index)
        {
            string[] scenes = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "scenes.txt"))
                .Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
            pendingAsync = new AsyncOperation();
            pendingAsyncScene = scenes[index];
            return pendingAsync;
        }

        static void AdvanceAsync()
        {
            if (pendingAsync == null) return;
            pendingAsync.progress = Math.Min(0.9f, pendingAsync.progress + 0.3f);
            if (pendingAsync.progress >= 0.9f) pendingScene = pendingAsyncScene;
        }

        static void LoadPendingScene()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToList())
                if ((object)go.transform.parentT == null && !go.keep && !go.asset && !go.destroyed) Remove(go);
            sceneName = name;
            if (pendingAsync != null)
            {
                pendingAsync.progress = 1f;
                pendingAsync.isDone = true;
                pendingAsync = null;
            }
            SceneManager.Loaded(name);
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = scaledTime + time, repeat = repeat, seq = invokeSeq++ });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            List<Invocation> due = invokes.Where(i => i.due <= scaledTime + 1e-6).OrderBy(i => i.due).ThenBy(i => i.seq).ToList();
            foreach (Invocation i in due)
            {
                if (!invokes.Contains(i)) continue;
                if (i.repeat > 0f) i.due += i.repeat;
                else invokes.Remove(i);
                if (FindMethod(i.owner.GetType(), i.method, false) == null)
                    Report(new MissingMethodException(i.owner.GetType().Name, i.method), "Invoke");
                else Call(i.owner, i.method, null, false);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.go.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in coroutines.ToList())
                if (ReferenceEquals(co.owner, owner) && ReferenceEquals(co.routine, routine)) Stop(co);
        }

        static void Stop(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        static void Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { Stop(co); return; }
            }
            catch (Exception e)
            {
                Report(e, co.owner.GetType().Name + " coroutine");
                Stop(co);
                return;
            }
            object w = co.routine.Current;
            co.frame = frame;
            co.waitFor = w;
            if (w is WaitForSeconds s) co.until = scaledTime + s.seconds;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done) continue;
                object w = co.waitFor;
                bool ready;
                // Any yielded value other than WaitForEndOfFrame and WaitForSeconds, including
                // null and a nested coroutine, resumes in the next frame's pass, whereas Unity
                // makes a yielded Coroutine or custom yield instruction wait until it finishes.
                if (w is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame || co.frame >= frame) ready = false;
                else if (w is WaitForSeconds) ready = scaledTime >= co.until - 1e-6;
                else ready = true;
                if (ready) Step(co);
            }
        }
    }
}
