/*
 * Declares an empty interface that has no members to implement.
 */
namespace CalsaLio.Economy.Bonuses.Api
{
    public interface IBonusItemModel
    {
    }
}
