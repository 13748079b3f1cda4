/*
 * Carries no data and only describes itself as "Eof". toString returns that text, and ToString
 * forwards to it so .NET formatting shows the same. The reflection overrides return a Closure for
 * toString, or call it when it is looked up by hash, and pass any other hash to the base class.
 */
using System;
using haxe.lang;
using haxe.root;

namespace haxe.io
{
	public class Eof : haxe.lang.HxObject
	{
		
		public Eof(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public Eof()
		{
			#line 25 "Src/haxe/io/Eof.hx"
			haxe.io.Eof.__hx_ctor_haxe_io_Eof(this);
		}
		
		
		public static   void __hx_ctor_haxe_io_Eof(haxe.io.Eof __hx_this)
		{
		}
		
		
		public virtual   string toString()
		{
			#line 28 "Src/haxe/io/Eof.hx"
			return "Eof";
		}
		
		
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			#line 24 "Src/haxe/io/Eof.hx"
			int __temp_hash236 = hash;
			#line 24 "Src/haxe/io/Eof.hx"
			if (( __temp_hash236 == 946786476 )) {
				#line 28 "Src/haxe/io/Eof.hx"
				return new haxe.lang.Closure(this, "toString", 946786476);
			}
			
			#line 24 "Src/haxe/io/Eof.hx"
			return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties) ;
		}
		
		
		public override   object __hx_invokeField(string field, int hash, haxe.root.Array dynargs)
		{
			#line 24 "Src/haxe/io/Eof.hx"
			int __temp_hash246 = hash;
			#line 24 "Src/haxe/io/Eof.hx"
			if (( __temp_hash246 == 946786476 )) {
				#line 28 "Src/haxe/io/Eof.hx"
				return this.toString();
			}
			
			#line 24 "Src/haxe/io/Eof.hx"
			return base.__hx_invokeField(field, hash, dynargs);
		}
		
		
		 override public   string ToString()
		{
			return this.toString();
		}
		
		
	}
}
