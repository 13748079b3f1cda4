/*
 * Turns one location object into typed geometry plus three strings: two flat lists of points, a
 * list of point lists, and ids read through Runtime.toString. Every point is made by passing one
 * raw element to the Vector constructor, so the shape of a point is decided there. Arrays are
 * filled back to front, which keeps the source order but means the last element is converted
 * first. Public properties forward to protected getters that return the stored arrays themselves.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;
	using global::evtedor.lanvetor.commonTypes;
	using lanvetor.evtedor.defData;
	
	public class LocationDef {
		public LocationDef(object value) {
			unchecked {
				Vector[] tmp;
				// battleContour must hold a haxe.root.Array. For three entries the loop builds the
				// Vector objects for indexes 2, 1 and 0 in that order, and an empty list yields a
				// zero-length array.
				haxe.root.Array tmp1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "battleContour", ((int) (424616834)), true)) );
				int tmp2 = tmp1.length;
				Vector[] tmp3 = new global::evtedor.lanvetor.commonTypes.Vector[tmp2];
				while (tmp2-- > 0) {
					tmp3[tmp2] = new global::evtedor.lanvetor.commonTypes.Vector(tmp1.__get(tmp2));
				}
				
				tmp = ((Vector[]) (tmp3) );
				this._battleContour = tmp;
				Vector[] tmp4;
				haxe.root.Array tmp5 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "buildContour", ((int) (735533132)), true)) );
				int tmp6 = tmp5.length;
				Vector[] tmp7 = new global::evtedor.lanvetor.commonTypes.Vector[tmp6];
				while (tmp6-- > 0) {
					tmp7[tmp6] = new global::evtedor.lanvetor.commonTypes.Vector(tmp5.__get(tmp6));
				}
				
				tmp4 = ((Vector[]) (tmp7) );
				this._buildContour = tmp4;
				Vector[][] tmp8;
				// deploy becomes a jagged array: the outer loop takes each element as its own
				// list, and the inner loop turns that list into a Vector[]. So [[p, q], [r]]
				// becomes two rows of lengths 2 and 1, and an empty sub-list gives an empty row.
				haxe.root.Array tmp9 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "deploy", ((int) (1837295143)), true)) );
				int tmp10 = tmp9.length;
				Vector[][] tmp11 = new global::evtedor.lanvetor.commonTypes.Vector[tmp10][];
				while (tmp10-- > 0) {
					Vector[] tmp12;
					// Each outer element is cast to haxe.root.Array; an element of any other type
					// makes this cast throw and stops construction.
					haxe.root.Array tmp13 = ((global::haxe.root.Array) (tmp9.__get(tmp10)) );
					int tmp14 = tmp13.length;
					Vector[] tmp15 = new global::evtedor.lanvetor.commonTypes.Vector[tmp14];
					while (tmp14-- > 0) {
						tmp15[tmp14] = new global::evtedor.lanvetor.commonTypes.Vector(tmp13.__get(tmp14));
					}
					
					tmp12 = ((Vector[]) (tmp15) );
					tmp11[tmp10] = tmp12;
				}
				
				tmp8 = tmp11;
				this._deploy = tmp8;
				// deployType, prefabId and terrainType are read with no hasField check, so all
				// three are expected in every location object.
				this._deployType = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "deployType", ((int) (745579649)), true))) );
				this._prefabId = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "prefabId", ((int) (1744026495)), true))) );
				this._terrainType = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "terrainType", ((int) (1966229775)), true))) );
			}
		}
		
		protected Vector[] _battleContour;
		
		protected Vector[] _buildContour;
		
		/// <summary>
		/// Each row is an independent array, so code reading deploy must check each row's own
		/// length.
		/// </summary>
		protected Vector[][] _deploy;
		
		protected string _deployType;
		
		protected string _prefabId;
		
		protected string _terrainType;
		
		public string terrainType {
			get {
				return this._get_terrainType();
			}
		}
		
		public string prefabId {
			get {
				return this._get_prefabId();
			}
		}
		
		public string deployType {
			get {
				return this._get_deployType();
			}
		}
		
		public Vector[][] deploy {
			get {
				return this._get_deploy();
			}
		}
		
		public Vector[] buildContour {
			get {
				return this._get_buildContour();
			}
		}
		
		public Vector[] battleContour {
			get {
				return this._get_battleContour();
			}
		}
		
		protected Vector[] _get_battleContour() {
			unchecked {
				return ((Vector[]) (this._battleContour) );
			}
		}
		
		
		protected Vector[] _get_buildContour() {
			unchecked {
				return ((Vector[]) (this._buildContour) );
			}
		}
		
		
		protected Vector[][] _get_deploy() {
			unchecked {
				return ((Vector[][]) (this._deploy) );
			}
		}
		
		
		protected string _get_deployType() {
			unchecked {
				return ((string) (this._deployType) );
			}
		}
		
		
		protected string _get_prefabId() {
			unchecked {
				return ((string) (this._prefabId) );
			}
		}
		
		
		protected string _get_terrainType() {
			unchecked {
				return ((string) (this._terrainType) );
			}
		}
		
	}
}
