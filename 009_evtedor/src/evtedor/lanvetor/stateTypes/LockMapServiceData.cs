/*
 * Holds one string, mapId, read from a dynamic object when constructed and later changed through
 * Dispatch. Dispatch handles one segment of a change path. When that segment is the last one and
 * names mapId, it stores the new value and raises mapIdChanged. When the segment is not
 * recognised, it pushes the segment back and returns false so the caller can route the change
 * elsewhere.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using elravan.clientapi;
using evtedor.lanvetor;
using haxe.root;

namespace evtedor.lanvetor.stateTypes {
	public class LockMapServiceData : IDispatcher {
		public LockMapServiceData(object value) {
			#line 16 "LockMapServiceData.hx"
			this._mapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "mapId", 52439447, true));
		}
		
		public event System.Action<string> mapIdChanged;
		
		protected string _mapId;
		
		private static global::System.Collections.Generic.Dictionary<string, int> fl;
		
		public string mapId {
			get { return this._get_mapId(); }
		}
		
		
		protected string _get_mapId() {
			#line 27 "LockMapServiceData.hx"
			return this._mapId;
		}
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			#line 35 "LockMapServiceData.hx"
			// The top of the stack is the next key. tmp records whether deeper keys follow it,
			// because mapId is a leaf and cannot take a longer path.
			string value1 = path.Pop();
			#line 36 "LockMapServiceData.hx"
			bool tmp = ( path.Count > 0 );
			#line 37 "LockMapServiceData.hx"
			switch (value1) {
				case "mapId":
					#line 16 "LockMapServiceData.hx"
					if (( ! (tmp) )) {
						#line 16 "LockMapServiceData.hx"
						this._mapId = global::haxe.lang.Runtime.toString(value);
						#line 20 "LockMapServiceData.hx"
						if (( this.mapIdChanged != default(global::System.Action<string>) )) {
							#line 20 "LockMapServiceData.hx"
							this.mapIdChanged(this._mapId);
						}
					}
					else {
						#line 16 "LockMapServiceData.hx"
						throw new global::System.Exception("Invalid change dispatch: mapId");
					}
					break;
				default:
					#line 37 "LockMapServiceData.hx"
					// The popped key is restored so the caller gets the stack back unchanged after
					// a false result.
					path.Push(value1);
					#line 40 "LockMapServiceData.hx"
					return false;
			}
			#line 29 "LockMapServiceData.hx"
			return true;
		}
		
	}
}
