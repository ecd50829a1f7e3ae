/*
 * Two display states for the letters window: letters or timer.
 */
namespace CalsaLio.LetterCollection.API
{
    public enum LettersWindowState
    {
        Letters,
        Timer,
    }
}
