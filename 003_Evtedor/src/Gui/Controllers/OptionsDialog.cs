using Elravan.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The game's options: the sound switch, kept by AudioSystem across sessions.
    /// </summary>
    public class OptionsDialog : GuiController
    {
        /// <summary>The audio tag the game's sounds play with.</summary>
        private const int SoundTags = 1;

        [SerializeField]
        private Toggle _soundToggle = null;

        public void Init()
        {
            _soundToggle.isOn = !AudioSystem.Instance.IsMuteByTags(SoundTags);
            _soundToggle.onValueChanged.AddListener(OnSoundChanged);
        }

        private void OnSoundChanged(bool on)
        {
            AudioSystem.Instance.MuteSoundByTags(SoundTags, !on, true);
        }
    }
}
