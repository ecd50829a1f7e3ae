/*
 * Contract for a letter quest. It exposes word and letter data, hands out letters through
 * try-methods that return a bool and put the result in an out parameter, and records collected
 * letters and word claims.
 */
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    public interface ILetterQuestModel
    {
        bool IsEnabled { get; }
        IWordData WordData { get; }
        ILetterData LetterData { get; }
        bool WasActivated { get; }
        void Init();
        bool TryGetLetter(out char letter, bool force = false);
        void CollectLetter(char letter, bool ignoreGameplayCount = false);
        void ClaimWord();
        bool TryGetLetterGameObject(out GameObject letterGameObject, Transform parent = null);
        
    }
}
