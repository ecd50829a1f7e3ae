/*
 * Config asset holding one serializable group of rate-window settings. The group is created at
 * declaration, so it exists before serialization fills it.
 */
using System;

using CalsaLio.Config;

namespace CalsaLio.GameplayUI.Rater.Implementation
{
    public class RaterConfig : AbstractConfig
    {
        public Window WindowConfig = new Window();

        [Serializable]
        public class Window
        {
            public int BeforeFirstShow;
            public int GamesBetweenNextShow;
            public float MinScorePortionForNextShow;
        }
    }
}
