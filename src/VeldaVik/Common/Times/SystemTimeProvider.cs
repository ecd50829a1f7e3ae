using VeldaVik.Common.Times;
using UnityEngine;

namespace VeldaVik.Common.Times
{
    public class SystemTimeProvider : ITimeProvider
    {
        /// <summary>
        /// Ticks are 100 ns, so dividing by 10000 gives milliseconds of local time, not UTC.
        /// </summary>
        public long CurrentTime => System.DateTime.Now.Ticks / 10000;
    }
}
