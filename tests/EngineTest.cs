/*
 * Prepares an isolated world for each test and gives the tests their driving and reading helpers.
 * The constructor points persistent data at a new temporary folder and clears platform and
 * identifier through environment variables. It then resets the player loop and the store, and uses
 * reflection to null the program's static singletons and the cached game name. After that it sends
 * Console output into a StringWriter, which the tests read back as Log; Dispose resets the loop
 * and store again and puts the saved console writer back. The helpers step time in fixed frames of
 * 1/30 s and read services from the first context's injection binder, so they need a started
 * scene.
 */
using System;
using System.IO;
using System.Reflection;
using CalsaLio.Firebase;
using CalsaLio.Purchases.Implementation.Models;
using CalsaLio.Utils;
using Example;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Tests
{
    /// <summary>
    /// Each test starts on a fresh engine stand-in, an empty data folder and an unpaid store; the
    /// program's scene is the example host's. Debug output is kept in Log.
    /// </summary>
    public abstract class EngineTest : IDisposable
    {
        protected const float Frame = 1f / 30f;
        private readonly StringWriter log = new StringWriter();
        private readonly TextWriter console = Console.Out;

        protected EngineTest()
        {
            // A new GUID folder per test keeps one test's saved files from reaching another; the
            // folder is only named here, not created.
            var data = Path.Combine(Path.GetTempPath(), "calsalio-tests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data);
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
            Environment.SetEnvironmentVariable("UNITY_IDENTIFIER", null);
            PlayerLoop.Reset();
            StandInStore.Reset();
            // Static state of the program that a process keeps between scenes.
            ClearStatic(typeof(PurchasesModel), "storeController", "storeExtensionProvider");
            ClearStatic(typeof(HFirebaseApp), "instance");
            ClearStatic(typeof(HFirebaseAuth), "instance");
            ClearStatic(typeof(HFirebaseDatabase), "instance");
            typeof(GameName).GetField("cachedGameName", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
            // Redirected last, so Log holds only what the test itself produces; the writer it
            // replaces is kept in console for Dispose.
            Console.SetOut(log);
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
            StandInStore.Reset();
            Console.SetOut(console);
        }

        protected string Log => log.ToString();

        protected static Scene StartScene()
        {
            var scene = Scene.Build();
            // Runs one frame after the build, so the scene has had its first frame before a test
            // reads it.
            PlayerLoop.RunFrame(Frame);
            return scene;
        }

        /// <summary>
        /// Goes through Context.firstContext, which stays null until a scene has started, so call
        /// this only after StartScene or Program.Main.
        /// </summary>
        protected static T Get<T>() => Context.firstContext.injectionBinder.GetInstance<T>();

        protected static GameObject Find(string name) => GameObject.Find(name);

        protected static void Click(string name)
        {
            var target = GameObject.Find(name);
            if (target == null)
                throw new InvalidOperationException("No active object named " + name);
            // Frames do not run between a click and the next lookup, so the helper runs one frame
            // itself after clicking.
            PlayerLoop.Click(target);
            PlayerLoop.RunFrame(Frame);
        }

        protected static void Tap() => Program.Tap();

        protected static void Frames(float seconds)
        {
            // The loop runs while the summed time is below seconds: Frames(Frame) runs one frame,
            // and Frames(0.05f) runs two (0 and 0.033 pass, 0.067 stops).
            for (var time = 0f; time < seconds; time += Frame)
                PlayerLoop.RunFrame(Frame);
        }

        private static void ClearStatic(Type type, params string[] names)
        {
            // GetField returns null for a name that does not exist, so a renamed field makes the
            // constructor throw a NullReferenceException.
            foreach (var name in names)
                type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }
}
