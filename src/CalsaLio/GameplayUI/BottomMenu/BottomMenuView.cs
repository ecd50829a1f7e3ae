/*
 * Switches the bottom bar between states, each one a set of buttons flagged in the inspector data.
 * A state change hides the currently active buttons with animation and waits in real time for the
 * longest hide. It then turns their anchors off and shows the flagged buttons one after another.
 * Each state call starts its own coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class BottomMenuView : strange.extensions.mediation.impl.View
    {
        /// <summary>
        /// One row per button; each flag says whether the button belongs to that state's visible
        /// set.
        /// </summary>
        [System.Serializable]
        public class BottomButtonData
        {
            public BottomMenuButton button;
            public bool startState;
            public bool gameplayState;
            public bool pauseState;
            public bool continueState;
            public bool resultState;
        }

        public List<BottomButtonData> buttonsData;

        public void SetStartState()
        {
            StartCoroutine(ActivateButtons(q => q.startState));
        }

        public void SetGameplayState()
        {
            StartCoroutine(ActivateButtons(q => q.gameplayState));
        }

        public void SetPauseState()
        {
            StartCoroutine(ActivateButtons(q => q.pauseState));
        }

        public void SetContinueState()
        {
            StartCoroutine(ActivateButtons(q => q.continueState));
        }

        public void SetResultState()
        {
            StartCoroutine(ActivateButtons(q => q.resultState));
        }

        IEnumerator ActivateButtons(System.Func<BottomButtonData, bool> predicate)
        {
            // The target set comes from the flags alone and is taken before hiding; whether a
            // button really appears is decided later by IsButtonActive.
            var buttonsToEnable = buttonsData
                .Where(predicate)
                .Select(q => q.button)
                .ToList();

            yield return StartCoroutine(HideActiveButtons());
            ShowButtons(buttonsToEnable);
        }

        IEnumerator HideActiveButtons()
        {
            var buttonsToDisable = GetActiveButtons();
            var animationTime = 0f;

            foreach (var button in buttonsToDisable)
            {
                // Hides run in parallel, so the wait is the longest returned duration: with hides
                // of 0.2 and 0.35 seconds it waits 0.35, in real time so a zero timeScale does not
                // stall it.
                animationTime = Mathf.Max(animationTime, button.Hide(0f, true));
            }

            yield return new WaitForSecondsRealtime(animationTime);

            foreach (var button in buttonsToDisable)
            {
                button.SetAnchorActive(false);
            }
        }

        List<BottomMenuButton> GetActiveButtons()
        {
            // A button whose anchor is off is inactive in the hierarchy, so only buttons currently
            // on screen are hidden.
            return buttonsData
                .Where(q => q.button.gameObject.activeInHierarchy)
                .Select(q => q.button)
                .ToList();
        }

        void ShowButtons(List<BottomMenuButton> buttonsToEnable)
        {
            var animationTime = 0f;

            foreach (var button in buttonsToEnable)
            {
                // Refresh comes first so the button's listeners can set IsButtonActive; a button
                // turned off is skipped and adds no delay.
                button.RefreshState();
                if (!button.IsButtonActive) continue;
                button.SetAnchorActive(true);
                // Each delay is the sum of earlier durations: with three buttons each returning
                // 0.3, the delays are 0, 0.3 and 0.6.
                animationTime += button.Show(animationTime);
            }
        }

        public void Hide(bool shouldAnimate)
        {
            foreach (var data in buttonsData)
            {
                // With shouldAnimate false, each button jumps to hidden and its anchor turns off
                // at once.
                data.button.Hide(0f, shouldAnimate);
            }
        }
        
        public void SetRestartState()
        {
            SetStartState();
        }
    }
}
