namespace Elravan.Audio
{
    /// <summary>
    /// The background music: one looping track at a time on the music tag of the AudioSystem,
    /// and jingles played once over it. Does nothing while there is no AudioSystem.
    /// </summary>
    public class MusicSystem
    {
        public const int MusicTag = 2;
        private const int MusicPriority = 5;

        private static MusicSystem _instance;

        private string _track;

        public static MusicSystem Instance
        {
            get { return _instance ?? (_instance = new MusicSystem()); }
        }

        /// <summary>
        /// Switches to the track (null for silence); the same track again goes on playing.
        /// </summary>
        public void PlayMusic(string trackName)
        {
            if (trackName == _track)
            {
                return;
            }
            Stop(_track);
            _track = trackName;
            if (trackName != null && AudioSystem.Instance != null)
            {
                AudioSystem.Instance.LoadAndPlaySound(trackName, MusicTag, true, false, MusicPriority, true, null);
            }
        }

        public void PlayJingle(string jingleName)
        {
            if (AudioSystem.Instance != null)
            {
                AudioSystem.Instance.LoadAndPlaySound(jingleName, MusicTag, false, false, MusicPriority, true, null);
            }
        }

        /// <summary>
        /// Stops the track if it is the one playing.
        /// </summary>
        public void Stop(string trackName)
        {
            if (trackName == null || trackName != _track)
            {
                return;
            }
            _track = null;
            if (AudioSystem.Instance != null)
            {
                AudioSystem.Instance.StopAllSoundsWithName(trackName, true);
            }
        }
    }
}
