/*
 * Keeps the player's energy at self/player/energy in step with the command posts on the map. The
 * add, remove and level handlers look up the item's definition and cast it with as_CommandPostDef.
 * They then pass a signed delta, taken from levels[level].energy, to changeEnergy, which adds it
 * to the stored value. rebuild instead sums the energy of all command posts and overwrites the
 * stored value. No item state is checked, so items in any state count, and itemStateChanged does
 * nothing.
 */
using System;

namespace evtedor.modules._PlayerModule
{
	public class EnergyListener : haxe.lang.HxObject, IMapChangeListener
	{
		public EnergyListener(haxe.lang.EmptyObject __hx_empty)
		{
		}
		
		/// <summary>
		/// Stores ctx through the static constructor body; the EmptyObject constructor above leaves
		/// context unset.
		/// </summary>
		public EnergyListener(evtedor.Context ctx)
		{
			unchecked
			{
				evtedor.modules._PlayerModule.EnergyListener.__hx_ctor_evtedor_modules__PlayerModule_EnergyListener(this, ctx);
			}
		}
		
		
		public static void __hx_ctor_evtedor_modules__PlayerModule_EnergyListener(evtedor.modules._PlayerModule.EnergyListener __hx_this, evtedor.Context ctx)
		{
			unchecked
			{
				{
					__hx_this.context = ctx;
				}
			}
		}
		
		
		/// <summary>
		/// Shared context: defs supplies command post definitions, and storage holds map/items and
		/// the energy value.
		/// </summary>
		public evtedor.Context context;
		/// <summary>
		/// Adds the energy of the item's current level. A definition that is not a command post is
		/// ignored, but a missing definition throws.
		/// </summary>
		public virtual void itemAdded(object item)
		{
			unchecked
			{
				object mapItemDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("mapItems") ), ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))) )}));
				if (((object) (mapItemDef) ) == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:590: characters 18-63)");
				}
				
				object commandPost = evtedor.CastTools.as_CommandPostDef(mapItemDef);
				if (((object) (commandPost) ) != null)
				{
					// levels is indexed by the item's level, and the energy value is cast to int
					// before it is added.
					this.changeEnergy(((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(commandPost, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "energy", 2067310792, true)) ));
				}
			}
		}
		
		
		/// <summary>
		/// Subtracts the same amount itemAdded added, using the item's level at removal. This only
		/// balances if the level has not changed without itemLevelChanged running.
		/// </summary>
		public virtual void itemRemoved(object item)
		{
			unchecked
			{
				object mapItemDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("mapItems") ), ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))) )}));
				if (((object) (mapItemDef) ) == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:596: characters 18-63)");
				}
				
				object commandPost = evtedor.CastTools.as_CommandPostDef(mapItemDef);
				if (((object) (commandPost) ) != null)
				{
					this.changeEnergy(-((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(commandPost, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "energy", 2067310792, true)) ));
				}
			}
		}
		
		
		/// <summary>
		/// Applies the difference between the new and old level's energy in one call. Example: with
		/// levels[1].energy 10, levels[2].energy 15, oldLevel 1 and level 2, this calls
		/// changeEnergy(5).
		/// </summary>
		public virtual void itemLevelChanged(object item, int oldLevel)
		{
			unchecked
			{
				object mapItemDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("mapItems") ), ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))) )}));
				if (((object) (mapItemDef) ) == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:602: characters 18-63)");
				}
				
				object commandPost = evtedor.CastTools.as_CommandPostDef(mapItemDef);
				if (((object) (commandPost) ) != null)
				{
					this.changeEnergy(((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(commandPost, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "energy", 2067310792, true)) ) - ((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(commandPost, "levels", 609205871, true)) ).__get(((int) (oldLevel) )), "energy", 2067310792, true)) ));
				}
			}
		}
		
		
		/// <summary>
		/// Empty: state changes do not alter energy here.
		/// </summary>
		public virtual void itemStateChanged(object item, object oldState)
		{
			unchecked
			{
			}
		}
		
		
		/// <summary>
		/// Sums the energy of every command post in map/items and overwrites self/player/energy. An
		/// empty map writes 0.
		/// </summary>
		public virtual void rebuild()
		{
			unchecked
			{
				// Accumulates the summed energy as an int, starting from zero rather than the
				// stored value.
				int capacity = 0;
				object items = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{((string) ("map") ), ((string) ("items") )}));
				// Throws when map/items is absent, before anything is written.
				if (((object) (items) ) == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:614: characters 23-60)");
				}
				
				{
					int _g = 0;
					global::haxe.root.Array<string> _g1 = global::haxe.root.Reflect.fields(items);
					while (_g < _g1.length)
					{
						string itemKey = ((string) (_g1.__get(_g)) );
						_g++;
						object item = global::haxe.root.Reflect.field(items, itemKey);
						object mapItemDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("mapItems") ), ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))) )}));
						if (((object) (mapItemDef) ) == null)
						{
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:617: characters 22-67)");
						}
						
						object commandPost = evtedor.CastTools.as_CommandPostDef(mapItemDef);
						// Items whose definition is not a command post add nothing; a missing
						// definition still throws.
						if (((object) (commandPost) ) == null)
						{
							continue;
						}
						
						capacity = capacity + ((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(commandPost, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "energy", 2067310792, true)) );
					}
				}
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("player") ), ((string) ("energy") )}), ((object) (capacity) ));
			}
		}
		
		
		/// <summary>
		/// Reads the stored energy, treats a missing value as 0, converts it with Runtime.toInt,
		/// adds delta and writes the result back. Example: stored 20 with delta -5 gives 15. No
		/// lower bound is applied, so the result can go below zero.
		/// </summary>
		public virtual void changeEnergy(int delta)
		{
			unchecked
			{
				object v = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("player") ), ((string) ("energy") )}));
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("player") ), ((string) ("energy") )}), ((object) (global::haxe.lang.Runtime.toInt(v != null?v:((object) (0) )) + delta) ));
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
		
		
		/// <summary>
		/// Besides the handlers, exposes changeEnergy so it can be called dynamically.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			unchecked
			{
				switch (hash)
				{
					case 1650877016:
					{
						return new global::haxe.lang.Closure(this, "changeEnergy", 1650877016);
					}
					
					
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
		
		
		public override object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs)
		{
			unchecked
			{
				switch (hash)
				{
					case 1650877016:
					{
						// The dynamic delta argument is converted with Runtime.toInt before the
						// call.
						this.changeEnergy(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
						break;
					}
					
					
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
