/*
 * Idle cash contract. GetCurrentTime returns a long, and the time, cash, and collect methods each
 * take a long current time.
 */
namespace VeldaVik.Game.IdleCash
{
    public interface IIdleCashController
    {
        long GetCurrentTime();
        float GetTimeSinceLastUpdate(long currentTime);
        int GetCashSinceLastUpdate(long currentTime);
        void CollectCash(long currentTime);
        bool IsActive();
        void Activate();
    }
}
