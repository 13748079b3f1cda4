// Stand-in for Unity's UnityEngine.AnimationClip.
namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        /// <summary>
        /// Settable here, unlike Unity, where length is read-only.
        /// </summary>
        public float length { get; set; }

        public WrapMode wrapMode { get; set; }
    }
}
