/*
 * Declares an empty interface that has no members to implement.
 */
namespace CalsaLio.LetterCollection.API
{
    public interface ILetterData
    {
    }
}
