/*
 * Read/write rated flag; UpVoteButtonMediator sets it true before opening the store page.
 */
namespace CalsaLio.GameplayUI.Rater.API
{
    public interface IRaterModel
    {
        bool IsRated { get; set; }
    }
}
