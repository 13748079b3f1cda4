// Stand-in for Unity's UnityEngine.Animation (legacy): clips by name; playing one marks it playing
// until Stop (nothing moves).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Play finds a state by name in _states and keeps it as _playing until Stop; the PlayMode is
    /// ignored.
    /// </summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> _states = new List<AnimationState>();
        private AnimationState _playing;

        public AnimationClip clip { get; set; }

        public WrapMode wrapMode { get; set; }

        public AnimationCullingType cullingType { get; set; }

        public bool isPlaying
        {
            get { return _playing != null; }
        }

        public AnimationState this[string name]
        {
            get { return _states.FirstOrDefault(s => s.name == name); }
        }

        public AnimationClip GetClip(string name)
        {
            var state = this[name];
            return state == null ? null : state.clip;
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        public bool Play(string animation, PlayMode mode)
        {
            _playing = this[animation];
            return _playing != null;
        }

        /// <summary>
        /// Switches at once, ignoring fadeLength, unlike Unity, which blends over fadeLength
        /// seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        public bool IsPlaying(string name)
        {
            return _playing != null && _playing.name == name;
        }

        public void Stop()
        {
            _playing = null;
        }

        public void Sample()
        {
        }

        public IEnumerator GetEnumerator()
        {
            return _states.ToArray().GetEnumerator();
        }
    }
}
