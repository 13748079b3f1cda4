/*
 * A read-only store for definition data, held by Context as defs. Construction only runs
 * ReadStorage's setup, and Context fills it through setData.
 */
using haxe.lang;
using haxe.root;

namespace elravan.core
{
	public sealed class DefStorage : elravan.core.ReadStorage
	{
		public DefStorage(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY)
		{
		}
		
		
		public DefStorage() : base(haxe.lang.EmptyObject.EMPTY)
		{
			#line 15 "Src/elravan/core/DefStorage.hx"
			elravan.core.DefStorage.__hx_ctor_elravan_core_DefStorage(this);
		}
		
		
		public static   void __hx_ctor_elravan_core_DefStorage(elravan.core.DefStorage __hx_this)
		{
			#line 15 "Src/elravan/core/DefStorage.hx"
			global::elravan.core.ReadStorage.__hx_ctor_elravan_core_ReadStorage(__hx_this);
		}
		
		
	}
}
