/*
 * Pairs a text label with a time progress bar and forwards the ITimeProgressBar StartTick call to
 * that bar.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ClanWarIndicator : MonoBehaviour, ITimeProgressBar
    {
        [SerializeField]
        private TimeProgressBar _progressBar;

        [SerializeField]
        private Text _text;

        public void SetText(string text)
        {
            _text.text = text;
        }

        public void StartTick(long totalTime, long elapsed)
        {
            _progressBar.StartTick(totalTime, elapsed);
        }
    }
}
