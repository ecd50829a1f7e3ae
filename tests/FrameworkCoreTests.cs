/*
 * Tests the framework half of the program through its scene. In most of them the test starts the
 * scene, reads services through the injection binder, moves time with frames or clicks, and then
 * checks object state, PlayerPrefs and the captured Log. PlayerLoop.Reset stands for a restart of
 * the process, so a value that survives it must have come from storage. Unity objects destroyed by
 * the code under test are checked with == null, because UnityEngine.Object overloads that
 * operator. ProgramTests feeds console input to Example.Program.Main and looks at the scene that
 * the program leaves behind.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CalsaLio.Config;
using CalsaLio.Firebase;
using CalsaLio.Quit;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using CalsaLio.Windows.Windows;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class WindowTests : EngineTest
    {
        /// <summary>
        /// Resolved again on every access, so it always belongs to the scene the current test
        /// started.
        /// </summary>
        private static IWindowModel Model => Get<IWindowModel>();
        private static Image Backdrop => Find("WindowFade").GetComponent<Image>();

        private static void AssertBackdropRightUnder(Window window)
        {
            // Enumerating a Transform yields its children in sibling order, so the backdrop must
            // sit exactly one index below the window.
            var siblings = window.transform.parent.Cast<Transform>().ToList();
            Assert.Equal(siblings.IndexOf(window.transform) - 1, siblings.IndexOf(Backdrop.transform));
        }

        private static T Open<T>() where T : Window
        {
            // Creating and showing at once; the windows opened this way stack in the order the
            // calls are made.
            var window = Get<WindowFactory>().CreateWindow<T>();
            window.Show();
            return window;
        }

        /// <summary>
        /// Fade gives alpha 0.5, blocks input and closes on a backdrop click; Full gives alpha 1
        /// and blocks input, but hideOnFadeClick is false; None gives alpha 0 and no raycast
        /// target, so the click passes through.
        /// </summary>
        [Theory]
        [InlineData(WindowFadeMode.Fade, true, true, 0.5f)]
        [InlineData(WindowFadeMode.Full, true, false, 1f)]
        [InlineData(WindowFadeMode.None, false, true, 0f)]
        public void ShownWindowIsOnTopAndSetsTheBackdrop(WindowFadeMode fadeMode, bool blockInput, bool hideOnFadeClick, float alpha)
        {
            StartScene();
            var window = Get<WindowFactory>().CreateWindow<InfoWindow>();
            window.InitWindow("Title", "Message");
            window.fadeMode = fadeMode;
            window.blockInput = blockInput;
            window.hideOnFadeClick = hideOnFadeClick;
            window.Show();
            // The alpha checks below are made after 0.3 s of frames, about nine of them.
            Frames(0.3f);

            Assert.Same(window, Model.GetTop());
            // FindDeepChild finds nested children by name; "Ok" is set by the window itself, since
            // InitWindow got only a title and a message.
            Assert.Equal(new[] { "Title", "Message", "Ok" },
                new[] { "Title", "Message", "ButtonText" }.Select(n => window.transform.FindDeepChild(n).GetComponent<Text>().text));
            Assert.True(Backdrop.enabled);
            // The third argument compares to 3 decimal places, which absorbs float rounding in the
            // fade.
            Assert.Equal(alpha, Backdrop.color.a, 3);
            Assert.Equal(blockInput, Backdrop.raycastTarget);

            // A backdrop not blocking input lets the click through.
            Click("WindowFade");
            // The window closes only when both flags hold, so only the Fade row expects an empty
            // stack.
            Assert.Equal(blockInput && hideOnFadeClick, Model.GetTop() == null);
        }

        [Fact]
        public void HideOfATypeAndHideTopWindowPopTheStackUnderTheBackdrop()
        {
            StartScene();
            var first = Open<InfoWindow>();
            var quit = Open<QuitWindow>();
            var second = Open<InfoWindow>();
            AssertBackdropRightUnder(second);

            // Both InfoWindows go, including first, which lies under the QuitWindow, so the
            // QuitWindow ends up on top.
            Model.Hide<InfoWindow>();
            // One frame lets Unity carry out the destruction that was queued during the hide.
            Frames(Frame);
            Assert.Same(quit, Model.GetTop());
            // Assert.Null would check the reference, which stays set; == null uses Unity's
            // overload, which is true once the object is destroyed.
            Assert.True(first == null && second == null);
            AssertBackdropRightUnder(quit);

            Model.HideTopWindow();
            Frames(Frame);
            Assert.Null(Model.GetTop());
            Assert.True(quit == null);
        }

        [Fact]
        public void HideKeepingTheWindowStopsItsInputUntilShownAgain()
        {
            StartScene();
            var window = Open<InfoWindow>();
            // With false the window is kept: it leaves the stack and stays active, but its
            // CanvasGroup stops taking input.
            Model.Hide(window, false);
            Frames(Frame);
            Assert.Null(Model.GetTop());
            Assert.True(window != null && window.gameObject.activeSelf);
            Assert.False(window.CanvasGroup.interactable || window.CanvasGroup.blocksRaycasts);

            window.Show();
            Assert.Same(window, Model.GetTop());
            Assert.True(window.CanvasGroup.interactable && window.CanvasGroup.blocksRaycasts);

            // Shown again before the hide's delay is over: it keeps its input.
            Model.Hide(window, false);
            window.Show();
            Frames(Frame);
            Assert.True(window.CanvasGroup.interactable && window.CanvasGroup.blocksRaycasts);
        }

        [Fact]
        public void HideAllEmptiesTheStackAndTurnsTheBackdropOffAfterItsFade()
        {
            StartScene();
            var info = Open<InfoWindow>();
            var quit = Open<QuitWindow>();
            // The hide comes after 0.3 s of fade-in; Frames(0.05f) runs two frames, enough to
            // destroy both windows and stop raycasts while the backdrop is still enabled and
            // fading.
            Frames(0.3f);
            Model.Hide();
            Frames(0.05f);
            Assert.Null(Model.GetTop());
            Assert.True(info == null && quit == null);
            Assert.True(Backdrop.enabled);
            Assert.False(Backdrop.raycastTarget);

            // About seven more frames finish the fade-out, after which the backdrop is disabled
            // with alpha 0.
            Frames(0.2f);
            Assert.False(Backdrop.enabled);
            Assert.Equal(0f, Backdrop.color.a);
        }

        [Fact]
        public void DelayedShowWaitsHiddenAndSkipsAWindowDestroyedMeanwhile()
        {
            StartScene();
            var factory = Get<WindowFactory>();
            var late = factory.CreateWindow<InfoWindow>();
            var gone = factory.CreateWindow<QuitWindow>();
            // The delays are in seconds: late is due after 1 s, and gone after 0.5 s but is
            // destroyed before that.
            Model.Show(late, 1f);
            Model.Show(gone, 0.5f);
            UnityEngine.Object.Destroy(gone.gameObject);
            // At about 0.9 s gone's delay has passed, yet the stack is still empty, so the
            // destroyed window was skipped; late is still waiting inactive.
            Frames(0.9f);
            Assert.False(late.gameObject.activeSelf);
            Assert.Null(Model.GetTop());

            Frames(0.2f);
            // After about 1.1 s in total, late's delay is over and it is active and on top.
            Assert.Same(late, Model.GetTop());
            Assert.True(late.gameObject.activeSelf);
        }

    }

    public class PlayerPrefsTests : EngineTest
    {
        [Serializable]
        public class Profile
        {
            public string name;
            public int level;
        }

        [Fact]
        public void CustomPrefKeepsItsValueAcrossARestart()
        {
            // Profile is marked Serializable so CustomPP can store it; Reset then drops whatever
            // the process had in memory.
            new CustomPP<Profile>("profile").Value = new Profile { name = "Ann", level = 4 };
            PlayerLoop.Reset();

            var profile = new CustomPP<Profile>("profile").Value;
            // Comparing tuples checks both fields in one assertion.
            Assert.Equal(("Ann", 4), (profile.name, profile.level));
        }
    }

    public class ImageCacheTests : EngineTest
    {
        // PNG signature and IHDR chunk: 3 x 2 pixels.
        private static readonly byte[] Png =
            { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 3, 0, 0, 0, 2, 8, 6, 0, 0, 0 };

        private static string NewUrl(bool write)
        {
            // A unique .png path under the temporary folder; with write false the URL points to a
            // file that does not exist yet.
            var path = Path.Combine(Path.GetTempPath(), "calsalio-tests", Guid.NewGuid().ToString("N") + ".png");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (write)
                File.WriteAllBytes(path, Png);
            return new Uri(path).AbsoluteUri;
        }

        private static void WaitFor(Func<bool> done)
        {
            // Polls at most 1000 times with a 2 ms sleep and one frame each; on timeout it returns
            // quietly and the assertions after it fail instead.
            for (var i = 0; i < 1000 && !done(); i++)
            {
                Thread.Sleep(2);
                PlayerLoop.RunFrame(Frame);
            }
        }

        // A new process: ImageCache's per-url memory and PlayerPrefs' cache are gone.
        private static void Restart()
        {
            // imageCaches is private and static; it is cleared through the non-generic IDictionary
            // so its element types need not be named here.
            var caches = typeof(ImageCache).GetField("imageCaches", BindingFlags.NonPublic | BindingFlags.Static);
            ((IDictionary)caches.GetValue(null)).Clear();
            PlayerLoop.Reset();
        }

        [Fact]
        public void LoadDownloadsAndSavesThenReadsTheCacheAndForgetsALostFile()
        {
            var url = NewUrl(true);
            Sprite downloaded = null, cached = null;
            ImageCache.Load(url, sprite => downloaded = sprite);
            WaitFor(() => downloaded != null);
            Assert.Equal((3, 2), (downloaded.texture.width, downloaded.texture.height));

            // With the source file gone, the load after the restart can only succeed from the
            // saved copy.
            File.Delete(new Uri(url).LocalPath);
            Restart();
            ImageCache.Load(url, sprite => cached = sprite);
            // Checked without WaitFor, so the cached load has already called back before Load
            // returns.
            Assert.Equal((3, 2), (cached.texture.width, cached.texture.height));
            Assert.Contains("Loading texture from path", Log);

            // PlayerPrefs holds the saved copy's file path under the URL; deleting that file
            // leaves an entry that points nowhere.
            File.Delete(UnityEngine.PlayerPrefs.GetString(url));
            Restart();
            var failed = false;
            ImageCache.Load(url, null, () => failed = true);
            // onError has run by the time Load returns, and the stale key has been removed.
            Assert.True(failed);
            Assert.False(UnityEngine.PlayerPrefs.HasKey(url));
        }

        [Fact]
        public void LoadOfAMissingImageCallsOnErrorAndTriesAgainAtTheNextLoad()
        {
            var url = NewUrl(false);
            var failed = false;
            Sprite loaded = null;
            ImageCache.Load(url, null, () => failed = true);
            WaitFor(() => failed);
            Assert.True(failed);

            // The file is written only after the failure; this load succeeding shows that the
            // failure was not remembered for the URL.
            File.WriteAllBytes(new Uri(url).LocalPath, Png);
            ImageCache.Load(url, sprite => loaded = sprite);
            WaitFor(() => loaded != null);
            Assert.NotNull(loaded);
        }
    }

    public class FrameworkUtilsTests : EngineTest
    {
        [Theory]
        [InlineData("com.calsalio.bouncer", "bouncer")]
        [InlineData("com.calsalio.", "Unknown")]
        public void GameNameComesFromTheBundleIdOnce(string identifier, string gameName)
        {
            Environment.SetEnvironmentVariable("UNITY_IDENTIFIER", identifier);
            Assert.Equal(gameName, GameName.FromBundleID);
            Environment.SetEnvironmentVariable("UNITY_IDENTIFIER", "com.calsalio.other");
            // Changing the identifier does not change the result, because the first value is
            // cached; the base constructor empties that cache so each case starts over.
            Assert.Equal(gameName, GameName.FromBundleID);
        }

        [Fact]
        public void PauseManagerRaisesPauseAndFocusFromTheApplicationMessages()
        {
            var events = "";
            // Kept in a variable so the same delegate can be removed; after removal the second
            // pause message adds nothing, which leaves exactly "pause True;focus False".
            UnityAction<bool> onPause = paused => events += "pause " + paused + ";";
            PauseManager.OnPause += onPause;
            PauseManager.OnFocus += focused => events += "focus " + focused;
            PlayerLoop.SendApplicationPause(true);
            PlayerLoop.SendApplicationFocus(false);
            PauseManager.OnPause -= onPause;
            PlayerLoop.SendApplicationPause(false);
            Assert.Equal("pause True;focus False", events);
        }

        [Fact]
        public void HSingletonMakesOneInstanceAndReportsExtraOnes()
        {
            // Instance makes the component when none exists, and later calls return that same one.
            var made = PauseManager.Instance;
            Assert.Same(made, PauseManager.Instance);

            PlayerLoop.Reset();
            var first = new GameObject("First").AddComponent<PauseManager>();
            new GameObject("Second").AddComponent<PauseManager>();
            // After Reset, the first component added becomes Instance; the second does not replace
            // it and only leads to the error in Log.
            Assert.Same(first, PauseManager.Instance);
            Assert.Contains("Error: More than 1 instance of singleton class!", Log);
        }
    }

    public class FirebaseTests : EngineTest
    {
        [Fact]
        public void StartCreatesTheAppOnceAndResetLetsItBeTakenAgain()
        {
            StartScene();
            var app = HFirebaseApp.Instance;
            Assert.NotNull(app);

            // A second Create only logs an error and keeps the first app.
            HFirebaseApp.Create(Get<IConfigService>().GetConfig<FirebaseConfig>());
            Assert.Contains("Error: [HFirebaseApp] FirebaseApp already exists.", Log);
            Assert.Same(app, HFirebaseApp.Instance);

            HFirebaseApp.Reset();
            Assert.Null(HFirebaseApp.Instance);
            // Reading Instance after Reset gives null and logs that the app must be created first.
            Assert.Contains("It needs to be created first", Log);
            HFirebaseApp.Create(Get<IConfigService>().GetConfig<FirebaseConfig>());
            // After Reset, Create hands back the same app object that existed before.
            Assert.Same(app, HFirebaseApp.Instance);
        }
    }

    public class ProgramTests : EngineTest
    {
        // The program opens no InfoWindow itself: this opens one through its WindowFactory at the first read.
        private sealed class InputAfterAnInfoWindow : StringReader
        {
            public InfoWindow Window;

            public InputAfterAnInfoWindow(string input) : base(input)
            {
            }

            public override string ReadLine()
            {
                // Opens the window once, at the first read; Get needs the program's context, so
                // this depends on Main building the scene before it reads input.
                if (Window is null)
                {
                    Window = Get<WindowFactory>().CreateWindow<InfoWindow>();
                    Window.Show();
                }
                return base.ReadLine();
            }
        }

        [Fact]
        public void ProgramClosesAnInfoWindowByAClick()
        {
            // Two command lines: a click on the close button, then a 0.2 s wait.
            var input = new InputAfterAnInfoWindow("click InfoCloseButton\nwait 0.2\n");
            Console.SetIn(input);
            Example.Program.Main();
            Assert.Contains("[Host] Click InfoCloseButton", Log);
            Assert.Contains("[Audio] PlayOneShot ButtonClick", Log);
            Assert.Null(Get<IWindowModel>().GetTop());
            // Unity's == shows that the window opened at the first read has been destroyed by the
            // click.
            Assert.True(input.Window == null);
        }
    }
}
