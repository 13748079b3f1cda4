using System;
using Elravan.Network;

namespace Elravan.Auth
{
    /// <summary>
    /// Signs the player in to the game server and keeps the session.
    /// </summary>
    public interface IAuthManager
    {
        event Action Authorized;
        event Action<LoaderErrorCode> NetworkError;

        string UserId { get; }
        string SessionId { get; }

        void Authorize();
    }
}
