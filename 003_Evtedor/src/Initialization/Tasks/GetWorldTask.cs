/*
 * Fetches the player's world in one request. Start sends "world" with the auth manager's session
 * id, so sign-in must have finished first. The response is parsed as a JSON object, and each part
 * is serialised back into a JSON string property before the task completes. Request errors pass
 * the request's message on to OnError.
 */
using System.Collections.Generic;
using Elravan.Auth;
using Elravan.Server;
using JsonFx.Json;

namespace Evtedor.Initialization.Tasks
{
    /// <summary>
    /// Asks the server for the player's world: the game definitions, the state, the player's clan
    /// and the services waiting for the player.
    /// </summary>
    public class GetWorldTask : LoadingTask
    {
        private readonly IAuthManager _authManager;
        private HttpRequest _request;

        public GetWorldTask(IAuthManager authManager)
        {
            _authManager = authManager;
        }

        public string Defs { get; private set; }
        public string State { get; private set; }
        /// <summary>The player's clan, null without one.</summary>
        public string Clan { get; private set; }
        public string Services { get; private set; }
        public bool TutorialBattle { get; private set; }

        public override string ErrorCode
        {
            get { return "WRLD"; }
        }

        public override void Start()
        {
            _request = new HttpRequest(UrlType.World, "world", new List<IHttpField> { new HttpVariable("sessionId", _authManager.SessionId) });
            // This binds the one-argument OnComplete overload below. The call at its end goes to
            // the base's parameterless OnComplete.
            _request.Complete += OnComplete;
            _request.Error += OnError;
            _request.Start();
        }

        public override void Stop()
        {
            _request.Stop();
        }

        private void OnComplete(HttpRequest request)
        {
            var world = JsonReader.Deserialize<Dictionary<string, object>>(request.ResponseBody);
            // "defs", "state" and "services" must be in the response, because the dictionary
            // indexer throws when a key is missing.
            Defs = JsonWriter.Serialize(world["defs"]);
            State = JsonWriter.Serialize(world["state"]);
            Services = JsonWriter.Serialize(world["services"]);
            object clan;
            // An absent or null "clan" leaves Clan null.
            Clan = world.TryGetValue("clan", out clan) && clan != null ? JsonWriter.Serialize(clan) : null;
            object tutorialBattle;
            // If the key is absent, the result is false. If it is present, it must be a bool, or
            // the cast throws.
            TutorialBattle = world.TryGetValue("tutorialBattle", out tutorialBattle) && (bool)tutorialBattle;
            OnComplete();
        }

        private void OnError(HttpRequest request)
        {
            OnError(request.ErrorMessage);
        }
    }
}
