using UnityEngine;

using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.Rate.API;
using CalsaLio.Strange;
using CalsaLio.Utils;

namespace CalsaLio.Rate.Implementation
{
    public class UpVoteButtonMediator : HButtonMediator<UpVoteButton>
    {
        [Inject]
        private IRaterModel raterModel;

        protected override void OnClick()
        {
            raterModel.IsRated = true;
            Application.OpenURL(StorePageUrl(Application.identifier));
        }

        private static string StorePageUrl(string id)
        {
            if (ApplicationUtil.Platform == RuntimePlatform.Android)
                return "market://details?id=" + id;

            return "https://play.google.com/store/apps/details?id=" + id;
        }
    }
}
