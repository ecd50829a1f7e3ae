/*
 * Static shortcut to Unity's Application.platform for the running platform.
 */
using UnityEngine;

namespace CalsaLio.Utils
{
    public static class ApplicationUtil
    {
        public static RuntimePlatform Platform => Application.platform;
    }
}
