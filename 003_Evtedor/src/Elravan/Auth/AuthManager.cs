using System;
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server;
using JsonFx.Json;
using UnityEngine;

namespace Elravan.Auth
{
    /// <summary>
    /// Signs in with the user id kept on the device; the server makes a new player for a device
    /// that has none, and its id is kept for the next start.
    /// </summary>
    public class AuthManager : IAuthManager
    {
        private const string UserIdKey = "userId";

        private HttpRequest _request;

        public event Action Authorized;
        public event Action<LoaderErrorCode> NetworkError;

        public string UserId { get; private set; }
        public string SessionId { get; private set; }

        public void Authorize()
        {
            var fields = new List<IHttpField> { new HttpVariable("userId", PlayerPrefs.GetString(UserIdKey, string.Empty)) };
            _request = new HttpRequest(UrlType.Auth, "auth", fields);
            _request.Complete += OnComplete;
            _request.Error += OnError;
            _request.Start();
        }

        private void OnComplete(HttpRequest request)
        {
            var response = JsonReader.Deserialize<Dictionary<string, object>>(request.ResponseBody);
            UserId = (string)response["userId"];
            SessionId = (string)response["sessionId"];
            PlayerPrefs.SetString(UserIdKey, UserId);
            PlayerPrefs.Save();
            if (Authorized != null)
            {
                Authorized();
            }
        }

        private void OnError(HttpRequest request)
        {
            if (NetworkError != null)
            {
                NetworkError((LoaderErrorCode)request.ErrorCode);
            }
        }
    }
}
