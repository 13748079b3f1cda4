/*
 * Chat server message kinds; ToString() returns each lowercase name exactly as written.
 */
namespace Evtedor.Chat
{
	public enum ServerMessageType
	{
		auth,
		authComplete,
		complaint,
		connected,
		disconnected,
		error,
		message,
		ping,
		pong,
		post,
		subscribe
	}
}
