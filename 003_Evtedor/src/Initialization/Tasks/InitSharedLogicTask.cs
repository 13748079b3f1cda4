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

        public InitSharedLogicTask(GetWorldTask worldTask, IAuthManager authManager)
        {
            _worldTask = worldTask;
            _authManager = authManager;
        }

        public ISharedLogic Logic { get; private set; }
        public ProcessingQueue ProcessingQueue { get; private set; }

        public override string ErrorCode
        {
            get { return "LOGC"; }
        }

        public override void Start()
        {
            ProcessingQueue = new ProcessingQueue(_authManager.SessionId);
            var logic = new NativeSharedLogic(ProcessingQueue);
            logic.SetDefs(_worldTask.Defs, new string[0]);
            Logic = logic;
            OnComplete();
        }

        public void InitState()
        {
            Logic.Init(_worldTask.State, _worldTask.Services);
        }
    }
}
