/*
 * Word state contract. CollectedString is its only settable member, TryClaimWord reports success
 * as a bool, and the remaining members are read-only values or calls.
 */
namespace CalsaLio.LetterCollection.API
{
    public interface IWordData
    {
        int TimeUntil { get; }
        float LoadingProgress { get; }
        string CurrentWord { get; }
        bool IsClaimAvailable { get; }
        bool IsTimerBoostEnabled { get; }
        string CollectedString { get; set; }
        int TimerBoostCount { get; }
        bool IsWordActive { get; }
        void SkipWordTime();
        bool TryClaimWord();
        void Refresh();
    }
}
