using System;

namespace Evtedor.Utils.GCM
{
	/// <summary>
	/// Registration outcome; either RegId or Error holds the value.
	/// </summary>
	public class GcmRegistrationResultArgs : EventArgs
	{
		public string RegId { get; private set; }
		public string Error { get; private set; }

		public GcmRegistrationResultArgs(string regId, string error)
		{
			RegId = regId;
			Error = error;
		}
	}
}
