/*
 * Parses the global map into a size vector and a string-keyed table of cells. Each cell is built
 * by ChildClassFactory.create from the base cell class name and the raw cell object. The result is
 * then cast to GlobalMapCellDef, so it must be that type or a subclass.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class GlobalMapDef
	{
		public GlobalMapDef(object value) {
			object source = Runtime.getField(value, "cells", 1136675985, true);
			System.Collections.Generic.Dictionary<string, GlobalMapCellDef> result = new System.Collections.Generic.Dictionary<string, GlobalMapCellDef>();
			int index = 0;
			haxe.root.Array keys = haxe.root.Reflect.fields(source);
			while (index < keys.length) {
				string key = Runtime.toString(keys.__get(index));
				++index;
				// The cast throws InvalidCastException if the factory returns anything other than
				// a GlobalMapCellDef. Keys keep the source field names.
				result.Add(key, ((GlobalMapCellDef)(ChildClassFactory.create<object>("lanvetor.evtedor.defData.GlobalMapCellDef", haxe.root.Reflect.field(source, key)))));
			}

			this._cells = result;
			// size is read only after all cells are built.
			this._size = new lanvetor.evtedor.vector.Vector(Runtime.getField(value, "size", 1280549057, true));
		}

		public lanvetor.evtedor.vector.Vector size
		{
			get { return this._get_size(); }
		}

		public System.Collections.Generic.Dictionary<string, GlobalMapCellDef> cells
		{
			get { return this._get_cells(); }
		}

		protected System.Collections.Generic.Dictionary<string, GlobalMapCellDef> _get_cells() {
			return this._cells;
		}

		protected lanvetor.evtedor.vector.Vector _get_size() {
			return this._size;
		}

		protected System.Collections.Generic.Dictionary<string, GlobalMapCellDef> _cells;
		protected lanvetor.evtedor.vector.Vector _size;
	}
}
