/*
 * On click, marks the game as rated in IRaterModel and then opens the store details page for this
 * app's identifier. The flag is set first, so it is saved whether or not the page opens.
 */
using UnityEngine;

using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.Rate.API;
using CalsaLio.Strange;

namespace CalsaLio.Rate.Implementation
{
    public class UpVoteButtonMediator : HButtonMediator<UpVoteButton>
    {
        [Inject]
        private IRaterModel raterModel;

        protected override void OnClick()
        {
            raterModel.IsRated = true;
            Application.OpenURL("market://details?id=" + Application.identifier);
        }
    }
}
