using System.Collections;
using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Runs coroutines for code that is not a MonoBehaviour, on an object of its own that survives
    /// scene loads (made again when it has been destroyed).
    /// </summary>
    public static class CoroutineManager
    {
        private static Runner runner;

        public static Coroutine StartCoroutine(IEnumerator routine)
        {
            if (runner == null)
            {
                var go = new GameObject("CoroutineManager");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            return runner.StartCoroutine(routine);
        }

        private class Runner : MonoBehaviour
        {
        }
    }
}
