// Stand-in for Unity's player loop (stand-in only API): frames, messages by reflection, coroutines, deferred Destroy
// and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private const double Eps = 1e-5;
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static double time, realtime, fixedTime;
        internal static bool InFrame;

        // One frame: a pending scene load, Start for behaviours not started, FixedUpdate once for each fixed step of game time
        // the frame holds (deltaTime reads the fixed step there), Update, coroutines, then the deferred Destroy calls.
        public static void RunFrame(float seconds)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            realtime += seconds;
            SceneManagement.SceneManager.LoadPending();
            InFrame = true;
            try
            {
                behaviours.RemoveAll(b => b.destroyed);
                var frame = behaviours.ToArray();
                foreach (var b in frame)
                {
                    if (b.enableSent && !b.started && !b.destroyed)
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
                }
                // The fixed steps are not capped, so a long frame runs FixedUpdate many times,
                // while Unity limits the game time a frame may add by Time.maximumDeltaTime.
                for (; fixedTime + Time.fixedDeltaTime <= time + Eps; fixedTime += Time.fixedDeltaTime)
                {
                    Time.deltaTime = Time.fixedDeltaTime;
                    SendToStarted(frame, "FixedUpdate");
                }
                Time.deltaTime = seconds * Time.timeScale;
                SendToStarted(frame, "Update");
                // Unity sends LateUpdate after this coroutine step; this loop sends no LateUpdate.
                foreach (var co in coroutines.ToArray())
                {
                    if (!co.done && Ready(co)) Step(co);
                }
            }
            finally
            {
                InFrame = false;
            }
            while (pendingDestroy.Count > 0)
            {
                var o = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                o.DestroyNow();
            }
        }

        // Destroys every object and puts time, Application's recordings, input and PlayerPrefs' cache back.
        public static void Reset()
        {
            InFrame = false;
            pendingDestroy.Clear();
            for (int i = 0; i < 10 && GameObject.all.Count > 0; i++)
            {
                foreach (var go in GameObject.all.Where(g => (object)g.transform.parent == null).ToArray()) go.DestroyNow();
            }
            GameObject.all.Clear();
            behaviours.Clear();
            coroutines.Clear();
            time = realtime = fixedTime = 0;
            Time.deltaTime = Time.unscaledDeltaTime = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            Application.QuitRequested = false;
            Input.SetTouches();
            PlayerPrefs.DropCache();
        }

        public static void Click(GameObject target)
        {
            if (target == null) return;
            // The raycast passes through a Graphic that is off or no raycast target.
            var graphic = target.GetComponent<UnityEngine.UI.Graphic>();
            if (graphic != null && (!graphic.enabled || !graphic.raycastTarget)) return;
            // Only the target's own components get the click, while Unity's event system sends it
            // to the nearest object up the hierarchy that has a click handler.
            foreach (var c in target.components.ToArray())
            {
                if (!target.activeInHierarchy) return;
                if (c is IPointerClickHandler handler && c is Behaviour b && b.enabled && !b.destroyed)
                {
                    try
                    {
                        handler.OnPointerClick(new PointerEventData());
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        private static void SendToStarted(Behaviour[] frame, string message)
        {
            foreach (var b in frame)
            {
                if (b.enableSent && b.started && !b.destroyed) Send(b, message);
            }
        }

        public static void SendApplicationPause(bool paused) => SendToActive("OnApplicationPause", paused);

        public static void SendApplicationFocus(bool focused) => SendToActive("OnApplicationFocus", focused);

        public static void SendApplicationQuit() => SendToActive("OnApplicationQuit");

        private static void SendToActive(string message, params object[] args)
        {
            foreach (var b in behaviours.ToArray())
            {
                if (!b.destroyed && b.gameObject.activeInHierarchy) Send(b, message, args);
            }
        }

        // Unity-style message: the most-derived method of that name (any access) with matching parameter count.
        // Exceptions are logged, as Unity does, and the loop goes on.
        internal static void Send(Behaviour b, string message, params object[] args)
        {
            var type = b.GetType();
            if (!messages.TryGetValue((type, message), out var method))
            {
                for (var t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && !m.IsGenericMethod && m.GetParameters().Length == args.Length);
                }
                messages[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(b, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void DeferDestroy(Object o)
        {
            if (!pendingDestroy.Contains(o)) pendingDestroy.Add(o);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(Behaviour owner)
        {
            foreach (var co in coroutines.Where(c => c.owner == owner).ToArray())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        // Nothing resumes in the frame it yielded in, except a coroutine whose nested coroutine just ended.
        private static bool Ready(Coroutine co)
        {
            if (co.frame >= Time.frameCount) return false;
            switch (co.wait)
            {
                case WaitForSeconds _: return time >= co.until - Eps;
                case WaitForSecondsRealtime _: return realtime >= co.until - Eps;
                case Coroutine inner: return inner.done;
                case AsyncOperation op: return op.isDone;
                // Any other yielded value resumes on the next frame, a yielded IEnumerator
                // included, while Unity runs a yielded IEnumerator such as WaitUntil to its end
                // first and resumes WaitForEndOfFrame at the end of the same frame.
                default: return true;
            }
        }

        private static void Step(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (co.done) return;
            if (!more)
            {
                co.done = true;
                coroutines.Remove(co);
                var waiter = co.waiter;
                if (waiter != null && !waiter.done && waiter.wait == co) Step(waiter);
                return;
            }
            co.wait = co.routine.Current;
            co.frame = Time.frameCount;
            if (co.wait is WaitForSeconds w) co.until = time + w.seconds;
            if (co.wait is WaitForSecondsRealtime r) co.until = realtime + r.seconds;
            if (co.wait is Coroutine nested && !nested.done) nested.waiter = co;
        }
    }
}
