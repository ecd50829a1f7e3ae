/*
 * An HButton subtype that adds no members of its own.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons
{
    public class LettersButton : HButton
    {
    }
}
