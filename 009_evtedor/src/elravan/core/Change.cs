/*
 * Provides a recursive deep copy for untyped values, plus the Change variants that data storage
 * records, replays, describes and rolls back. copyObjectDynamic keeps strings, booleans and
 * non-NaN numbers as they are. It rebuilds arrays element by element and rebuilds any other value
 * as a fresh dynamic object from its reflected fields. Each Change factory packs its arguments
 * into a params array at fixed positions, which DataStorage reads back by index.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using haxe.lang;
using haxe.root;

namespace elravan.core
{
	/// <summary>
	/// Workaround for copying objects with inconstant fields.
	/// It accepts (and returns) static Dynamic type.
	/// Don't use it with objects participating in reflection/serializarion, as it strips RTTI info.
	/// </summary>
	public sealed class CopyObject
	{
		
		/// <summary>
		/// Every element and field goes back through this method, so a null or NaN anywhere in the
		/// tree makes the whole copy throw, not only at the top. Numeric types other than double,
		/// int and uint fail the number check and are rebuilt from their reflected fields instead.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static   object copyObjectDynamic(object value)
		{
			#line 195 "Src/elravan/core/CopyObject.hx"
			if (( value == default(object) )) {
				#line 195 "Src/elravan/core/CopyObject.hx"
				throw haxe.lang.HaxeException.wrap("Нельзя копировать null");
			}
			
			#line 196 "Src/elravan/core/CopyObject.hx"
			if (( ( value is bool ) || ( value is string ) )) {
				#line 196 "Src/elravan/core/CopyObject.hx"
				return value;
			}
			
			#line 197 "Src/elravan/core/CopyObject.hx"
			if (( ( ( value is double ) || ( value is int ) ) || ( value is uint ) )) {
				#line 197 "Src/elravan/core/CopyObject.hx"
				if (double.IsNaN(global::haxe.lang.Runtime.toDouble(value))) {
					#line 197 "Src/elravan/core/CopyObject.hx"
					throw haxe.lang.HaxeException.wrap("Нельзя копировать NaN");
				}
				
				#line 198 "Src/elravan/core/CopyObject.hx"
				return value;
			}
			
			#line 200 "Src/elravan/core/CopyObject.hx"
			if (( value is global::haxe.root.Array )) {
				#line 200 "Src/elravan/core/CopyObject.hx"
				global::haxe.root.Array arr2 = ( ( global::haxe.root.Array )value );
				#line 201 "Src/elravan/core/CopyObject.hx"
				// The copy keeps the source's length and is an Array<object>, whatever the source
				// element type was.
				global::haxe.root.Array res = new global::haxe.root.Array<object>(new object[( arr2).length]);
				#line 201 "Src/elravan/core/CopyObject.hx"
				{
					#line 201 "Src/elravan/core/CopyObject.hx"
					int _g1 = 0;
					#line 201 "Src/elravan/core/CopyObject.hx"
					int _g = arr2.length;
					#line 201 "Src/elravan/core/CopyObject.hx"
					while (( _g1 < _g )) {
						#line 201 "Src/elravan/core/CopyObject.hx"
						int i = _g1++;
						res[i] = global::elravan.core.CopyObject.copyObjectDynamic(arr2[i]);
					}
				}
				
				#line 203 "Src/elravan/core/CopyObject.hx"
				return res;
			}
			
			#line 206 "Src/elravan/core/CopyObject.hx"
			// Class instances land here too, so the result keeps only their reflected fields, as a
			// plain dynamic object.
			global::haxe.lang.DynamicObject res1 = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			#line 208 "Src/elravan/core/CopyObject.hx"
			{
				#line 208 "Src/elravan/core/CopyObject.hx"
				int _g2 = 0;
				#line 208 "Src/elravan/core/CopyObject.hx"
				global::haxe.root.Array _g3 = global::haxe.root.Reflect.fields(value);
				#line 208 "Src/elravan/core/CopyObject.hx"
				while (( _g2 < _g3.length )) {
					#line 208 "Src/elravan/core/CopyObject.hx"
					string field = global::haxe.lang.Runtime.toString(_g3[_g2]);
					#line 208 "Src/elravan/core/CopyObject.hx"
					_g2++;
					#line 209 "Src/elravan/core/CopyObject.hx"
					global::haxe.root.Reflect.setField(res1, field, global::elravan.core.CopyObject.copyObjectDynamic(global::haxe.root.Reflect.field(value, field)));
				}
			}
			
			#line 211 "Src/elravan/core/CopyObject.hx"
			return res1;
		}
		
		
		#line default
	}
	
	
	/// <summary>
	/// Index order matches __hx_constructs: Set 0, Delete 1, UseService 2, CreateService 3, Stat 4,
	/// ClientEvent 5, ExecuteServerCommand 6. DataStorage switches on these indexes and reads
	/// params by position; for a Set, the path is at 0, the new value at 1 and the old value at 2.
	/// Reordering either list or the arguments breaks replay, description and rollback.
	/// </summary>
	public class Change : haxe.lang.ParamEnum
	{
		public Change(int index, object[] @params) : base(index, @params)
		{
		}
		
		
		public static readonly string[] __hx_constructs = new string[]{"Set", "Delete", "UseService", "CreateService", "Stat", "ClientEvent", "ExecuteServerCommand"};
		
		public static   global::elravan.core.Change Set(global::haxe.root.Array path, object newValue, object oldValue)
		{
			return new global::elravan.core.Change(0, new object[]{path, newValue, oldValue});
		}
		
		
		public static   global::elravan.core.Change Delete(global::haxe.root.Array path, object oldValue)
		{
			return new global::elravan.core.Change(1, new object[]{path, oldValue});
		}
		
		
		public static   global::elravan.core.Change UseService(string id)
		{
			return new global::elravan.core.Change(2, new object[]{id});
		}
		
		
		public static   global::elravan.core.Change CreateService(string type, string ownerType, string ownerId, object @params)
		{
			return new global::elravan.core.Change(3, new object[]{type, ownerType, ownerId, @params});
		}
		
		
		public static   global::elravan.core.Change Stat(object data)
		{
			return new global::elravan.core.Change(4, new object[]{data});
		}
		
		
		public static   global::elravan.core.Change ClientEvent(object @event)
		{
			return new global::elravan.core.Change(5, new object[]{@event});
		}
		
		
		public static   global::elravan.core.Change ExecuteServerCommand(string name, global::haxe.root.Array @params)
		{
			return new global::elravan.core.Change(6, new object[]{name, @params});
		}
		
		
		/// <summary>
		/// Looks the name up by index, so a Delete change returns "Delete".
		/// </summary>
		public override   string getTag()
		{
			return global::elravan.core.Change.__hx_constructs[this.index];
		}
		
		
	}
}
