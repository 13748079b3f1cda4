/*
 * Holds an ordered array of exchange tiers parsed from the required "tiers" array, with one
 * ResourceExchange_tiers_element per entry.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData {
	public class ResourceExchange {
		public ResourceExchange(object value) {
			{
				global::haxe.root.Array tierValues = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "tiers", 271563025, true)) );
				int tierCount = ( tierValues.length );
				global::lanvetor.evtedor.defData.ResourceExchange_tiers_element[] tiers = new global::lanvetor.evtedor.defData.ResourceExchange_tiers_element[tierCount];
				// The reverse loop writes each element back to its own index, so tier order
				// matches the input. A zero-length input yields a zero-length array.
				while (( ( tierCount-- ) > 0 )) {
					tiers[tierCount] = new global::lanvetor.evtedor.defData.ResourceExchange_tiers_element(tierValues.__get(tierCount));
				}
				this._tiers = tiers;
			}
		}
		
		protected global::lanvetor.evtedor.defData.ResourceExchange_tiers_element[] _tiers;
		
		public global::lanvetor.evtedor.defData.ResourceExchange_tiers_element[] tiers {
			get {
				return this._get_tiers();
			}
		}
		
		protected global::lanvetor.evtedor.defData.ResourceExchange_tiers_element[] _get_tiers() {
			return this._tiers;
		}
		
		
	}
}
