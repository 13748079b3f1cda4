using Elravan.Server;
using Evtedor.Gui;
using UnityEngine;

namespace Evtedor.Server
{
    /// <summary>
    /// Lives on the scene's Core object: while a request of the queue has been waiting for its
    /// answer for more than a second, the connecting overlay covers the screen; the answer lifts it.
    /// </summary>
    public class ProcessingQueueWatcher : MonoBehaviour
    {
        private const float OverlayDelay = 1f;

        private ProcessingQueue _queue;
        private GuiManager _guiManager;
        private bool _overlayShown;

        public void Init(ProcessingQueue queue, GuiManager guiManager)
        {
            _queue = queue;
            _guiManager = guiManager;
        }

        private void Update()
        {
            if (_queue == null)
            {
                return;
            }
            bool waiting = _queue.WaitingTime > OverlayDelay;
            if (waiting && !_overlayShown)
            {
                BlockingOverlay.ShowConnecting(_guiManager);
                _overlayShown = true;
            }
            else if (!waiting && _overlayShown)
            {
                BlockingOverlay.Hide(_guiManager, false);
                _overlayShown = false;
            }
        }
    }
}
