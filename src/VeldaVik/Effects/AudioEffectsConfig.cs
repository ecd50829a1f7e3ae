/*
 * Asset grouping the game's sound effects, each as a delay plus clips, with helpers that pick a
 * random bounce or button clip.
 */
using CalsaLio.Config;
using UnityEngine;

namespace VeldaVik.Effects
{
    [CreateAssetMenu(menuName = "Dorrania/Effects/Audio Effects Config")]
    public class AudioEffectsConfig : ScriptableObject
    {
        public AudioInfo throwSound;
        public AudioInfo questCompletedSound;
        public AudioInfo bounceClips;
        public AudioInfo questRewardClip;
        public AudioInfo pointsRewardClip;
        public AudioInfo buttonsClips;

        /// <summary>
        /// Integer Random.Range excludes its maximum, so any index from 0 to Length-1 can be
        /// picked; the array needs at least one clip.
        /// </summary>
        public AudioClip GetRandomBounce() => bounceClips.clips[UnityEngine.Random.Range(0, bounceClips.clips.Length)];

        public AudioClip GetRandomButtonClick() => buttonsClips.clips[UnityEngine.Random.Range(0, buttonsClips.clips.Length)];
    }
}
