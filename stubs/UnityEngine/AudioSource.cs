// Stand-in for Unity's UnityEngine.AudioSource: plays nothing, keeps its settings and playing state.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        private bool _playing;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool mute { get; set; }

        /// <summary>
        /// True until Stop or Pause; Unity's ends with a non-looping clip.
        /// </summary>
        public bool isPlaying
        {
            get { return _playing && clip != null && isActiveAndEnabled; }
        }

        public void Play()
        {
            _playing = true;
        }

        public void Stop()
        {
            _playing = false;
        }

        public void Pause()
        {
            _playing = false;
        }
    }
}
