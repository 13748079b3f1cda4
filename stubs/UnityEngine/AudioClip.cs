// Stand-in for Unity's UnityEngine.AudioClip: a silent clip.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }
}
