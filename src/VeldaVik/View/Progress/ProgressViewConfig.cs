/*
 * Tween settings for ProgressView: delays and durations in seconds for showing and hiding the view
 * and title, and the strength and length of the lap-count punch.
 */
using UnityEngine;

namespace VeldaVik.View.Progress
{
    [CreateAssetMenu(menuName = "Dorrania/View/Progress/Progress View Config")]
    public class ProgressViewConfig : ScriptableObject
    {
        public float ShowProgressDelay;
        public float ShowProgressDuration;
        public float HideProgressDelay;
        public float HideProgressDuration;
        public float UpdateCountScale;
        public float UpdateCountDuration;
        public float ShowTitleDuration;
        public float ShowTitleDelay;
        public float HideTitleDuration;
        public float HideTitleDelay;
    }
}
