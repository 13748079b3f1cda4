/*
 * A MapItem subtype that adds no members and hands its value to the MapItem constructor.
 */
using elravan.clientapi;
using evtedor.lanvetor;
using haxe.root;

namespace lanvetor.evtedor.gameData {
	public class MercenaryCenter : MapItem, global::elravan.clientapi.IDispatcher {
		public MercenaryCenter(object value) : base(value) {
		}
	}
}
