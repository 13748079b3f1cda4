using Elravan.Network;
using Elravan.Server;

namespace Evtedor.Utils
{
	/// <summary>
	/// The code shown to the player in an error dialog: the game error (spaced 10000 apart) plus
	/// the detail below it, the server error and/or the loader's code. For example a batch refused
	/// with UnderAttack (11) gives 10011.
	/// </summary>
	public class ComplexErrorCode
	{
		public ComplexErrorCode(GameErrorCode gameErrorCode) : this(gameErrorCode, 0)
		{
		}

		public ComplexErrorCode(GameErrorCode gameErrorCode, int detail)
		{
			GameErrorCode = gameErrorCode;
			ErrorCode = (int)gameErrorCode + detail;
		}

		public ComplexErrorCode(GameErrorCode gameErrorCode, LoaderErrorCode loaderErrorCode) : this(gameErrorCode, (int)loaderErrorCode)
		{
		}

		public ComplexErrorCode(GameErrorCode gameErrorCode, ServerError serverError) : this(gameErrorCode, (int)serverError)
		{
		}

		public ComplexErrorCode(GameErrorCode gameErrorCode, ServerError serverError, int detail) : this(gameErrorCode, (int)serverError * 100 + detail)
		{
		}

		public GameErrorCode GameErrorCode { get; private set; }

		public int ErrorCode { get; private set; }

		/// <summary>
		/// Locale key of the dialog's text, which takes the code as {0}.
		/// </summary>
		public string Message
		{
			get { return "error_message"; }
		}
	}
}
