/*
 * Shows on-screen messages in three slots. An alert and a warning each get a countdown of
 * MessageTime when shown. Update lowers both countdowns through Fade and hides a text when its
 * countdown reaches zero. The pinned text keeps its provider, which is called when shown and again
 * on every Update until HidePinnedText clears it. Awake hides all three texts first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// Messages over the screen: an alert and a warning that fade after a few seconds, and a
    /// pinned text that stays, refreshed each frame, until hidden.
    /// </summary>
    public class ScreenMessage : GuiController
    {
        /// <summary>
        /// Seconds that an alert or warning stays visible.
        /// </summary>
        private const float MessageTime = 3f;

        [SerializeField]
        private Text _alertText = null;
        [SerializeField]
        private Text _warningText = null;
        [SerializeField]
        private Text _pinnedText = null;

        private float _alertTimeLeft;
        private float _warningTimeLeft;
        private Func<string> _pinnedTextProvider;

        private void Awake()
        {
            _alertText.gameObject.SetActive(false);
            _warningText.gameObject.SetActive(false);
            _pinnedText.gameObject.SetActive(false);
        }

        public void ShowAlert(string text)
        {
            _alertText.text = text;
            _alertText.gameObject.SetActive(true);
            // Showing an alert while one is visible replaces its text and restarts the 3 seconds.
            _alertTimeLeft = MessageTime;
        }

        public void ShowWarning(string text)
        {
            _warningText.text = text;
            _warningText.gameObject.SetActive(true);
            _warningTimeLeft = MessageTime;
        }

        /// <summary>Pins a text that textProvider gives anew each frame.</summary>
        public void ShowPinnedTextUpdated(Func<string> textProvider)
        {
            _pinnedTextProvider = textProvider;
            _pinnedText.gameObject.SetActive(true);
            // The provider is called here too, so the text is right before the next Update.
            _pinnedText.text = textProvider();
        }

        public void HidePinnedText()
        {
            _pinnedTextProvider = null;
            _pinnedText.gameObject.SetActive(false);
        }

        private void Update()
        {
            _alertTimeLeft = Fade(_alertText, _alertTimeLeft);
            _warningTimeLeft = Fade(_warningText, _warningTimeLeft);
            if (_pinnedTextProvider != null)
            {
                _pinnedText.text = _pinnedTextProvider();
            }
        }

        private static float Fade(Text text, float timeLeft)
        {
            // Counts down only while time is left. A hidden message stays at zero or below and
            // costs nothing. At 60 frames per second, 3 seconds last about 180 frames.
            if (timeLeft > 0)
            {
                timeLeft -= Time.deltaTime;
                if (timeLeft <= 0)
                {
                    text.gameObject.SetActive(false);
                }
            }
            return timeLeft;
        }
    }
}
