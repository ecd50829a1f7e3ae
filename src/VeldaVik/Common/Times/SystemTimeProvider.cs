using VeldaVik.Common.Times;
using UnityEngine;

namespace VeldaVik.Common.Times
{
    public class SystemTimeProvider : ITimeProvider
    {
        /// <summary>
        /// Milliseconds of local time, not UTC.
        /// </summary>
        public long CurrentTime => System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;
    }
}
