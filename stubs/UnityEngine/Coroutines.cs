// Stand-in for Unity's coroutine types: Coroutine, WaitForSeconds(Realtime), AsyncOperation.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal object wait;
        internal int frame;
        internal double until;
        internal Coroutine waiter;

        internal Coroutine()
        {
        }
    }

    // Scaled game time.
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // Unscaled time: the stand-in's realtimeSinceStartup, the sum of frame lengths.
    public sealed class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    // Done once its work (a web request on a worker thread) has finished.
    public class AsyncOperation
    {
        private volatile bool finished;

        public bool isDone => finished;

        internal void Finish() => finished = true;
    }
}
