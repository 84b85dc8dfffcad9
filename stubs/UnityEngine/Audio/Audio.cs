// Stand-in for Unity's AudioClip and AudioSource (nothing is heard; the source keeps its pitch).
namespace UnityEngine
{
    public partial class AudioClip : Object
    {
    }

    public partial class AudioSource : Behaviour
    {
        public float pitch { get; set; } = 1f;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }
}
