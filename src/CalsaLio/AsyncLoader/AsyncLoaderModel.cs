/*
 * Tracks whether the loader is shown and logs each change. Every show increments showId and starts
 * a realtime coroutine on CoroutineManager. When that coroutine ends, it hides the loader unless a
 * later show has replaced this one, and TryHide can hide it sooner.
 */
using System.Collections;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.AsyncLoader
{
    public class AsyncLoaderModel : IAsyncLoaderModel
    {
        private const float DEFAULT_TIMEOUT = 5f;

        // Counts the shows, so the timeout of an earlier show does not hide a later one.
        private int showId;
        private bool isShown;

        public void TryShow(float timeout) => Show(timeout, true);

        public void TryShow(bool blockInput) => Show(DEFAULT_TIMEOUT, blockInput);

        public void TryHide()
        {
            if (!isShown)
                return;
            isShown = false;
            Debug.Log("[AsyncLoader] Hidden.");
        }

        private void Show(float timeout, bool blockInput)
        {
            isShown = true;
            showId++;
            Debug.LogFormat("[AsyncLoader] Shown (blocks input: {0}, timeout {1}s).", blockInput, timeout);
            CoroutineManager.StartCoroutine(HideAfter(timeout, showId));
        }

        private IEnumerator HideAfter(float timeout, int id)
        {
            yield return new WaitForSecondsRealtime(timeout);
            // Example: after show 1 and then show 2, the first wait ends with id 1 ≠ showId 2, so
            // the second show stays up.
            if (id == showId)
                TryHide();
        }
    }
}
