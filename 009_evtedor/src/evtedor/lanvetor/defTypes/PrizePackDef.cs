/*
 * Wraps an ordered array of PrizeDef entries parsed from the required "prizes" array.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData {
	public class PrizePackDef {
		public PrizePackDef(object value) {
			{
				global::haxe.root.Array prizeValues = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "prizes", 829087137, true)) );
				int prizeCount = ( prizeValues.length );
				global::lanvetor.evtedor.defData.PrizeDef[] prizes = new global::lanvetor.evtedor.defData.PrizeDef[prizeCount];
				// The array is filled from last to first with each prize at its own index, so
				// order matches the input. An empty "prizes" array gives a zero-length array.
				while (( ( prizeCount-- ) > 0 )) {
					prizes[prizeCount] = new global::lanvetor.evtedor.defData.PrizeDef(prizeValues.__get(prizeCount));
				}
				this._prizes = prizes;
			}
		}
		
		protected global::lanvetor.evtedor.defData.PrizeDef[] _prizes;
		
		public global::lanvetor.evtedor.defData.PrizeDef[] prizes {
			get {
				return this._get_prizes();
			}
		}
		
		protected global::lanvetor.evtedor.defData.PrizeDef[] _get_prizes() {
			return this._prizes;
		}
		
		
	}
}
