/*
 * Reads a map slot definition: three strings read unconditionally through Runtime.toString, plus
 * an optional RestrictionsDef built only when the source object has a restriction field.
 * Properties forward to protected getters with no further processing, so restriction can be null
 * while the three strings are always read from the source.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;

	public class MapSlotDef {
		public MapSlotDef(object value) {
			unchecked {
				this._availablePrefabId = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "availablePrefabId", ((int) (20267624)), true))) );
				// Reflect.hasField guards the optional restriction; when it is missing, the field
				// stays null rather than holding an empty RestrictionsDef.
				if (global::haxe.root.Reflect.hasField(value, "restriction")) {
					this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", ((int) (996864012)), true));
				}
				
				// type and unavailablePrefabId have no hasField guard, so the source slot is
				// expected to carry both.
				this._type = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", ((int) (1292432058)), true))) );
				this._unavailablePrefabId = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "unavailablePrefabId", ((int) (924854255)), true))) );
			}
		}
		
		protected string _availablePrefabId;
		
		/// <summary>
		/// Null when the source slot has no restriction field.
		/// </summary>
		protected global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
		
		protected string _type;
		
		protected string _unavailablePrefabId;
		
		public string unavailablePrefabId {
			get {
				return this._get_unavailablePrefabId();
			}
		}
		
		public string type {
			get {
				return this._get_type();
			}
		}
		
		public global::lanvetor.evtedor.defData.RestrictionsDef restriction {
			get {
				return this._get_restriction();
			}
		}
		
		public string availablePrefabId {
			get {
				return this._get_availablePrefabId();
			}
		}
		
		protected string _get_availablePrefabId() {
			unchecked {
				return ((string) (this._availablePrefabId) );
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction() {
			unchecked {
				return this._restriction;
			}
		}
		
		
		protected string _get_type() {
			unchecked {
				return ((string) (this._type) );
			}
		}
		
		
		protected string _get_unavailablePrefabId() {
			unchecked {
				return ((string) (this._unavailablePrefabId) );
			}
		}
		
	}
}
