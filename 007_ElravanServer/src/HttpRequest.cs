/*
 * Builds a form-encoded body from the request's fields and posts it to the server path for its
 * UrlType, through a RawLoader. A loader success is parsed again by ReadResult, because a JSON
 * object carrying "error" is a refusal, not a success. Refusals and network errors both go through
 * Fail, which stores the error details before the common handler and then the Error event are
 * called. Stop unhooks the loader so neither event fires afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using Evtedor.Configuration;
using JsonFx.Json;

namespace Elravan.Server
{
    /// <summary>
    /// One POST to the game server: the fields of GenerateRequestFields go form-encoded to the
    /// path of its UrlType under Config.ServerUrl. An answer {"error": name, "message": text} is a
    /// failure like a network error: the common handler hears it first, then Error.
    /// </summary>
    public class HttpRequest
    {
        /// <summary>
        /// Every UrlType used with this class needs an entry; Start indexes the dictionary
        /// directly, and a missing key throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<UrlType, string> _paths = new Dictionary<UrlType, string>
        {
            { UrlType.Auth, "/auth" },
            { UrlType.World, "/world" },
            { UrlType.Batch, "/batch" },
            { UrlType.Ping, "/ping" },
            { UrlType.Switch, "/switch" },
            { UrlType.ServerCommand, "/command" },
            { UrlType.ClanInfo, "/clan/info" },
            { UrlType.ClanList, "/clan/list" },
            { UrlType.ClanTop, "/clan/top" },
            { UrlType.PlayerInfo, "/player/info" },
            { UrlType.PlayerTop, "/player/top" },
            { UrlType.Replay, "/replay" },
        };

        /// <summary>
        /// Static, so it is shared by all requests; it hears every failure before that request's
        /// own Error subscribers.
        /// </summary>
        private static IHttpRequestHandler _commonHandler;

        private readonly UrlType _urlType;
        private readonly string _name;
        private readonly List<IHttpField> _fields;

        /// <summary>
        /// Null until Start runs.
        /// </summary>
        protected RawLoader _request;

        public event Action<HttpRequest> Complete;
        public event Action<HttpRequest> Error;

        public HttpRequest(UrlType urlType, string name)
        {
            _urlType = urlType;
            _name = name;
        }

        public HttpRequest(UrlType urlType, string name, List<IHttpField> fields) : this(urlType, name)
        {
            _fields = fields;
        }

        public static void SetCommonHandler(IHttpRequestHandler handler)
        {
            _commonHandler = handler;
        }

        public string ResponseBody
        {
            // Null before Start.
            get { return _request != null ? _request.RawData : null; }
        }

        /// <summary>
        /// The loader's error code for a network failure, the ServerError value for a refusal.
        /// </summary>
        public int ErrorCode { get; private set; }

        public ServerError ServerError { get; private set; }

        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Null or empty: the request goes without fields.
        /// </summary>
        protected virtual List<IHttpField> GenerateRequestFields()
        {
            // With the two-argument constructor this is null.
            return _fields;
        }

        public void Start()
        {
            var body = new StringBuilder();
            var fields = GenerateRequestFields();
            if (fields != null)
            {
                foreach (var field in fields)
                {
                    // Fields are joined with '&'; a field named "a b" with a null value is written
                    // as "a%20b=".
                    if (body.Length > 0)
                    {
                        body.Append('&');
                    }
                    body.Append(Uri.EscapeDataString(field.Name)).Append('=').Append(Uri.EscapeDataString(field.Value ?? string.Empty));
                }
            }

            // A body is always passed, even an empty one, so every request goes as a POST.
            var webRequest = WebRequestFactory.Instance.CreateWebRequest(Config.Instance.ServerUrl + _paths[_urlType], Encoding.UTF8.GetBytes(body.ToString()));
            _request = new RawLoader(_name);
            _request.Complete += OnLoaderComplete;
            _request.Error += OnLoaderError;
            _request.Load(webRequest);
        }

        /// <summary>
        /// Drops the request; neither Complete nor Error comes after it.
        /// </summary>
        public void Stop()
        {
            // Stop before Start does nothing.
            if (_request == null)
            {
                return;
            }
            _request.Complete -= OnLoaderComplete;
            _request.Error -= OnLoaderError;
            _request.Close();
        }

        private void OnLoaderComplete(RequestLoader loader)
        {
            // A request the loader reports as complete can still be a refusal from the server.
            var result = ReadResult(loader.RawData);
            if (result.Error != ServerError.None)
            {
                // For a refusal the error code is the numeric value of the ServerError.
                Fail(result.Error, (int)result.Error, result.Message);
                return;
            }
            if (Complete != null)
            {
                Complete(this);
            }
        }

        private void OnLoaderError(RequestLoader loader)
        {
            // Network failures keep the loader's own code and message, under
            // ServerError.NetworkError.
            Fail(ServerError.NetworkError, (int)loader.ErrorCode, loader.ErrorMessage);
        }

        private void Fail(ServerError error, int errorCode, string message)
        {
            // The properties are set before any handler runs, so both the common handler and Error
            // subscribers can read them.
            ServerError = error;
            ErrorCode = errorCode;
            ErrorMessage = message;
            if (_commonHandler != null)
            {
                _commonHandler.OnRequestError(this);
            }
            if (Error != null)
            {
                Error(this);
            }
        }

        /// <summary>
        /// Reads the server's refusal out of an answer; anything else (an array, a replay, an
        /// object without "error") is a success.
        /// </summary>
        internal static ProcessingResult ReadResult(string body)
        {
            // A body whose first non-space character is not '{' is taken as a success without
            // parsing.
            if (string.IsNullOrEmpty(body) || body.TrimStart()[0] != '{')
            {
                return new ProcessingResult(ServerError.None, null);
            }
            Dictionary<string, object> answer;
            try
            {
                answer = JsonReader.Deserialize<Dictionary<string, object>>(body);
            }
            catch (Exception e)
            {
                // A body that looks like an object but cannot be parsed fails as InvalidResponse,
                // with the parser's message.
                return new ProcessingResult(ServerError.InvalidResponse, e.Message);
            }
            return ReadResult(answer);
        }

        internal static ProcessingResult ReadResult(Dictionary<string, object> answer)
        {
            object error;
            // A null answer, a missing "error" key or a null value all mean success.
            if (answer == null || !answer.TryGetValue("error", out error) || error == null)
            {
                return new ProcessingResult(ServerError.None, null);
            }
            ServerError serverError;
            // Names that match no ServerError member become Unknown; Enum.TryParse also accepts a
            // numeric string such as "3" as that value.
            if (!Enum.TryParse(error.ToString(), out serverError))
            {
                serverError = ServerError.Unknown;
            }
            object message;
            answer.TryGetValue("message", out message);
            // The message is optional and stays null when absent.
            return new ProcessingResult(serverError, message != null ? message.ToString() : null);
        }
    }
}
