using System;
using Evtedor.Initialization;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The loading screen: a bar and a percentage following the progress of a loading queue.
    /// Closed is raised when it closes.
    /// </summary>
    public class ScreenLoading : GuiController
    {
        [SerializeField]
        private Image _progressBar = null;
        [SerializeField]
        private Text _progressText = null;

        private LoadingQueue _progressProvider;
        private float _progress;

        public event Action Closed;

        /// <summary>
        /// Follows the queue's progress; the bar never moves back, unless resetProgress starts
        /// it again from zero.
        /// </summary>
        public void SetProgressProvider(LoadingQueue queue, bool resetProgress = false)
        {
            _progressProvider = queue;
            if (resetProgress)
            {
                _progress = 0;
            }
            ShowProgress();
        }

        private void Update()
        {
            if (_progressProvider != null)
            {
                _progress = Mathf.Max(_progress, Mathf.Clamp01(_progressProvider.Progress));
            }
            ShowProgress();
        }

        private void ShowProgress()
        {
            _progressBar.fillAmount = _progress;
            _progressText.text = Mathf.RoundToInt(_progress * 100) + "%";
        }

        public override void Dispose()
        {
            base.Dispose();
            _progressProvider = null;
            if (Closed != null)
            {
                Closed();
            }
        }
    }
}
