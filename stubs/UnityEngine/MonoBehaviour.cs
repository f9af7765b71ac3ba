// Stand-in for the Unity engine (not Unity): scripts, their timers and coroutines.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Only the IEnumerator forms of StartCoroutine and StopCoroutine exist here; Unity also has
    /// overloads that take a method name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time) { World.AddInvoke(this, methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            World.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke() { World.CancelInvoke(this, null); }

        public void CancelInvoke(string methodName) { World.CancelInvoke(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine); }

        public void StopCoroutine(IEnumerator routine) { World.StopCoroutine(this, routine); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitFor;
        internal double until;
        internal long frame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
