/*
 * Plays and tracks the sounds of one battle object through the shared AudioSystem. One-shot sounds
 * play directly, the hit sound plays after a delay, and create sounds play in a shuffled rotation.
 * Looped sounds are guarded by flags, so a second start or stop call is ignored. The selected
 * sound is replayed by a repeating timer at the length of an animation clip. Dispose stops the
 * looping sounds, and GetSoundsList collects every configured name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Audio;
using Elravan.Common;

namespace Evtedor.Battle.View
{
    [Serializable]
    public class BattleAudio : IDisposable
    {
        [UnityEngine.SerializeField]
        private string _shotSound;
        [UnityEngine.SerializeField]
        private string _shotSoundLooped;
        [UnityEngine.SerializeField]
        private string _hitSound;
        [UnityEngine.SerializeField]
        private string _loopedSelectedSound;
        [UnityEngine.SerializeField]
        private UnityEngine.Animation _animationLoopedSelectedSound;

        /// <summary>
        /// These flags record what this object has started, so repeated start or stop calls do
        /// nothing.
        /// </summary>
        private bool _isSoundLoopedPlaying;
        private bool _isSoundLoopedSelectedPlaying;
        private bool _isSoundLoopedSelectedMuted;
        private bool _isSoundShockPlaying;
        private Timer _selectedSoundLoopTimer;

        /// <summary>
        /// Create sounds are shuffled once, on first use, and then played in that order, wrapping
        /// around.
        /// </summary>
        private bool _createSoundsRandomized = false;
        private int _createSoundIndex = 0;

        [UnityEngine.SerializeField]
        private string[] _createSounds = new string[0];

        [UnityEngine.SerializeField]
        private string _destroySound = "sound_building_explode";

        [UnityEngine.SerializeField]
        private string _shockSound = "sound_tesla_effect";

        public string DestroySound { get { return _destroySound; } }

        /// <summary>
        /// Reading shuffles the array on first access; assigning replaces it and resets both the
        /// position and the shuffle.
        /// </summary>
        public string[] CreateSounds
        {
            get
            {
                RandomizeCreateSounds();
                return _createSounds;
            }
            set
            {
                _createSounds = value;
                _createSoundIndex = 0;
                _createSoundsRandomized = false;
            }
        }

        private void RandomizeCreateSounds()
        {
            if (!_createSoundsRandomized)
            {
                Random rnd = new Random();
                // Sorting by a random key per element shuffles the array.
                _createSounds = _createSounds.OrderBy(x => rnd.Next()).ToArray();

                _createSoundsRandomized = true;
            }
        }

        public void PlayCreateSound()
        {
            if (_createSounds.Length > 0)
            {
                RandomizeCreateSounds();

                var playedSound = _createSounds[_createSoundIndex];
                // With three sounds the index runs 0, 1, 2, 0 and so on.
                _createSoundIndex = (_createSoundIndex + 1) % _createSounds.Length;

                AudioSystem.Instance.PlaySound(playedSound, 1, false, false, 1);
            }
        }

        public void PlayShotAndHitSound(float afterDelay)
        {
            if (!string.IsNullOrEmpty(_shotSound))
            {
                AudioSystem.Instance.PlaySound(_shotSound, 1, false, false, 3);
            }

            if (!string.IsNullOrEmpty(_hitSound))
            {
                // afterDelay is in milliseconds: 250 delays the hit sound by 0.25 s.
                Timer.Create(afterDelay / 1000f, () => AudioSystem.Instance.PlaySound(_hitSound, 1, false, false, 3));
            }
        }

        public void PlayShotSoundLooped()
        {
            if (!string.IsNullOrEmpty(_shotSoundLooped)&&!_isSoundLoopedPlaying)
            {
                AudioSystem.Instance.PlaySound(_shotSoundLooped, 1, true, false, 3);
                _isSoundLoopedPlaying = true;
            }
        }

        public void StopShotSoundLooped()
        {
            if (!string.IsNullOrEmpty(_shotSoundLooped) && _isSoundLoopedPlaying)
            {
                AudioSystem.Instance.StopSoundLoop(_shotSoundLooped);

                _isSoundLoopedPlaying = false;
            }
        }

        public void PlayDestroySound()
        {
            if (!string.IsNullOrEmpty(_destroySound))
            {
                AudioSystem.Instance.PlaySound(_destroySound, 1, false, false, 4);
            }
        }

        public void StartLoopedSelectedSound(bool mute)
        {
            // Stopping first means a restart never leaves a second timer running.
            StopLoopedSelectedSound();

            if (!string.IsNullOrEmpty(_loopedSelectedSound) && _animationLoopedSelectedSound != null && !_isSoundLoopedSelectedPlaying)
            {
                _isSoundLoopedSelectedPlaying = true;
                _isSoundLoopedSelectedMuted = mute;

                // The sound is played without looping; the timer below replays it every clip
                // length so it stays in step with the animation.
                AudioSystem.Instance.PlaySound(_loopedSelectedSound, 1, false, _isSoundLoopedSelectedMuted, 0);

                // The timer callback reads _isSoundLoopedSelectedMuted at each replay, so
                // SetMuteLoopedSelectedSound also affects later repeats.
                _selectedSoundLoopTimer = Timer.Create(_animationLoopedSelectedSound.clip.length,
                                                                     () =>
                                                                     AudioSystem.Instance.PlaySound(_loopedSelectedSound, 1, false,
                                                                                                    _isSoundLoopedSelectedMuted, 0),
                                                                     true);
            }
        }

        public void StopLoopedSelectedSound()
        {
            // This is skipped when AudioSystem has no instance.
            if (!string.IsNullOrEmpty(_loopedSelectedSound) && _isSoundLoopedSelectedPlaying &&
                AudioSystem.Instance != null)
            {
                // The timer is destroyed before the playing copy is stopped, so no further replay
                // is scheduled by it.
                Timer.DestroyTimer(ref _selectedSoundLoopTimer);
                AudioSystem.Instance.StopFirstSoundWithName(_loopedSelectedSound);
                _isSoundLoopedSelectedPlaying = false;
            }
        }

        public void SetMuteLoopedSelectedSound(bool mute)
        {
            if (!string.IsNullOrEmpty(_loopedSelectedSound) && _isSoundLoopedSelectedPlaying)
            {
                AudioSystem.Instance.MuteSound(_loopedSelectedSound, mute);
                // Stored so the timer's later replays use the same mute state.
                _isSoundLoopedSelectedMuted = mute;
            }
        }

        public void StartShockSound()
        {
            if (!string.IsNullOrEmpty(_shockSound) && !_isSoundShockPlaying)
            {
                AudioSystem.Instance.PlaySound(_shockSound, 1, true, false, 2);

                _isSoundShockPlaying = true;
            }
        }

        public void StopShockSound()
        {
            if (!string.IsNullOrEmpty(_shockSound) && _isSoundShockPlaying)
            {
                AudioSystem.Instance.StopSoundLoop(_shockSound);
                _isSoundShockPlaying = false;
            }
        }

        public void Dispose()
        {
            // With no AudioSystem instance there is nothing to stop.
            if (AudioSystem.Instance == null)
            {
                return;
            }

            StopShotSoundLooped();
            StopLoopedSelectedSound();
            StopShockSound();
        }

        /// <summary>
        /// Returns a set, so a name used in more than one slot appears once; create sounds are
        /// added without an emptiness check.
        /// </summary>
        public HashSet<string> GetSoundsList()
        {
            HashSet<string> soundList = new HashSet<string>();
            if (_createSounds.Length > 0)
            {
                foreach (var sound in _createSounds)
                {
                    soundList.Add(sound);
                }
            }
            if (!string.IsNullOrEmpty(_destroySound))
            {
                soundList.Add(_destroySound);
            }
            if (!string.IsNullOrEmpty(_hitSound))
            {
                soundList.Add(_hitSound);
            }
            if (!string.IsNullOrEmpty(_loopedSelectedSound))
            {
                soundList.Add(_loopedSelectedSound);
            }
            if (!string.IsNullOrEmpty(_shockSound))
            {
                soundList.Add(_shockSound);
            }
            if (!string.IsNullOrEmpty(_shotSound))
            {
                soundList.Add(_shotSound);
            }
            if (!string.IsNullOrEmpty(_shotSoundLooped))
            {
                soundList.Add(_shotSoundLooped);
            }

            return soundList;
        }
    }
}
