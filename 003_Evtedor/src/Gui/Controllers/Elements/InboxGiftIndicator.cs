/*
 * Forwards timer calls to a progress bar, which is shown while a countdown runs and hidden by
 * HideTimer.
 */
using Evtedor.Gui;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class InboxGiftIndicator : MonoBehaviour, ITimeProgressBar
    {
        [SerializeField] private TimeProgressBar _progressBar;

        public void HideTimer()
        {
            _progressBar.gameObject.SetActive(false);
        }

        public void StartTick(long totalTime, long elapsed)
        {
            _progressBar.gameObject.SetActive(true);
            _progressBar.StartTick(totalTime, elapsed);
        }
    }
}
