using System;

namespace Evtedor.Utils.GCM
{
	/// <summary>
	/// Carries one received notification message string.
	/// </summary>
	public class GcmMessageReceivedArgs : EventArgs
	{
		public string Message { get; private set; }

		public GcmMessageReceivedArgs(string message)
		{
			Message = message;
		}
	}
}
