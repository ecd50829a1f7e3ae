/*
 * Connects game flow signals to BottomMenuView states. On register, the view is hidden instantly
 * and put in its start state. Pause, end, continue prompt and restart each select their own button
 * set. Start, resume and a completed continue return to the gameplay set.
 */
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class BottomMenuMediator : HMediator<BottomMenuView>
    {
        [Inject] OnContinueStartSignal continueStart;
        
        [Inject] GameStartSignal gameStart;
        [Inject] GamePauseSignal gamePause;
        [Inject] GameResumeSignal gameResume;
        [Inject] GameEndSignal gameEnd;
        [Inject] GameRestartSignal gameRestart;
        [Inject] GameContinueSignal gameContinue;

        public override void OnRegister()
        {
            View.Hide(false);
            View.SetStartState();

            gameStart.AddListener(View.SetGameplayState);
            gamePause.AddListener(View.SetPauseState);
            gameResume.AddListener(View.SetGameplayState);
            gameEnd.AddListener(View.SetResultState);
            gameRestart.AddListener(View.SetRestartState);
            gameContinue.AddListener(View.SetGameplayState);
            continueStart.AddListener(View.SetContinueState);
        }

        public override void OnRemove()
        {
            // Listeners are removed with the same method groups; delegates with the same target
            // and method compare equal, so each RemoveListener matches its AddListener above.
            gameStart.RemoveListener(View.SetGameplayState);
            gamePause.RemoveListener(View.SetPauseState);
            gameResume.RemoveListener(View.SetGameplayState);
            gameEnd.RemoveListener(View.SetResultState);
            gameRestart.RemoveListener(View.SetRestartState);
            gameContinue.RemoveListener(View.SetGameplayState);
            continueStart.RemoveListener(View.SetContinueState);
        }
    }
}
