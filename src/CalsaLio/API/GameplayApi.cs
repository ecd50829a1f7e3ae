using CalsaLio.Core.Signals;
using CalsaLio.Save;
using CalsaLio.Score;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API
{
    public class GameplayApi
    {
        /// <summary>The framework's pause and resume (the bottom bar's buttons).</summary>
        public event UnityAction OnGamePaused;
        public event UnityAction OnGameResumed;

        public void StartGame()
        {
            HApi.Get<GameStartSignal>().Dispatch();
        }

        public void LoseGame(string reason)
        {
            Debug.Log("[Gameplay] Game lost" + (string.IsNullOrEmpty(reason) ? "." : ": " + reason));
            HApi.Get<IScoreModel>().TryUpdateBestScore();
            HApi.Get<GameEndSignal>().Dispatch();
        }

        public void SetCurrentScore(int score)
        {
            HApi.Get<IScoreModel>().CurrentScore = score;
        }

        internal void ListenTo(GamePauseSignal pause, GameResumeSignal resume)
        {
            pause.AddListener(() => OnGamePaused?.Invoke());
            resume.AddListener(() => OnGameResumed?.Invoke());
        }

        public T GetCustomSave<T>() where T : new() => HApi.Get<ICustomSaveModel>().GetCustom<T>();

        public void SetCustomSave<T>(T data) => HApi.Get<ICustomSaveModel>().SetCustom(data);

        /// <summary>Plays the clip once on the AudioSource of the SolriFen object.</summary>
        public void PlaySfx(AudioClip clip)
        {
            ((SolriFenContext)Context.firstContext).Root.SfxSource.PlayOneShot(clip);
        }
    }
}
