/*
 * Game error codes spaced 10000 apart, from BatchError at 10000 to ClanStateVersionError at
 * 140000, and a provider of a ServerError.
 */
using Elravan.Server;

namespace Evtedor.Utils
{
	public enum GameErrorCode
	{
		BatchError = 10000,
		PaymentError = 20000,
		LinkError = 30000,
		PrivateInfoError = 40000,
		ReplayError = 50000,
		InviteFriendError = 60000,
		BundleLoadError = 70000,
		AuthError = 80000,
		RatingError = 90000,
		PlayerInfoError = 100000,
		InitializationError = 110000,
		GameTimeout = 120000,
		UnderAttack = 130000,
		ClanStateVersionError = 140000
	}

	public interface IServerErrorProvider
	{
		ServerError ServerError { get; }
	}
}
