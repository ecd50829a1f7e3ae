/*
 * Window type for the feedback window, adding nothing to Window.
 */
using CalsaLio.Windows;

namespace CalsaLio.Feedback.API
{
    public class FeedbackWindow : Window
    {}
}
