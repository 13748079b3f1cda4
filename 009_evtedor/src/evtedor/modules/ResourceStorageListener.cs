/*
 * Keeps a running resource capacity total at storage path self/resourceLimits in step with the map
 * items whose definition casts to a resource storage definition. Each handler looks up the item's
 * defId under mapItems in context.defs and reads levels[level].capacity from that definition. It
 * then folds that capacity into the stored total with ResourceTools.add or sub. Items whose state
 * has stateId "building" stay out of the total until itemStateChanged sees them leave that state.
 * rebuild recomputes the whole total from map/items, and the incremental handlers adjust it from
 * there. The __hx_ members let the dynamic runtime read, set, list and call these members by name
 * and hash.
 */
using System;

namespace evtedor.modules
{
	public class ResourceStorageListener : haxe.lang.HxObject, IMapChangeListener
	{
		/// <summary>
		/// Leaves context unset, so no handler or rebuild can be used until context is assigned,
		/// for example through __hx_setField.
		/// </summary>
		public ResourceStorageListener(haxe.lang.EmptyObject __hx_empty)
		{
		}
		
		/// <summary>
		/// Delegates to the static constructor body, so the field assignment lives in one place.
		/// </summary>
		public ResourceStorageListener(evtedor.Context ctx)
		{
			unchecked
			{
				evtedor.modules.ResourceStorageListener.__hx_ctor_evtedor_modules_ResourceStorageListener(this, ctx);
			}
		}
		
		
		/// <summary>
		/// Only stores ctx and does not check it. A null context shows up later as a
		/// NullReferenceException in the first handler or rebuild that touches defs or storage.
		/// </summary>
		public static void __hx_ctor_evtedor_modules_ResourceStorageListener(evtedor.modules.ResourceStorageListener __hx_this, evtedor.Context ctx)
		{
			unchecked
			{
				{
					__hx_this.context = ctx;
				}
			}
		}
		
		
		/// <summary>
		/// Shared by every method: defs supplies item definitions, and storage holds both map/items
		/// and the self/resourceLimits total.
		/// </summary>
		public evtedor.Context context;
		/// <summary>
		/// Adds the capacity of the item's current level to the total. Building items are skipped
		/// because itemStateChanged adds their capacity once they leave the building state; without
		/// this skip, an item added while building would be counted twice.
		/// </summary>
		public virtual void itemAdded(object item)
		{
			unchecked
			{
				if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)), "building"))
				{
					return;
				}
				
				// Definitions are looked up at mapItems/<defId>. A missing definition is a hard
				// error that throws, not a skip.
				object mapItemDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("mapItems") ), ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))) )}));
				if (((object) (mapItemDef) ) == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:525: characters 18-63)");
				}
				
				// A definition that exists but does not cast to a resource storage definition
				// means the item stores nothing, so the handler returns without writing.
				object storageData = evtedor.CastTools.as_ResourceStorageBaseDef(mapItemDef);
				if (((object) (storageData) ) == null)
				{
					return;
				}
				
				// A missing total is replaced by an empty object before adding, so the first
				// storage item creates the entry. Example: with no resourceLimits and an item at
				// level 2, the stored value becomes add(empty object, levels[2].capacity).
				object resourceLimits = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("resourceLimits") )}));
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("resourceLimits") )}), global::evtedor.ResourceTools.@add(resourceLimits != null?resourceLimits:new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(storageData, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "capacity", 1136329018, true)));
			}
		}
		
		
		/// <summary>
		/// Mirrors itemAdded: subtracts the capacity of the item's current level. The same building
		/// skip means an item that was never added is never subtracted.
		/// </summary>
		public virtual void itemRemoved(object item)
		{
			unchecked
			{
				if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)), "building"))
				{
					return;
				}
				
				object mapItemDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("mapItems") ), ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))) )}));
				if (((object) (mapItemDef) ) == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:537: characters 18-63)");
				}
				
				object storageData = evtedor.CastTools.as_ResourceStorageBaseDef(mapItemDef);
				if (((object) (storageData) ) == null)
				{
					return;
				}
				
				object resourceLimits = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("resourceLimits") )}));
				// Uses the item's level at removal time, which must be the level whose capacity is
				// in the total; itemLevelChanged keeps the two in step.
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("resourceLimits") )}), global::evtedor.ResourceTools.sub(resourceLimits != null?resourceLimits:new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(storageData, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "capacity", 1136329018, true)));
			}
		}
		
		
		/// <summary>
		/// Swaps the old level's capacity for the new one in a single write, so the total never
		/// holds both or neither.
		/// </summary>
		public virtual void itemLevelChanged(object item, int oldLevel)
		{
			unchecked
			{
				// Like the other handlers, this skips items in the building state, because their
				// capacity was not counted as added.
				if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)), "building"))
				{
					return;
				}
				
				object mapItemDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("mapItems") ), ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))) )}));
				if (((object) (mapItemDef) ) == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:546: characters 18-63)");
				}
				
				object storageData = evtedor.CastTools.as_ResourceStorageBaseDef(mapItemDef);
				if (((object) (storageData) ) == null)
				{
					return;
				}
				
				object resourceLimits = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("resourceLimits") )}));
				// The inner sub runs first. Example: with oldLevel 1 and level 2, the stored value
				// becomes add(sub(total, levels[1].capacity), levels[2].capacity).
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("resourceLimits") )}), global::evtedor.ResourceTools.@add(global::evtedor.ResourceTools.sub(resourceLimits != null?resourceLimits:new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(storageData, "levels", 609205871, true)) ).__get(((int) (oldLevel) )), "capacity", 1136329018, true)), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(storageData, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "capacity", 1136329018, true)));
			}
		}
		
		
		/// <summary>
		/// Completes what itemAdded skipped: when an item leaves "building", its capacity at its
		/// current level is added. Any other previous state returns at once.
		/// </summary>
		public virtual void itemStateChanged(object item, object oldState)
		{
			unchecked
			{
				// Tests oldState, not the item's current state, so only a transition out of
				// "building" adds capacity.
				if (!string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(oldState, "stateId", 912399436, true)), "building"))
				{
					return;
				}
				
				object mapItemDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("mapItems") ), ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))) )}));
				if (((object) (mapItemDef) ) == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:558: characters 18-63)");
				}
				
				object storageData = evtedor.CastTools.as_ResourceStorageBaseDef(mapItemDef);
				if (((object) (storageData) ) == null)
				{
					return;
				}
				
				object resourceLimits = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("resourceLimits") )}));
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("resourceLimits") )}), global::evtedor.ResourceTools.@add(resourceLimits != null?resourceLimits:new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(storageData, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "capacity", 1136329018, true)));
			}
		}
		
		
		/// <summary>
		/// Recomputes the total from scratch over every entry of map/items, with the same building
		/// and non-storage skips as the handlers. It then overwrites self/resourceLimits once at
		/// the end.
		/// </summary>
		public virtual void rebuild()
		{
			unchecked
			{
				// Throws when map/items is absent, so the map must already be in storage before
				// rebuild runs.
				object items = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{((string) ("map") ), ((string) ("items") )}));
				if (((object) (items) ) == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:567: characters 23-60)");
				}
				
				// Starts from an empty object rather than the stored total, so earlier incremental
				// results are discarded.
				object resourceLimit = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
				{
					int _g = 0;
					// Every storage item is summed, so the result does not depend on the order of
					// the field names Reflect.fields returns.
					global::haxe.root.Array<string> _g1 = global::haxe.root.Reflect.fields(items);
					while (_g < _g1.length)
					{
						string itemKey = ((string) (_g1.__get(_g)) );
						_g++;
						object item = global::haxe.root.Reflect.field(items, itemKey);
						if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)), "building"))
						{
							continue;
						}
						
						object mapItemDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("mapItems") ), ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))) )}));
						if (((object) (mapItemDef) ) == null)
						{
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:573: characters 22-67)");
						}
						
						object storageData = evtedor.CastTools.as_ResourceStorageBaseDef(mapItemDef);
						if (((object) (storageData) ) == null)
						{
							continue;
						}
						
						resourceLimit = global::evtedor.ResourceTools.@add(resourceLimit, global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(storageData, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "capacity", 1136329018, true));
					}
				}
				// Written even when no item qualifies, which leaves an empty object as the total.
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{((string) ("self") ), ((string) ("resourceLimits") )}), resourceLimit);
			}
		}
		
		
		/// <summary>
		/// Only context can be set here; other names fall through to the base class.
		/// </summary>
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
		/// Returns context, or a Closure bound to this for each handler name; unknown hashes go to
		/// the base class.
		/// </summary>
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
		/// Calls the matching method with arguments from dynargs; itemLevelChanged's second
		/// argument is converted with Runtime.toInt. The methods are void, so each handled case
		/// returns null.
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
		
		
		/// <summary>
		/// Adds "context" to the field list before the base class adds its own fields.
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
