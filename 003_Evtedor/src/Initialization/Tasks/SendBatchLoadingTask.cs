using Elravan.Server;

namespace Evtedor.Initialization.Tasks
{
    /// <summary>
    /// Sends the commands waiting in the batch, and ends when the server has taken them (at once
    /// when none wait).
    /// </summary>
    public class SendBatchLoadingTask : LoadingTask
    {
        private readonly ProcessingQueue _processingQueue;
        private readonly IProcessingProvider _processingProvider;
        private SendBatchTask _task;

        public SendBatchLoadingTask(ProcessingQueue processingQueue)
        {
            _processingQueue = processingQueue;
        }

        /// <summary>
        /// The provider's queue, opened once the session is (the start's, before the world is read).
        /// </summary>
        public SendBatchLoadingTask(IProcessingProvider processingProvider)
        {
            _processingProvider = processingProvider;
        }

        public override string ErrorCode
        {
            get { return "BTCH"; }
        }

        public override void Start()
        {
            _task = (_processingQueue ?? _processingProvider.ProcessingQueue).SendBatch();
            if (_task == null)
            {
                OnComplete();
                return;
            }
            _task.Complete += OnBatchComplete;
            _task.Error += OnBatchError;
        }

        public override void Stop()
        {
            if (_task != null)
            {
                _task.Complete -= OnBatchComplete;
                _task.Error -= OnBatchError;
            }
        }

        private void OnBatchComplete(IProcessingTask task)
        {
            Stop();
            OnComplete();
        }

        private void OnBatchError(IProcessingTask task)
        {
            Stop();
            OnError(task.Result.Message);
        }
    }
}
