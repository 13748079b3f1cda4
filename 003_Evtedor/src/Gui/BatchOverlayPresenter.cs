/*
 * Shows a blocking connecting overlay for the life of one processing task. ShowOverlay stores the
 * task and its callbacks and subscribes to the task's Complete and Error events. Whichever event
 * fires first closes the overlay, runs the matching callback and clears the stored state. After
 * that the presenter can take a new task.
 */
using System;
using Elravan.Server;

namespace Evtedor.Gui
{
    public class BatchOverlayPresenter
    {
        private readonly GuiManager _guiManager;
        private IProcessingTask _processingTask;
        private BlockingOverlay _blockingOverlay;

        private Action<IProcessingTask> _onComplete;
        private Action<IProcessingTask> _onError;

        public BatchOverlayPresenter(GuiManager guiManager)
        {
            _guiManager = guiManager;
        }

        public void ShowOverlay(IProcessingTask processingTask, Action<IProcessingTask> onComplete = null, Action<IProcessingTask> onError = null)
        {
            if (processingTask == null)
            {
                throw new ArgumentNullException("processingTask");
            }

            // Only one task is allowed at a time; a second call before the first completes or
            // fails throws.
            if (_processingTask != null)
            {
                throw new Exception("BatchOverlayPresenter already inited with a processing task");
            }

            _processingTask = processingTask;
            _onComplete = onComplete;
            _onError = onError;

            _blockingOverlay = BlockingOverlay.ShowConnecting(_guiManager);
            _processingTask.Complete += OnComplete;
            _processingTask.Error += OnError;
        }

        private void OnComplete(IProcessingTask task)
        {
            CloseOverlay();

            if (_onComplete != null)
            {
                _onComplete(task);
            }

            // The state is cleared only after the callback, so a callback that calls ShowOverlay
            // again still sees the old task and throws.
            Uninit();
        }

        private void OnError(IProcessingTask task)
        {
            CloseOverlay();

            if (_onError != null)
            {
                _onError(task);
            }

            Uninit();
        }

        private void CloseOverlay()
        {
            // Hide is called only if this presenter showed the overlay, and the null reset makes a
            // second close a no-op.
            if (_blockingOverlay != null)
            {
                BlockingOverlay.Hide(_guiManager, false);
            }

            _blockingOverlay = null;
        }

        private void Uninit()
        {
            _onComplete = null;
            _onError = null;
            _processingTask = null;
        }
    }
}
