// Stand-in for Unity's UnityEngine.AnimationState: one clip's playback settings in an Animation.
namespace UnityEngine
{
    /// <summary>
    /// Holds plain setting values, with speed starting at 1; length reads the clip's, or 0 without
    /// a clip.
    /// </summary>
    public sealed class AnimationState
    {
        internal AnimationState(string name, AnimationClip clip)
        {
            this.name = name;
            this.clip = clip;
        }

        public string name { get; set; }

        public AnimationClip clip { get; private set; }

        public float time { get; set; }

        public float speed { get; set; } = 1f;

        public bool enabled { get; set; }

        public float length
        {
            get { return clip == null ? 0f : clip.length; }
        }
    }
}
