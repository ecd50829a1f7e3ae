/*
 * A Window subtype with no members; CustomizationButtonMediator opens it.
 */
using CalsaLio.Windows;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationWindow : Window
    {
    }
}
