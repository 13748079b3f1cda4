/*
 * Copies maxBuilders from the builders base definition into storage at map/builders. Only
 * itemLevelChanged and rebuild write; the add, remove and state-change handlers do nothing.
 * tryUpdateBuildersBase handles one item and reports whether it was a builders base, which lets
 * rebuild stop at the first match.
 */
using System;

namespace evtedor.modules._PlayerModule
{
	public class BuildersBaseLevelListener : haxe.lang.HxObject, IMapChangeListener
	{
		public BuildersBaseLevelListener(haxe.lang.EmptyObject __hx_empty)
		{
		}
		
		public BuildersBaseLevelListener(evtedor.Context ctx)
		{
			unchecked
			{
				evtedor.modules._PlayerModule.BuildersBaseLevelListener.__hx_ctor_evtedor_modules__PlayerModule_BuildersBaseLevelListener(this, ctx);
			}
		}
		
		
		public static void __hx_ctor_evtedor_modules__PlayerModule_BuildersBaseLevelListener(evtedor.modules._PlayerModule.BuildersBaseLevelListener __hx_this, evtedor.Context ctx)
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
		/// Empty: adding an item does not change map/builders here.
		/// </summary>
		public virtual void itemAdded(object item)
		{
			unchecked
			{
			}
		}
		
		
		/// <summary>
		/// Empty: removing an item leaves map/builders as it was.
		/// </summary>
		public virtual void itemRemoved(object item)
		{
			unchecked
			{
			}
		}
		
		
		/// <summary>
		/// Items that do not cast with as_BuildersBase arrive as null, and tryUpdateBuildersBase
		/// returns false without writing.
		/// </summary>
		public virtual void itemLevelChanged(object item, int oldLevel)
		{
			unchecked
			{
				this.tryUpdateBuildersBase(evtedor.CastTools.as_BuildersBase(item));
			}
		}
		
		
		/// <summary>
		/// Looks up the definition at mapItems/&lt;defId&gt;, casts it with as_BuildersBaseDef and
		/// writes levels[level].maxBuilders to map/builders. Returns true only after a write; a
		/// missing definition throws instead of returning false.
		/// </summary>
		public virtual bool tryUpdateBuildersBase(object buildersBase)
		{
			unchecked
			{
				if (((object) (buildersBase) ) != null)
				{
					object mapItemDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("mapItems") ), ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(buildersBase, "defId", 1461859584, true))) )}));
					if (((object) (mapItemDef) ) == null)
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:681: characters 22-75)");
					}
					
					// Overwrites, not adds: a builders base at level 3 stores
					// levels[3].maxBuilders as a double, replacing the previous map/builders
					// value.
					this.context.storage._set(new global::haxe.root.Array<object>(new object[]{((string) ("map") ), ((string) ("builders") )}), ((double) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(evtedor.CastTools.as_BuildersBaseDef(mapItemDef), "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(buildersBase, "level", 1919096196, true)) )), "maxBuilders", 1233840060, true)) ));
					return true;
				}
				
				return false;
			}
		}
		
		
		/// <summary>
		/// Empty: state changes do not affect map/builders here.
		/// </summary>
		public virtual void itemStateChanged(object item, object oldState)
		{
			unchecked
			{
			}
		}
		
		
		/// <summary>
		/// Stops at the first builders base met in Reflect.fields order; if there is none,
		/// map/builders is left unchanged.
		/// </summary>
		public virtual void rebuild()
		{
			unchecked
			{
				// Throws when map/items is absent, before any write.
				object items = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{((string) ("map") ), ((string) ("items") )}));
				if (((object) (items) ) == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:693: characters 23-60)");
				}
				
				{
					int _g = 0;
					global::haxe.root.Array<string> _g1 = global::haxe.root.Reflect.fields(items);
					while (_g < _g1.length)
					{
						string itemKey = ((string) (_g1.__get(_g)) );
						_g++;
						if (this.tryUpdateBuildersBase(evtedor.CastTools.as_BuildersBase(global::haxe.root.Reflect.field(items, itemKey))))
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
					
					
					case 1306951917:
					{
						return new global::haxe.lang.Closure(this, "tryUpdateBuildersBase", 1306951917);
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
					
					
					// Unlike the void methods, tryUpdateBuildersBase returns its bool result to
					// the dynamic caller.
					case 1306951917:
					{
						return this.tryUpdateBuildersBase(dynargs.__get(0));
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
		
		
		/// <summary>
		/// Only context is listed as a field of this class.
		/// </summary>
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
