using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// A message in the player's inbox (PlayerData.inboxMessages), as the client state names it:
	/// the generated state family's InboxMessage, which holds its fields and Dispatch.
	/// </summary>
	public class InboxMessage: global::evtedor.lanvetor.stateTypes.InboxMessage, IDispatcher
	{
		public InboxMessage(object value): base(value)
		{
		}
	}
}
