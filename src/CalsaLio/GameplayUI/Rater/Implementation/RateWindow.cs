/*
 * A Window subtype that adds no members of its own.
 */
using CalsaLio.Windows;

namespace CalsaLio.GameplayUI.Rater.Implementation
{
    public class RateWindow : Window
    {
    }
}
