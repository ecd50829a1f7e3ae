/*
 * Shows the dialog each time the meta goals controller raises OnGoalAchieved, from Awake until the
 * object is destroyed.
 */
using VeldaVik.Game.MetaGoals;
using UnityEngine;

namespace VeldaVik.View.MetaGoals
{
    public class GoalAchivedDialog : Dialog
    {
        [SerializeField] private MetaGoalsController metaGoalsController;

        protected override void Awake()
        {
            base.Awake();
            metaGoalsController.OnGoalAchieved += Show;
        }

        private void OnDestroy()
        {
            metaGoalsController.OnGoalAchieved -= Show;
        }
    }
}
