/*
 * Holds a string hash that Context.execute uses to fingerprint change descriptions, and a generic
 * dictionary that fills itself from an object's reflected fields. The dictionary then applies
 * updates addressed by a stack of keys. Dispatch takes one key per level, hands deeper paths to
 * the child value and raises ItemChanged when the last key is stored or removed.
 */
using System;
using haxe.lang;

namespace elravan
{
	/// <summary>
	/// Various handy methods.
	/// </summary>
	public class Utils
	{
		
		public  Utils()
		{
		}
		
		
		/// <summary>
		/// Starts at 5381 and, for each UTF-16 code unit, multiplies by 33 (a shift by 5 plus
		/// itself) and adds the unit. An empty string gives 5381 and "ab" gives (5381*33+97)*33+98
		/// = 5863208. Long strings wrap around int in the default unchecked context.
		/// </summary>
		public static   int hash(string key)
		{
			#line 25 "Src/elravan/Utils.hx"
			int hv = 5381;
			#line 26 "Src/elravan/Utils.hx"
			int _g_current = 0;
			#line 26 "Src/elravan/Utils.hx"
			int _g_length = key.Length;
			#line 26 "Src/elravan/Utils.hx"
			while (( _g_current < _g_length )) {
				#line 26 "Src/elravan/Utils.hx"
				int c1 = ( _g_current++ );
				#line 28 "Src/elravan/Utils.hx"
				hv = ( ( ( hv << 5 ) + hv ) + ((int) (key[c1]) ) );
			}
			
			#line 32 "Src/elravan/Utils.hx"
			return hv;
		}
		
		
	}
}

namespace elravan.clientapi
{
	public class DispatchingDictionary<K, V, VD> : global::System.Collections.Generic.Dictionary<K, V> , elravan.clientapi.IDispatcher
	{
		/// <summary>
		/// Copies every reflected field of src through the two converters. If two field names
		/// convert to the same key, the later field overwrites the earlier one.
		/// </summary>
		public DispatchingDictionary(global::System.Func<string, K> convertKey, global::System.Func<object, V> convertValue, object src) : base()
		{
			this.convertKey = convertKey;
			this.convertValue = convertValue;
			int _g = 0;
			global::haxe.root.Array fields = global::haxe.root.Reflect.fields(src);
			while (( _g < fields.length )) 
			{
				string fieldName = global::haxe.lang.Runtime.toString(fields[_g]);
				_g++;
				this[convertKey(fieldName)] = convertValue(global::haxe.root.Reflect.field(src, fieldName));
			}
		}
		
		
		protected  global::System.Func<string, K> convertKey;
		
		protected  global::System.Func<object, V> convertValue;
		
		
		 public event System.Action<K, VD> ItemChanged;
		/// <summary>
		/// Pops one key. With keys left, the entry must exist and implement IDispatcher, or the
		/// lookup or cast throws. A null value removes the entry and reports default(VD). Otherwise
		/// the converted value is stored and cast through object to VD, which throws unless V
		/// converts to VD. Always returns true.
		/// </summary>
		public virtual   bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			#line 55 "Src/elravan/clientapi/DispatchingDictionary.cs"
			string key = path.Pop();
			#line 58 "Src/elravan/clientapi/DispatchingDictionary.cs"
			if (( path.Count > 0 )) {
				#line 59 "Src/elravan/clientapi/DispatchingDictionary.cs"
				return ((elravan.clientapi.IDispatcher) (this[this.convertKey(key)]) ).Dispatch(path, value);
			}
			
			#line 61 "Src/elravan/clientapi/DispatchingDictionary.cs"
			K convertedKey = this.convertKey(key);
			if (( value == default(object) )) {
				#line 63 "Src/elravan/clientapi/DispatchingDictionary.cs"
				this.Remove(convertedKey);
				
				// calling event                                  
				if (ItemChanged != null){
					ItemChanged(convertedKey, default(VD));
				}
			}
			else {
				#line 66 "Src/elravan/clientapi/DispatchingDictionary.cs"
				V convertedValue = this.convertValue(value);
				#line 67 "Src/elravan/clientapi/DispatchingDictionary.cs"
				this[convertedKey] = convertedValue;
				
				// calling event                                  
				if (ItemChanged != null){
					ItemChanged(convertedKey, (VD) (object) convertedValue);
				}
			}
			
			#line 70 "Src/elravan/clientapi/DispatchingDictionary.cs"
			return true;
		}
		
		
	}
}
