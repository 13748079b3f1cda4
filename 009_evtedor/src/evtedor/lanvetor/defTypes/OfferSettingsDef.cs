/*
 * Splits offer settings into a required array of global settings and a required local settings
 * object, each parsed by its own Def constructor. Global is built first, then local.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData {
	public class OfferSettingsDef {
		public OfferSettingsDef(object value) {
			{
				// "global" is cast to a Haxe Array without a presence check. Elements are
				// converted from last to first but land at their original indices, so order
				// matches the input.
				global::haxe.root.Array globalValues = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "global", 665989475, true)) );
				int globalCount = ( globalValues.length );
				global::lanvetor.evtedor.defData.GlobalOfferSettingsDef[] globalSettings = new global::lanvetor.evtedor.defData.GlobalOfferSettingsDef[globalCount];
				while (( ( globalCount-- ) > 0 )) {
					globalSettings[globalCount] = new global::lanvetor.evtedor.defData.GlobalOfferSettingsDef(globalValues.__get(globalCount));
				}
				this._global = globalSettings;
			}
			// This is read after the global array. An exception from either constructor aborts
			// construction of the whole object.
			this._local = new global::lanvetor.evtedor.defData.LocalOfferSettingsDef(( (global::haxe.lang.Runtime.getField(((object) (value) ), "local", 2029046123, true)) ));
		}
		
		protected global::lanvetor.evtedor.defData.GlobalOfferSettingsDef[] _global;
		
		protected global::lanvetor.evtedor.defData.LocalOfferSettingsDef _local;
		
		public global::lanvetor.evtedor.defData.LocalOfferSettingsDef local {
			get {
				return this._get_local();
			}
		}
		
		/// <summary>
		/// The @ prefix escapes the C# keyword global, so the property keeps the same name as the
		/// input key.
		/// </summary>
		public global::lanvetor.evtedor.defData.GlobalOfferSettingsDef[] @global {
			get {
				return this._get_global();
			}
		}
		
		protected global::lanvetor.evtedor.defData.LocalOfferSettingsDef _get_local() {
			return this._local;
		}
		
		
		protected global::lanvetor.evtedor.defData.GlobalOfferSettingsDef[] _get_global() {
			return this._global;
		}
		
		
	}
}
