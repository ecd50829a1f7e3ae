/*
 * Plays sound effects in response to gameplay events and UI buttons. Awake subscribes to ball
 * firing, ball hits, achieved goals, three dialogs' OnShow and each listed button, and OnDestroy
 * removes the same handlers. Most sounds wait their configured delay in a coroutine and then go to
 * HApi.Gameplay.PlaySfx, while button clicks play at once. The idle cash dialog reuses the
 * end-game sound.
 */
using System.Collections;
using VeldaVik.Game.Balls;
using VeldaVik.Game.Core;
using VeldaVik.Game.Currencies;
using VeldaVik.Game.MetaGoals;
using VeldaVik.View.Balls;
using CalsaLio.API;
using VeldaVik.View.Currencies;
using VeldaVik.View.IdleCash;
using VeldaVik.View.MetaGoals;
using UnityEngine;
using UnityEngine.UI;

namespace VeldaVik.Effects
{
    public class AudioEffectsController : MonoBehaviour
    {
        [SerializeField]
        private GameContext gameContext;

        [SerializeField]
        private AudioEffectsConfig config;

        [SerializeField]
        private BallCollisionController ballCollisionController;

        [SerializeField]
        private MetaGoalsController metaGoalsController;
        
        [SerializeField]
        private EndGameDialog endGameDialog;

        [SerializeField]
        private GoalAchivedDialog goalAchievedDialog;

        [SerializeField]
        private IdleCashDialog idleDialog;

        [SerializeField]
        private Button[] buttons;

        #region Sound API

        public void PlayThrowSound()
        {
            // Throw, quest and dialog sounds use the first clip of their AudioInfo; only hits and
            // buttons are picked at random.
            StartCoroutine(PlaySound(config.throwSound.GetAvailable, config.throwSound.delay));
        }
        
        public void PlayHitSound()
        {
            StartCoroutine(PlaySound(config.GetRandomBounce(), config.bounceClips.delay));
        }

        public void PlayQuestCompleted()
        {
            StartCoroutine(PlaySound(config.questCompletedSound.GetAvailable, config.questCompletedSound.delay));
        }

        public void PlayGoalAchievedDialog()
        {
            StartCoroutine(PlaySound(config.questRewardClip.GetAvailable, config.questRewardClip.delay));
        }

        public void PlayEndGameDialog()
        {
            StartCoroutine(PlaySound(config.pointsRewardClip.GetAvailable, config.pointsRewardClip.delay));
        }

        /// <summary>
        /// Nothing plays unless a caller runs this through StartCoroutine. Coroutines started on
        /// this component stop if its GameObject is deactivated or destroyed.
        /// </summary>
        public IEnumerator PlaySound(AudioClip sound, float delay = 0f)
        {
            // The wait uses scaled time, so the delay stretches when Time.timeScale drops below 1
            // and does not elapse while it is 0.
            yield return new WaitForSeconds(delay);
            HApi.Gameplay.PlaySfx(sound);
        }

        #endregion

        private void Awake()
        {
            // Every serialized reference must be set, since each one is dereferenced here.
            gameContext.Ball.OnFired += OnBallFired;
            ballCollisionController.OnHit += PlayHitSound;
            metaGoalsController.OnGoalAchieved += PlayQuestCompleted;
            goalAchievedDialog.OnShow += PlayGoalAchievedDialog;
            endGameDialog.OnShow += PlayEndGameDialog;
            idleDialog.OnShow += PlayEndGameDialog;
            
            foreach (var button in buttons)
            {
                // All buttons share one handler, so every button plays a random click from the
                // same pool.
                button.onClick.AddListener(PlayButtonSound);
            }
        }

        private void OnDestroy()
        {
            // Removes exactly the handlers added in Awake, so the publishers stop calling this
            // destroyed component.
            gameContext.Ball.OnFired -= OnBallFired;
            ballCollisionController.OnHit -= PlayHitSound;
            metaGoalsController.OnGoalAchieved -= PlayQuestCompleted;
            goalAchievedDialog.OnShow -= PlayGoalAchievedDialog;
            endGameDialog.OnShow -= PlayEndGameDialog;
            idleDialog.OnShow -= PlayEndGameDialog;

            foreach (var button in buttons)
            {
                button.onClick.RemoveListener(PlayButtonSound);
            }
        }

        private void PlayButtonSound()
        {
            HApi.Gameplay.PlaySfx(config.GetRandomButtonClick());
        }

        private void OnStateChanged(BallStateEnum state)
        {
            if (state == BallStateEnum.Grounded)
                PlayHitSound();
        }

        private void OnBallFired(Vector2 vec, BallPhysicsData data)
        {
            PlayThrowSound();
        }
    }
}
