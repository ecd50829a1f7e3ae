/*
 * Logs a "letters" event with place "menu" on each click of its button.
 */
namespace CalsaLio.Analytics.Mediators.LetterQuest
{
    public class LettersButtonAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("letters", "menu");
        }
    }
}
