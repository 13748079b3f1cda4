using haxe.lang;
using haxe.root;

namespace elravan.core
{
	/// <summary>
	/// A data tree read by paths: each path element names a field one level deeper. A missing
	/// field anywhere along the path reads as null.
	/// </summary>
	public class ReadStorage : haxe.lang.HxObject
	{
		public ReadStorage(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public ReadStorage()
		{
			global::elravan.core.ReadStorage.__hx_ctor_elravan_core_ReadStorage(this);
		}
		
		
		public static   void __hx_ctor_elravan_core_ReadStorage(global::elravan.core.ReadStorage __hx_this)
		{
			__hx_this.data = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
		}
		
		
		public  object data;
		
		/// <summary>
		/// Replaces the whole tree. The object is kept, not copied.
		/// </summary>
		public virtual   void setData(object data)
		{
			this.data = data;
		}
		
		
		/// <summary>
		/// Walks the path from the root. For example ["self", "player", "exp"] reads
		/// data.self.player.exp. An empty path gives the root.
		/// </summary>
		public virtual   object _get(global::haxe.root.Array path)
		{
			object cur = this.data;
			int i = 0;
			while (( ( i < path.length ) && ( cur != null ) )) {
				// A null key (a revenge's report has no cell) reads nothing.
				cur = ( path[i] == null ) ? null : global::haxe.root.Reflect.field(cur, global::haxe.lang.Runtime.toString(path[i]));
				i++;
			}
			
			return cur;
		}
		
		
	}
}
