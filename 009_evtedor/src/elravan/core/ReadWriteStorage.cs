using haxe.lang;
using haxe.root;

namespace elravan.core
{
	/// <summary>
	/// A data tree written by paths. Every write reports itself through addSetChange or
	/// addDeleteChange with the value it replaced, which the base class ignores and DataStorage
	/// records.
	/// </summary>
	public class ReadWriteStorage : global::elravan.core.ReadStorage
	{
		public ReadWriteStorage(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY)
		{
		}
		
		
		public ReadWriteStorage() : base(haxe.lang.EmptyObject.EMPTY)
		{
			global::elravan.core.ReadWriteStorage.__hx_ctor_elravan_core_ReadWriteStorage(this);
		}
		
		
		public static   void __hx_ctor_elravan_core_ReadWriteStorage(global::elravan.core.ReadWriteStorage __hx_this)
		{
			global::elravan.core.ReadStorage.__hx_ctor_elravan_core_ReadStorage(__hx_this);
		}
		
		
		public virtual   void addSetChange(global::haxe.root.Array path, object newValue, object oldValue)
		{
		}
		
		
		public virtual   void addDeleteChange(global::haxe.root.Array path, object oldValue)
		{
		}
		
		
		/// <summary>
		/// Sets the value at the path. Missing parents are created as empty objects and each one is
		/// reported as set from null, so undoing the changes removes them again.
		/// </summary>
		public virtual   void _set(global::haxe.root.Array path, object value)
		{
			object cur = this.data;
			int last = ( path.length - 1 );
			for (int i = 0; i < last; i++) {
				string name = global::haxe.lang.Runtime.toString(path[i]);
				object next = global::haxe.root.Reflect.field(cur, name);
				if (( next == null )) {
					next = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
					global::haxe.root.Reflect.setField(cur, name, next);
					this.addSetChange(path.slice(0, ((object) (( i + 1 )) )), new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}), null);
				}
				
				cur = next;
			}
			
			string field = global::haxe.lang.Runtime.toString(path[last]);
			object oldValue = global::haxe.root.Reflect.field(cur, field);
			global::haxe.root.Reflect.setField(cur, field, value);
			this.addSetChange(path, value, oldValue);
		}
		
		
		/// <summary>
		/// Removes the field at the path. A path whose parent or field is missing changes nothing
		/// and reports nothing.
		/// </summary>
		public virtual   void _delete(global::haxe.root.Array path)
		{
			object parent = this._get(path.slice(0, ((object) (( path.length - 1 )) )));
			if (( parent == null )) {
				return;
			}
			
			string field = global::haxe.lang.Runtime.toString(path[( path.length - 1 )]);
			if ( ! (global::haxe.root.Reflect.hasField(parent, field)) ) {
				return;
			}
			
			object oldValue = global::haxe.root.Reflect.field(parent, field);
			global::haxe.root.Reflect.deleteField(parent, field);
			this.addDeleteChange(path, oldValue);
		}
		
		
	}
}
