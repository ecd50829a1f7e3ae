/*
 * Close button type for the feedback window, used to bind its own mediators.
 */
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Feedback.API
{
    public class CloseFeedbackWindowButton : CloseWindowButton{}
}
