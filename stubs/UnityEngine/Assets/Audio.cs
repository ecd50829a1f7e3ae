// Stand-in for Unity's UnityEngine.AudioClip and AudioSource: no sound device; PlayOneShot is logged and counted.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Stand-in only: how many clips PlayOneShot has played.</summary>
        public int PlayedCount;

        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null)
            {
                Debug.LogWarning("PlayOneShot was called with a null AudioClip.");
                return;
            }
            PlayedCount++;
            Debug.Log("[Audio] PlayOneShot " + clip.name);
        }
    }
}
