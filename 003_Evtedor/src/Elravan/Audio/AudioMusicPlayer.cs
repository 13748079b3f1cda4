/*
 * Starts a named track when this object is enabled and stops it when it is disabled. It plays the
 * track either as a looping sound through AudioSystem or as music through MusicSystem, depending
 * on _playAsSound.
 */
using UnityEngine;


namespace Elravan.Audio
{
    public class AudioMusicPlayer : MonoBehaviour
    {
        [SerializeField]
        private string _trackName;

        [SerializeField]
        private bool _playAsSound;

        private void OnEnable()
        {
            if (_playAsSound)
                AudioSystem.Instance.LoadAndPlaySound(_trackName, 1, true, false, 5, true, null);
            else
                MusicSystem.Instance.PlayMusic(_trackName);
        }

        private void OnDisable()
        {
            // The system may already be gone when disabling happens during teardown, so stopping
            // is skipped then.
            if (AudioSystem.Instance != null)
            {
                if (_playAsSound)
                    AudioSystem.Instance.StopAllSoundsWithName(_trackName, true);
                else
                    MusicSystem.Instance.Stop(_trackName);
            }
        }
    }
}
