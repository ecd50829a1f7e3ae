/*
 * Keeps the stack of open windows and drives how they are shown, hidden and destroyed. Init must
 * run first: it finds the scene's WindowCanvas and WindowFade, hooks fade clicks to HideTopWindow
 * and clears any state. Shown windows are appended, reparented under the canvas and animated, and
 * the last entry is the top. Every change to the list ends in RefreshFade, so the fade follows the
 * count and the current top. A hidden window leaves the list at once, and its destroy or
 * input-disable step waits, in unscaled time, for the delay returned by its hide animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Managers;
using CalsaLio.Utils;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CalsaLio.Windows
{
    public class WindowModel : IWindowModel
    {
        private WindowCanvas windowCanvas;
        private WindowFade windowFade;
        
        private readonly List<Window> windows = new List<Window>();

        #region Public

        Transform IWindowModel.WindowsParent => windowCanvas.WindowParent;

        public void Init()
        {
            Debug.Log("[Window] Initializing...");
            windowCanvas = Object.FindObjectOfType<WindowCanvas>();
            windowFade = Object.FindObjectOfType<WindowFade>();
            windowFade.OnClick += HideTopWindow;
            Hide();
        }

        public Window GetTop()
        {
            if (windows.Count > 0)
                return windows[windows.Count - 1];
            else
                return null;
        }

        /// <summary>
        /// The window is deactivated first, so one waiting on a delay stays invisible until ShowNow
        /// turns it on.
        /// </summary>
        public void Show(Window window, float delay = 0)
        {
            window.gameObject.SetActive(false);
            
            if (delay > 0f)
                CoroutineManager.StartCoroutine(ShowDelayed(window, delay));
            else
                ShowNow(window);
        }

        private IEnumerator ShowDelayed(Window window, float delay)
        {
            // The wait is unscaled, so the delay still elapses while Time.timeScale is zero.
            yield return new WaitForSecondsRealtime(delay);
            ShowNow(window);
        }

        private void ShowNow(Window window)
        {
            // Covers a window destroyed during the delay, since a destroyed Unity object compares
            // equal to null.
            if (window == null)
                return;

            window.gameObject.SetActive(true);
            
            var canvasGroup = window.CanvasGroup;
            if (canvasGroup != null)
            {
                // Restores input that DisableDelayed may have turned off after an earlier hide
                // with destroy false.
                canvasGroup.interactable = true;
                canvasGroup.blocksRaycasts = true;
            }

            windows.Add(window);
            // worldPositionStays false keeps the window's local layout under the new parent.
            window.transform.SetParent(windowCanvas.WindowParent, false);
            window.AnimateShow();

            RefreshFade();
        }

        public void HideTopWindow()
        {
            var topWindow = GetTop();
            if (topWindow != null)
                Hide(topWindow);
        }

        public void Hide(Window window, bool destroy = true)
        {
            // Remove returns false for a window not in the list, so hiding it twice, or hiding one
            // never shown, does nothing.
            if (windows.Remove(window))
            {
                if (destroy)
                    CoroutineManager.StartCoroutine(DestroyDelayed(window.gameObject, window.AnimateHide()));
                else
                    CoroutineManager.StartCoroutine(DisableDelayed(window.gameObject, window.AnimateHide()));
                
                RefreshFade();
            }
        }
        
        private IEnumerator DestroyDelayed(GameObject window, float delay)
        {
            yield return new WaitForSecondsRealtime(delay);
            Object.Destroy(window);
        }

        public void Hide<T>() where T : Window
        {
            // The matches are copied with ToList because Hide removes from windows while this loop
            // runs.
            var typedWindows = windows.OfType<T>().ToList();
            foreach (var window in typedWindows)
                Hide(window);
        }

        public void Hide()
        {
            foreach (var window in windows)
                CoroutineManager.StartCoroutine(DestroyDelayed(window.gameObject, window.AnimateHide()));

            // The list is cleared after the loop, since it cannot change during a foreach.
            windows.Clear();
            
            RefreshFade();
        }
        
        #endregion
        
        #region Private

        private void RefreshFade()
        {
            windowFade.Refresh(windows.Count, GetTop());
        }
        
        /// <summary>
        /// A window hidden with destroy false stays active. Only its CanvasGroup stops taking input
        /// once the animation has run, unless the window has been shown again meanwhile.
        /// </summary>
        private IEnumerator DisableDelayed(GameObject window, float delay)
        {
            yield return new WaitForSecondsRealtime(delay);
            if (windows.Exists(w => w.gameObject == window))
                yield break;
            
            var canvasGroup = window.GetComponent<CanvasGroup>();
            if (canvasGroup != null)
            {
                canvasGroup.interactable = false;
                canvasGroup.blocksRaycasts = false;
            }
        }

        #endregion
    }
}
