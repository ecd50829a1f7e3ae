/*
 * An HButton subtype that adds no members; it is a distinct view type.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Leaderboards
{
    public class LeaderboardButton : HButton
    {
    }
}
