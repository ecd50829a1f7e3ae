/*
 * Config asset holding the click clip that HButtonSoundMediator plays; it can be created from the
 * editor's asset menu.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Strange.Audio
{
    [CreateAssetMenu(fileName = "ButtonSoundConfig", menuName = "CalsaLio/Audio/ButtonSoundConfig")]
    public class ButtonSoundConfig : AbstractConfig
    {
        public AudioClip clickSound;
    }
}
