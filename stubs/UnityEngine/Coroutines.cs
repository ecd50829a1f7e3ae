// Stand-in for Unity's coroutine types: YieldInstruction, Coroutine, WaitForSeconds(Realtime), CustomYieldInstruction, AsyncOperation.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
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
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    // Unscaled time: the stand-in's realtimeSinceStartup, the sum of frame lengths.
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly double until;

        public WaitForSecondsRealtime(float time) => until = PlayerLoop.realtime + time;

        public override bool keepWaiting => PlayerLoop.realtime < until - PlayerLoop.Eps;
    }

    public abstract class AsyncOperation : YieldInstruction
    {
        public abstract bool isDone { get; }
    }
}
