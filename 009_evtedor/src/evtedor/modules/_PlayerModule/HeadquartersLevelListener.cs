/*
 * Mirrors the headquarters' level into storage at self/headquartersLevel. Only itemLevelChanged
 * and rebuild write; the other handlers are empty. A headquarters is recognised by casting the
 * item itself with CastTools.as_Headquarters, so no definition lookup is needed.
 */
using System;

namespace evtedor.modules._PlayerModule
{
	public class HeadquartersLevelListener : haxe.lang.HxObject, IMapChangeListener
	{
		public HeadquartersLevelListener(haxe.lang.EmptyObject __hx_empty)
		{
		}
		
		/// <summary>
		/// Stores ctx through the static constructor body; the EmptyObject constructor leaves
		/// context unset.
		/// </summary>
		public HeadquartersLevelListener(evtedor.Context ctx)
		{
			unchecked
			{
				evtedor.modules._PlayerModule.HeadquartersLevelListener.__hx_ctor_evtedor_modules__PlayerModule_HeadquartersLevelListener(this, ctx);
			}
		}
		
		
		public static void __hx_ctor_evtedor_modules__PlayerModule_HeadquartersLevelListener(evtedor.modules._PlayerModule.HeadquartersLevelListener __hx_this, evtedor.Context ctx)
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
		/// Empty: adding an item does not write the level here.
		/// </summary>
		public virtual void itemAdded(object item)
		{
			unchecked
			{
			}
		}
		
		
		/// <summary>
		/// Empty: removing an item leaves the stored level in place.
		/// </summary>
		public virtual void itemRemoved(object item)
		{
			unchecked
			{
			}
		}
		
		
		/// <summary>
		/// When the changed item casts to a headquarters, writes its new level as a double.
		/// oldLevel is not used because the value is replaced, not adjusted.
		/// </summary>
		public virtual void itemLevelChanged(object item, int oldLevel)
		{
			unchecked
			{
				object headquarters = evtedor.CastTools.as_Headquarters(item);
				if (((object) (headquarters) ) != null)
				{
					this.context.storage._set(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("headquartersLevel") )}), ((double) (global::haxe.lang.Runtime.getField_f(headquarters, "level", 1919096196, true)) ));
				}
			}
		}
		
		
		/// <summary>
		/// Empty: state changes do not affect the stored level.
		/// </summary>
		public virtual void itemStateChanged(object item, object oldState)
		{
			unchecked
			{
			}
		}
		
		
		/// <summary>
		/// Writes the level of the first headquarters met in Reflect.fields order, then returns.
		/// With no headquarters on the map, the stored level is left unchanged.
		/// </summary>
		public virtual void rebuild()
		{
			unchecked
			{
				// Throws when map/items is absent.
				object items = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{((string) ("map") ), ((string) ("items") )}));
				if (((object) (items) ) == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:653: characters 23-60)");
				}
				
				{
					int _g = 0;
					global::haxe.root.Array<string> _g1 = global::haxe.root.Reflect.fields(items);
					while (_g < _g1.length)
					{
						string itemKey = ((string) (_g1.__get(_g)) );
						_g++;
						object headquarters = evtedor.CastTools.as_Headquarters(global::haxe.root.Reflect.field(items, itemKey));
						if (((object) (headquarters) ) != null)
						{
							this.context.storage._set(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("headquartersLevel") )}), ((double) (global::haxe.lang.Runtime.getField_f(headquarters, "level", 1919096196, true)) ));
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
					
					
					case 427267567:
					{
						return this.context;
					}
					
				}
			}
			return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
		}
		
		
		/// <summary>
		/// All methods here are void, so each handled dynamic call returns null; unknown hashes go
		/// to the base class.
		/// </summary>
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
