/*
 * Signs in through the auth manager. Start subscribes to Authorized and NetworkError and then
 * calls Authorize. Whichever event comes first unsubscribes both through Stop and ends the task.
 */
using Elravan.Auth;
using Elravan.Network;

namespace Evtedor.Initialization.Tasks
{
    /// <summary>
    /// Signs in; the session id it gets opens every later request.
    /// </summary>
    public class AuthTask : LoadingTask, IAuthMangerTask
    {
        public AuthTask(IAuthManager authManager)
        {
            AuthManager = authManager;
        }

        public IAuthManager AuthManager { get; private set; }

        public override string ErrorCode
        {
            get { return "AUTH"; }
        }

        public override void Start()
        {
            AuthManager.Authorized += OnAuthorized;
            AuthManager.NetworkError += OnNetworkError;
            AuthManager.Authorize();
        }

        public override void Stop()
        {
            AuthManager.Authorized -= OnAuthorized;
            AuthManager.NetworkError -= OnNetworkError;
        }

        private void OnAuthorized()
        {
            // Unsubscribing first means a later event from the shared manager cannot end this task
            // a second time.
            Stop();
            OnComplete();
        }

        private void OnNetworkError(LoaderErrorCode code)
        {
            Stop();
            // The message carries the loader's error code, for example "Auth failed: " followed by
            // the code's name.
            OnError("Auth failed: " + code);
        }
    }
}
