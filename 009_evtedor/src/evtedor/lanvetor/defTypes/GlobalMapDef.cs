/*
 * Reads the global map from a dynamic object: every field of cells becomes an entry keyed by its
 * name, and size is handed to the Vector constructor. Neither field is checked for presence.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class GlobalMapDef {
		
		public GlobalMapDef(object value){
			unchecked {
				{
					  System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.GlobalMapCellDef> f = null;
					  object o = Runtime.getField(value, "cells", 1136675985, true);
					  {
						  System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.GlobalMapCellDef> temp_hash7 = new System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.GlobalMapCellDef>();
						   int _g_counter_55 = 0;
						   // An empty cells object gives an empty dictionary, not null.
						   haxe.root.Array fields = haxe.root.Reflect.fields(o);
						  while (( _g_counter_55 < fields.length )) {
							   int temp_expr14 = _g_counter_55++;
							   string field =  (( string )(((object) (fields[temp_expr14]) )) );
							  // Each raw cell goes to ChildClassFactory.create with the base class
							  // name. The cast requires the result to be a GlobalMapCellDef or one
							  // of its subclasses; otherwise an InvalidCastException is thrown.
							  temp_hash7.Add(field, ( (( global::evtedor.lanvetor.defTypes.GlobalMapCellDef )(ChildClassFactory.create<object>("evtedor.lanvetor.defTypes.GlobalMapCellDef", haxe.root.Reflect.field(o, field))) )));
						  }
						  f = temp_hash7;
					  }
					  this._cells = f;
				}
			}
			unchecked {
				{
					this._size = new global::evtedor.lanvetor.commonTypes.Vector(Runtime.getField(value, "size", 1280549057, true));
				}
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.GlobalMapCellDef> _cells;
		
		public evtedor.lanvetor.commonTypes.Vector size {
			get {
				return this._get_size();
			}
		}
		
		
		protected evtedor.lanvetor.commonTypes.Vector _size;
		
		/// <summary>
		/// cells returns the dictionary built in the constructor, not a copy.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.GlobalMapCellDef> cells {
			get {
				return this._get_cells();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.GlobalMapCellDef> _get_cells(){
			unchecked {
				return this._cells;
			}
		}
		
		
		protected evtedor.lanvetor.commonTypes.Vector _get_size(){
			unchecked {
				return this._size;
			}
		}
	}
}
