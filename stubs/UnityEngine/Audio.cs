// Stand-in for Unity's UnityEngine.AudioClip and AudioSource: no sound device; PlayOneShot is logged.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null)
            {
                Debug.LogWarning("PlayOneShot was called with a null AudioClip.");
                return;
            }
            Debug.Log("[Audio] PlayOneShot " + clip.name);
        }
    }
}
