using System.Collections;
using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Runs coroutines for code that is not a MonoBehaviour, on a hidden object that survives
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
                go.hideFlags = HideFlags.HideInHierarchy;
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
