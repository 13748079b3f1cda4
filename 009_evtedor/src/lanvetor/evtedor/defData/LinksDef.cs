using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// Links the game opens (support, community...); the client reads none of them by name yet.
	/// </summary>
	public class LinksDef
	{
		public LinksDef(object value) {
		}

	}
}
