/*
 * Holds fifteen achievement id strings as constants, so callers refer to each one by its field
 * name rather than by the raw string. Each value is a distinct literal, and none is built at run
 * time.
 */
namespace Scripts.Evtedor.Social
{
	/// <summary>
	/// Because these are const, the values are copied into calling code at compile time. Changing
	/// one means rebuilding those callers.
	/// </summary>
	public static class GPGSIds
	{
		public const string achievement___v = "CgkIuK_235IPEAIQUQ";
		public const string achievement__i = "CgkIuK_235IPEAIQUg";
		public const string achievement__ii = "CgkIuK_235IPEAIQUw";
		public const string achievement____i = "CgkIuK_235IPEAIQKg";
		public const string achievement___iii = "CgkIuK_235IPEAIQTw";
		public const string achievement____ii = "CgkIuK_235IPEAIQKw";
		public const string achievement__iii = "CgkIuK_235IPEAIQVA";
		public const string achievement____iv = "CgkIuK_235IPEAIQLQ";
		public const string achievement__v = "CgkIuK_235IPEAIQVg";
		public const string achievement__iv = "CgkIuK_235IPEAIQVQ";
		public const string achievement____v = "CgkIuK_235IPEAIQLg";
		public const string achievement___ii = "CgkIuK_235IPEAIQTg";
		public const string achievement____iii = "CgkIuK_235IPEAIQLA";
		public const string achievement___i = "CgkIuK_235IPEAIQTQ";
		public const string achievement___iv = "CgkIuK_235IPEAIQUA";
	}
}
