using RSG;
using evtedor.common;
using elravan.clientapi;
using evtedor.core;
using evtedor.lanvetor;
using haxe.root;

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// A map item with no fields of its own; construction and change dispatch come entirely from
	/// MapItem.
	/// </summary>
	public class MercenaryCenter : global::evtedor.lanvetor.stateTypes.MapItem, global::elravan.clientapi.IDispatcher {
		public MercenaryCenter(object value) : base(value) {
		}
	}
}
