using Elravan.Auth;
using Elravan.Server;
using Evtedor.SharedLogic;

namespace Evtedor.Initialization.Tasks
{
    /// <summary>
    /// Opens the processing queue of the session and builds the shared logic over it with the
    /// world's defs; the world's state is set by InitState, once the models listen for it.
    /// </summary>
    public class InitSharedLogicTask : LoadingTask, IProcessingProvider
    {
        private readonly GetWorldTask _worldTask;
        private readonly IAuthManager _authManager;
        private ProcessingQueue _processingQueue;

        public InitSharedLogicTask(GetWorldTask worldTask, IAuthManager authManager)
        {
            _worldTask = worldTask;
            _authManager = authManager;
        }

        public ISharedLogic Logic { get; private set; }

        /// <summary>
        /// The session's queue, opened when first asked for once signed in: the start sends the
        /// commands the device kept through it before the world is read.
        /// </summary>
        public ProcessingQueue ProcessingQueue
        {
            get { return _processingQueue ?? (_processingQueue = new ProcessingQueue(_authManager.SessionId)); }
        }

        public override string ErrorCode
        {
            get { return "LOGC"; }
        }

        public override void Start()
        {
            var logic = new NativeSharedLogic(ProcessingQueue);
            logic.SetDefs(_worldTask.Defs, new string[0]);
            Logic = logic;
            OnComplete();
        }

        /// <summary>
        /// The player's clan comes with the state, as a clan made or joined comes: to the models
        /// made with the state (the clan's model among them), which follow it from then on.
        /// </summary>
        public void InitState()
        {
            Logic.Init(_worldTask.State, _worldTask.Services);
            if (_worldTask.Clan != null)
            {
                Logic.SetClanData(haxe.Json.parse(_worldTask.Clan));
            }
        }
    }
}
