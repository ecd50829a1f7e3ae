using CalsaLio.API;
using CalsaLio.Config;

namespace CalsaLio.Strange.Audio
{
    /// <summary>
    /// Plays the click sound of ButtonSoundConfig on each click of the button.
    /// </summary>
    public class HButtonSoundMediator : HButtonMediator<HButton>
    {
        [Inject] public IConfigService configService;

        protected override void OnClick()
        {
            var config = configService.GetConfig<ButtonSoundConfig>();
            HApi.Gameplay.PlaySfx(config.clickSound);
        }
    }
}
