/*
 * Mirrors a safe box's level into storage at self/safeBoxLevel. updateSafeBoxLevel identifies a
 * safe box by reading mapItems/<defId>/type from context.defs and comparing it with "safeBox". It
 * writes the item's level when they match. itemAdded, itemLevelChanged and rebuild all go through
 * it, while removal and state changes leave the stored level untouched.
 */
using System;

namespace evtedor.modules._PlayerModule
{
	public class SafeBoxLevelListener : haxe.lang.HxObject, IMapChangeListener
	{
		public SafeBoxLevelListener(haxe.lang.EmptyObject __hx_empty)
		{
		}
		
		public SafeBoxLevelListener(evtedor.Context ctx)
		{
			unchecked
			{
				evtedor.modules._PlayerModule.SafeBoxLevelListener.__hx_ctor_evtedor_modules__PlayerModule_SafeBoxLevelListener(this, ctx);
			}
		}
		
		
		public static void __hx_ctor_evtedor_modules__PlayerModule_SafeBoxLevelListener(evtedor.modules._PlayerModule.SafeBoxLevelListener __hx_this, evtedor.Context ctx)
		{
			unchecked
			{
				{
					__hx_this.context = ctx;
				}
			}
		}
		
		
		public evtedor.Context context;
		/// <summary>
		/// Returns true only when the definition's type is "safeBox" and the level was written.
		/// There is no explicit null check here: any lookup result whose string form is not
		/// "safeBox" simply returns false.
		/// </summary>
		public virtual bool updateSafeBoxLevel(object item)
		{
			unchecked
			{
				if (string.Equals(global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("mapItems") ), ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))) ), ((string) ("type") )}))), "safeBox"))
				{
					// Overwrites rather than adjusts: the item's level is stored as a double.
					this.context.storage._set(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("safeBoxLevel") )}), ((double) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ));
					return true;
				}
				
				return false;
			}
		}
		
		
		/// <summary>
		/// The bool result is not needed here; items that are not safe boxes leave storage
		/// unchanged.
		/// </summary>
		public virtual void itemAdded(object item)
		{
			unchecked
			{
				this.updateSafeBoxLevel(item);
			}
		}
		
		
		/// <summary>
		/// Empty: removing a safe box leaves the last written level in storage.
		/// </summary>
		public virtual void itemRemoved(object item)
		{
			unchecked
			{
			}
		}
		
		
		/// <summary>
		/// Same update as itemAdded; oldLevel is unused because the level is replaced.
		/// </summary>
		public virtual void itemLevelChanged(object item, int oldLevel)
		{
			unchecked
			{
				this.updateSafeBoxLevel(item);
			}
		}
		
		
		public virtual void itemStateChanged(object item, object oldState)
		{
			unchecked
			{
			}
		}
		
		
		/// <summary>
		/// Stops at the first item updateSafeBoxLevel accepts, in Reflect.fields order. Throws when
		/// map/items is absent and writes nothing if no safe box is found.
		/// </summary>
		public virtual void rebuild()
		{
			unchecked
			{
				object items = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{((string) ("map") ), ((string) ("items") )}));
				if (((object) (items) ) == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:730: characters 23-60)");
				}
				
				{
					int _g = 0;
					global::haxe.root.Array<string> _g1 = global::haxe.root.Reflect.fields(items);
					while (_g < _g1.length)
					{
						string itemKey = ((string) (_g1.__get(_g)) );
						_g++;
						object item = global::haxe.root.Reflect.field(items, itemKey);
						if (this.updateSafeBoxLevel(item))
						{
							return ;
						}
					}
				}
			}
		}
		
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			unchecked
			{
				switch (hash)
				{
					case 427267567:
					{
						this.context = ((evtedor.Context) (value) );
						return value;
					}
					
				}
			}
			return base.__hx_setField(field, hash, value, handleProperties);
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			unchecked
			{
				switch (hash)
				{
					case 562376347:
					{
						return new global::haxe.lang.Closure(this, "rebuild", 562376347);
					}
					
					
					case 144021654:
					{
						return new global::haxe.lang.Closure(this, "itemStateChanged", 144021654);
					}
					
					
					case 698948995:
					{
						return new global::haxe.lang.Closure(this, "itemLevelChanged", 698948995);
					}
					
					
					case 1359125197:
					{
						return new global::haxe.lang.Closure(this, "itemRemoved", 1359125197);
					}
					
					
					case 472857261:
					{
						return new global::haxe.lang.Closure(this, "itemAdded", 472857261);
					}
					
					
					case 1936722319:
					{
						return new global::haxe.lang.Closure(this, "updateSafeBoxLevel", 1936722319);
					}
					
					
					case 427267567:
					{
						return this.context;
					}
					
				}
			}
			return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
		}
		
		
		public override object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs)
		{
			unchecked
			{
				switch (hash)
				{
					case 562376347:
					{
						this.rebuild();
						break;
					}
					
					
					case 144021654:
					{
						this.itemStateChanged(dynargs.__get(0), dynargs.__get(1));
						break;
					}
					
					
					case 698948995:
					{
						this.itemLevelChanged(dynargs.__get(0), global::haxe.lang.Runtime.toInt(dynargs.__get(1)));
						break;
					}
					
					
					case 1359125197:
					{
						this.itemRemoved(dynargs.__get(0));
						break;
					}
					
					
					case 472857261:
					{
						this.itemAdded(dynargs.__get(0));
						break;
					}
					
					
					case 1936722319:
					{
						// updateSafeBoxLevel's bool is returned to the dynamic caller; the other
						// handled cases return null.
						return this.updateSafeBoxLevel(dynargs.__get(0));
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
			}
			return null;
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array baseArr)
		{
			unchecked
			{
				baseArr.push("context");
				{
					base.__hx_getFields(baseArr);
				}
			}
		}
		
	}
}
