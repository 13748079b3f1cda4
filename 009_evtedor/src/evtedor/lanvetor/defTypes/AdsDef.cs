/*
 * Reads the ads setup: a list of content options, a minimum and maximum length kept as doubles,
 * and a map of provider names to on or off flags. Each content option is built by its own
 * constructor. The provider object is copied field by field into a new Dictionary of bools, so
 * later changes to the source object do not reach it.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
	public class AdsDef
	{
		public AdsDef(object value)
		{
			unchecked
			{
				global::lanvetor.evtedor.defData.AdContentOptionDef[] __temp_NR3984 = default(global::lanvetor.evtedor.defData.AdContentOptionDef[]);
				// The cast requires "adContentOptions" to hold an array; any other type throws.
				global::haxe.root.Array __temp_a3985 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "adContentOptions", 464414568, true)) );
				int __temp_g3986 = __temp_a3985.length;
				global::lanvetor.evtedor.defData.AdContentOptionDef[] __temp_a3998 = new global::lanvetor.evtedor.defData.AdContentOptionDef[__temp_g3986];
				{
					// Counts down from the last index so each option keeps its source position. An
					// empty "adContentOptions" array gives an empty array.
					while (((__temp_g3986--) > 0))
					{
						__temp_a3998[__temp_g3986] = new global::lanvetor.evtedor.defData.AdContentOptionDef(__temp_a3985.__get(__temp_g3986));
					}
					
				}
				
				__temp_NR3984 = __temp_a3998;
				this._adContentOptions = __temp_NR3984;
				// Both lengths stay doubles with no int cast, so fractional values are kept.
				this._maxAdLangth = global::haxe.lang.Runtime.getField_f(value, "maxAdLangth", 1715954409, true);
				this._minAdLangth = global::haxe.lang.Runtime.getField_f(value, "minAdLangth", 724371415, true);
				global::System.Collections.Generic.Dictionary<string, bool> __temp_NR3996 = default(global::System.Collections.Generic.Dictionary<string, bool>);
				// The map always exists after construction; a providers object with no fields
				// yields an empty Dictionary.
				global::System.Collections.Generic.Dictionary<string, bool> __temp_map3997 = new global::System.Collections.Generic.Dictionary<string, bool>();
				{
					object __temp_mfield3979 = global::haxe.lang.Runtime.getField(value, "providers", 796465698, true);
					{
						int __temp_i3980 = 0;
						global::haxe.root.Array __temp_keys3981 = global::haxe.root.Reflect.fields(__temp_mfield3979);
						{
							while (( ( __temp_i3980 < __temp_keys3981.length ) ))
							{
								string __temp_k3982 = global::haxe.lang.Runtime.toString(__temp_keys3981.__get(__temp_i3980));
									
								__temp_i3980 = ( __temp_i3980 + 1 );
								// Each flag passes through the runtime bool conversion, and
								// Dictionary.Add would throw on a repeated provider name.
								__temp_map3997.Add(__temp_k3982, global::haxe.lang.Runtime.toBool(global::haxe.root.Reflect.@field(__temp_mfield3979, __temp_k3982)));
							}
							
						}
						
					}
					
				}
				
				__temp_NR3996 = __temp_map3997;
				this._providers = __temp_NR3996;
			}
		}
		
		
		protected  global::lanvetor.evtedor.defData.AdContentOptionDef[] _get_adContentOptions()
		{
			unchecked
			{
				return this._adContentOptions;
			}
		}
		
		
		public  global::lanvetor.evtedor.defData.AdContentOptionDef[] adContentOptions
		{
			get
			{
				return this._get_adContentOptions();
			}
		}
		
		
		protected  double _get_maxAdLangth()
		{
			unchecked
			{
				return this._maxAdLangth;
			}
		}
		
		
		public  double maxAdLangth
		{
			get
			{
				return this._get_maxAdLangth();
			}
		}
		
		
		protected  double _get_minAdLangth()
		{
			unchecked
			{
				return this._minAdLangth;
			}
		}
		
		
		public  double minAdLangth
		{
			get
			{
				return this._get_minAdLangth();
			}
		}
		
		
		protected  global::System.Collections.Generic.Dictionary<string, bool> _get_providers()
		{
			unchecked
			{
				return this._providers;
			}
		}
		
		
		public  global::System.Collections.Generic.Dictionary<string, bool> providers
		{
			get
			{
				// Hands out the Dictionary itself, so edits by a caller are seen by every other
				// reader of this definition.
				return this._get_providers();
			}
		}
		
		
		
		//end of AdsDef
		protected  global::lanvetor.evtedor.defData.AdContentOptionDef[] _adContentOptions;
		
		protected  double _maxAdLangth;
		
		protected  double _minAdLangth;
		
		protected  global::System.Collections.Generic.Dictionary<string, bool> _providers;
	}
}
