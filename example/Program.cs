using System;
using System.Globalization;
using CalsaLio.API;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The example host: does the engine's part. It builds the scene, runs frames and takes its input
    /// from standard input, one line each: "click NAME" (a click on the active object of that name),
    /// "tap" (a touch on the screen), "dev LABEL" (the dev menu's action of that label) and "wait SECONDS"
    /// (frames of that much time). At the end of input it quits the application.
    /// </summary>
    public static class Program
    {
        private const float FrameTime = 1f / 30f;

        public static void Main()
        {
            Scene.Build();
            PlayerLoop.RunFrame(FrameTime);

            string line;
            while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
            {
                var parts = line.Trim().Split(' ', 2);
                if (parts[0] == "click" && parts.Length == 2)
                    Click(parts[1].Trim());
                else if (parts[0] == "tap" && parts.Length == 1)
                    Tap();
                else if (parts[0] == "dev" && parts.Length == 2)
                    Dev(parts[1].Trim());
                else if (parts[0] == "wait" && parts.Length == 2
                         && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                    Wait(seconds);
                else if (parts[0].Length > 0)
                    Debug.LogWarning("[Host] Unknown input: " + line);
            }

            Debug.Log("[Host] Quit");
            PlayerLoop.SendApplicationQuit();
        }

        private static void Click(string name)
        {
            var target = GameObject.Find(name);
            if (target == null)
            {
                Debug.LogWarning("[Host] No active object named " + name);
                return;
            }

            Debug.Log("[Host] Click " + name);
            PlayerLoop.Click(target);
            PlayerLoop.RunFrame(FrameTime);
        }

        /// <summary>A touch that begins for one frame, then a frame without it.</summary>
        public static void Tap()
        {
            Debug.Log("[Host] Tap");
            Input.SetTouches(new Touch { phase = TouchPhase.Began });
            PlayerLoop.RunFrame(FrameTime);
            Input.SetTouches();
            PlayerLoop.RunFrame(FrameTime);
        }

        private static void Dev(string label)
        {
            if (!HApi.Development.CustomDevActions.TryGetValue(label, out var action))
            {
                Debug.LogWarning("[Host] No dev action " + label);
                return;
            }

            Debug.Log("[Host] Dev " + label);
            action();
            PlayerLoop.RunFrame(FrameTime);
        }

        private static void Wait(float seconds)
        {
            for (var time = 0f; time < seconds; time += FrameTime)
                PlayerLoop.RunFrame(FrameTime);
        }
    }
}
