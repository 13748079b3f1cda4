using Elravan.Network;
using Elravan.Server;

namespace Evtedor.Utils
{
	/// <summary>
	/// The code shown to the player in an error dialog: the game error (spaced 10000 apart) plus
	/// the detail below it, the server error and/or the loader's code. For example a batch refused
	/// with UnderAttack (11) gives 10011; a loading task's own code follows after a dash (10000-AUTH).
	/// </summary>
	public class ComplexErrorCode
	{
		public ComplexErrorCode(GameErrorCode gameErrorCode) : this(gameErrorCode, 0)
		{
		}

		public ComplexErrorCode(GameErrorCode gameErrorCode, int detail)
		{
			GameErrorCode = gameErrorCode;
			ErrorCode = ((int)gameErrorCode + detail).ToString();
		}

		public ComplexErrorCode(GameErrorCode gameErrorCode, string taskCode) : this(gameErrorCode, 0)
		{
			ErrorCode += "-" + taskCode;
		}

		public ComplexErrorCode(GameErrorCode gameErrorCode, ServerError serverError, string taskCode) : this(gameErrorCode, serverError)
		{
			ErrorCode += "-" + taskCode;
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

		public string ErrorCode { get; private set; }

		/// <summary>
		/// Locale key of the dialog's text, which takes the code as {0}.
		/// </summary>
		public string Message
		{
			get { return "error_message"; }
		}
	}
}
