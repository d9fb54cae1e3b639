// Stand-in for UnityEngine.AudioClip and AudioSource: a sound asset (a blank placeholder for missing sound files) and
// the source that plays it; this host has no audio output, so playing makes no sound.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}
