/*
 * Keeps a count per perk id in context.storage under ["self","perks",id] and resolves each id
 * against context.defs under ["perks",id] to total perk values by type and target. add and remove
 * change a count and then call notifyPerkChanged, which refreshes player resource rates for
 * "BuildingProduce" perks. Value queries run getPerksValue, then getPerksValueFromOwner or
 * getPerksValueFromSelf, then getPerksValueFromSet, then getCurrentPerks, which builds one {type,
 * target, value} row per matching perk. getAllPerksValues uses the same summing to group a set by
 * type and target. The __hx_ overrides route dynamic field access and calls to these members by
 * field hash.
 */
using System;
using haxe.lang;

namespace evtedor.modules{
	public class PerksModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves context null, and every method dereferences it, so context must be assigned, for
		/// example through __hx_setField, before any other call.
		/// </summary>
		public PerksModule(global::haxe.lang.EmptyObject empty) {
		}
		
		public PerksModule(global::evtedor.Context context) {
			global::evtedor.modules.PerksModule.__hx_ctor_evtedor_modules_PerksModule(this, context);
		}
		
		public static void __hx_ctor_evtedor_modules_PerksModule(global::evtedor.modules.PerksModule __hx_this, global::evtedor.Context context) {
			__hx_this.context = context;
		}
		
		/// <summary>
		/// Shared by all methods: storage holds the perk counts, defs holds the perk definitions,
		/// and modules.player receives rate updates.
		/// </summary>
		public global::evtedor.Context context;
		
		/// <summary>
		/// A missing count is treated as 0, so the first add stores 1 and a stored 2 becomes 3. The
		/// write happens before notifyPerkChanged, so a perk with no type in defs still gets its
		/// count raised before that call throws.
		/// </summary>
		public virtual void add(string id) {
			object amount = this.context.storage.@_get(new global::haxe.root.Array(new object[]{"self", "perks", id}));
			this.context.storage.@_set(new global::haxe.root.Array(new object[]{"self", "perks", id}), ((object) (( global::haxe.lang.Runtime.toInt((amount != null) ? (amount) : (0)) + 1 )) ));
			this.notifyPerkChanged(id);
		}
		
		/// <summary>
		/// A count of 3 is stored as 2. A count of 1 deletes the key instead of storing 0, so a
		/// zero count never stays in storage. A missing id gives -1, which only logs a trace and
		/// writes nothing. notifyPerkChanged runs in all three cases.
		/// </summary>
		public virtual void remove(string id) {
			object amount = this.context.storage.@_get(new global::haxe.root.Array(new object[]{"self", "perks", id}));
			int newAmount = ( global::haxe.lang.Runtime.toInt((amount != null) ? (amount) : (0)) - 1 );
			if ((newAmount > 0)) {
				this.context.storage.@_set(new global::haxe.root.Array(new object[]{"self", "perks", id}), ((object) (newAmount) ));
			}
			else if ((newAmount == 0)) {
				this.context.storage.@_delete(new global::haxe.root.Array(new object[]{"self", "perks", id}));
			}
			else {
				global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("WARRING: perk not found for remove: ", id), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"remove", "evtedor.modules.PerksModule", "PerksModule.hx"}, new int[]{1981972957}, new double[]{41.0}));
			}
			
			this.notifyPerkChanged(id);
		}
		
		/// <summary>
		/// Drops the whole self perk map in one delete and calls notifyPerkChanged for no id, so no
		/// resource-rate refresh follows.
		/// </summary>
		public virtual void removeAll() {
			this.context.storage.@_delete(new global::haxe.root.Array(new object[]{"self", "perks"}));
		}
		
		/// <summary>
		/// perks maps perk id to count and is walked in orderedKeys order. Every id must have a
		/// definition in defs, or the loop throws. Only perks whose type equals type are kept, and
		/// the target checks below narrow them further.
		/// </summary>
		public virtual global::haxe.root.Array getCurrentPerks(object perks, string type, string target) {
			global::haxe.root.Array couldBeApplied = new global::haxe.root.Array();
			{
				int index = 0;
				global::haxe.root.Array ids = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(perks);
				while (( index < ids.length )) {
					string id = global::haxe.lang.Runtime.toString(ids.__get(index));
					 ++ index;
					object perk = this.context.defs.@_get(new global::haxe.root.Array(new object[]{"perks", id}));
					if (perk == null) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PerksModule.hx:55: characters 26-62)");
					}
					if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true)), type)) {
						// With a null target, any perk that carries a targetUnit, targetMapItem or
						// targetResource is skipped, so only untargeted perks count.
						if (( string.Equals(target, default(string)) && ( (! string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetUnit", 668624501, true)), default(string))) || (! string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetMapItem", 1642736254, true)), default(string))) || (! string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetResource", 608978239, true)), default(string))) ) )) {
							continue;
						}
						// With a non-null target, a perk is kept when any one of its three target
						// fields equals target.
						if (( ( (! string.Equals(target, default(string))) && (! string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetUnit", 668624501, true)), target)) ) && (! string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetMapItem", 1642736254, true)), target)) ) && (! string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetResource", 608978239, true)), target)) ) {
							continue;
						}
						int amount = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(perks, id));
						object row = null;
						string row1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true));
						// The row's target takes targetUnit first, then targetMapItem, then
						// targetResource, and is null when none is present.
						string row2 = (global::haxe.root.Reflect.hasField(perk, "targetUnit")) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetUnit", 668624501, true))) : (((global::haxe.root.Reflect.hasField(perk, "targetMapItem")) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetMapItem", 1642736254, true))) : ((((global::haxe.root.Reflect.hasField(perk, "targetResource")) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetResource", 608978239, true))) : (default(string)))))));
						// The definition's value, or 0 if it has none, is scaled by the stored
						// count. For example, a value of 0.1 with a count of 3 gives 0.3 as a
						// double.
						double row3 = ( (( (global::haxe.root.Reflect.hasField(perk, "value")) ? (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(perk, "value", 834174833, true))) : (0.0) )) * ((double) (amount) ) );
						row = ((object) (new global::haxe.lang.DynamicObject(new int[]{116192081, 1292432058}, new object[]{((object) (row2) ), ((object) (row1) )}, new int[]{834174833}, new double[]{row3}) )) ;
						couldBeApplied.push(row);
					}
					
				}
				
			}
			
			return couldBeApplied;
		}
		
		/// <summary>
		/// A null includeNullTargets means true. The method adds up the value of each row from
		/// getCurrentPerks.
		/// </summary>
		public virtual double getPerksValueFromSet(object currentPerks, string type, string target, object includeNullTargets) {
			bool includeNulls = (includeNullTargets == null) ? true : global::haxe.lang.Runtime.toBool(includeNullTargets);
			global::haxe.root.Array perks = this.getCurrentPerks(currentPerks, type, target);
			double @value = 0.0;
			{
				int index = 0;
				global::haxe.root.Array list = perks;
				while (( index < list.length )) {
					object perk = list.__get(index);
					 ++ index;
					@value = ( @value + global::haxe.lang.Runtime.getField_f(perk, "value", 834174833, true) );
				}
				
			}
			
			// For a named target, the untargeted total of the same type is added once. The
			// recursive call passes a null target and false, so it does not recurse again. For
			// example, 0.2 targeted plus 0.1 untargeted gives 0.3.
			if (( (! string.Equals(target, default(string))) && includeNulls )) {
				@value = ( @value + this.getPerksValueFromSet(currentPerks, type, default(string), ((object) (false) )) );
			}
			
			return @value;
		}
		
		/// <summary>
		/// When no self perk map is stored, an empty object is passed instead, so the result is 0
		/// rather than an error.
		/// </summary>
		public virtual double getPerksValueFromSelf(string type, string target, object includeNullTargets) {
			bool includeNulls = (includeNullTargets == null) ? true : global::haxe.lang.Runtime.toBool(includeNullTargets);
			object perks = this.context.storage.@_get(new global::haxe.root.Array(new object[]{"self", "perks"}));
			return this.getPerksValueFromSet(((perks != null) ? (perks) : (new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]))), type, target, ((object) (includeNulls) ));
		}
		
		/// <summary>
		/// Same as getPerksValueFromSelf, but it reads the map stored under ["owner","perks"].
		/// </summary>
		public virtual double getPerksValueFromOwner(string type, string target, object includeNullTargets) {
			bool includeNulls = (includeNullTargets == null) ? true : global::haxe.lang.Runtime.toBool(includeNullTargets);
			object perks = this.context.storage.@_get(new global::haxe.root.Array(new object[]{"owner", "perks"}));
			return this.getPerksValueFromSet(((perks != null) ? (perks) : (new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]))), type, target, ((object) (includeNulls) ));
		}
		
		/// <summary>
		/// Whenever storage has any "owner" entry, only the owner's perks are counted and self
		/// perks are ignored entirely.
		/// </summary>
		public virtual double getPerksValue(string type, string target, object includeNullTargets) {
			bool includeNulls = (includeNullTargets == null) ? true : global::haxe.lang.Runtime.toBool(includeNullTargets);
			if (( this.context.storage.@_get(new global::haxe.root.Array(new object[]{"owner"})) != default(object) )) {
				return this.getPerksValueFromOwner(type, target, ((object) (includeNulls) ));
			}
			
			return this.getPerksValueFromSelf(type, target, ((object) (includeNulls) ));
		}
		
		/// <summary>
		/// The type is read straight from defs. A perk id without a type throws. Only
		/// "BuildingProduce" triggers updateResourceRates, and it is called with a null array.
		/// </summary>
		public virtual void notifyPerkChanged(string id) {
			string type = global::haxe.lang.Runtime.toString(this.context.defs.@_get(new global::haxe.root.Array(new object[]{"perks", id, "type"})));
			if (string.Equals(type, default(string))) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PerksModule.hx:110: characters 23-62)");
			}
			if (string.Equals(type, "BuildingProduce")) {
				this.context.modules.player.updateResourceRates(default(global::haxe.root.Array));
			}
			
		}
		
		
		/// <summary>
		/// Builds one row for each distinct (type, target) pair among the perks in the set. Each
		/// row's value comes from getPerksValueFromSet with includeNullTargets false, so targeted
		/// rows leave out untargeted perks. For example, perks A and B that share type and target
		/// make one row summing both, and B is skipped. The lookup is a linear scan, so the cost
		/// grows with the square of the number of perks.
		/// </summary>
		public virtual global::haxe.root.Array getAllPerksValues(object perks) {
			global::haxe.root.Array listOfValues = new global::haxe.root.Array();
			{
				int index = 0;
				global::haxe.root.Array ids = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(perks);
				while (( index < ids.length )) {
					string id = global::haxe.lang.Runtime.toString(ids.__get(index));
					 ++ index;
					global::haxe.root.Reflect.field(perks, id);
					object perk = this.context.defs.@_get(new global::haxe.root.Array(new object[]{"perks", id}));
					if (perk == null) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PerksModule.hx:124: characters 26-64)");
					}
					// The target is picked with the same priority as in getCurrentPerks, so it
					// matches the target of existing rows.
					string perkTarget = (global::haxe.root.Reflect.hasField(perk, "targetUnit")) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetUnit", 668624501, true))) : (((global::haxe.root.Reflect.hasField(perk, "targetMapItem")) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetMapItem", 1642736254, true))) : ((((global::haxe.root.Reflect.hasField(perk, "targetResource")) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetResource", 608978239, true))) : (default(string)))))));
					bool newValue = false;
					{
						int valueIndex = 0;
						global::haxe.root.Array values = listOfValues;
						while (( valueIndex < values.length )) {
							object val = values.__get(valueIndex);
							 ++ valueIndex;
							// newValue is set when a row already has this perk's type and target,
							// and that stops the scan early.
							if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(val, "type", 1292432058, true)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true)))) {
								if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(val, "target", 116192081, true)), perkTarget)) {
									newValue = true;
									break;
								}
								
							}
							
						}
						
					}
					
					// The target is resolved again here with the same priority, so it equals
					// perkTarget.
					if ( ! newValue ) {
						string target = (global::haxe.root.Reflect.hasField(perk, "targetUnit")) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetUnit", 668624501, true))) : (((global::haxe.root.Reflect.hasField(perk, "targetMapItem")) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetMapItem", 1642736254, true))) : ((((global::haxe.root.Reflect.hasField(perk, "targetResource")) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetResource", 608978239, true))) : (default(string)))))));
						object row = null;
						string row1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true));
						double row2 = this.getPerksValueFromSet(perks, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true)), target, ((object) (false) ));
						row = ((object) (new global::haxe.lang.DynamicObject(new int[]{116192081, 1292432058}, new object[]{((object) (target) ), ((object) (row1) )}, new int[]{834174833}, new double[]{row2}) )) ;
						listOfValues.push(row);
					}
					
				}
				
			}
			
			return listOfValues;
		}
		
		
		/// <summary>
		/// Only context is assignable by hash here. Any other field goes to the base HxObject.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 427267567: {
						this.context = ((global::evtedor.Context) (value) );
						return value;
					}
					
					default: {
						return base.__hx_setField(@field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Each method name returns a Closure bound to this instance, and context returns its
		/// current value. Unknown hashes fall through to the base.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 218139932: {
						return new global::haxe.lang.Closure(this, "getAllPerksValues", 218139932);
					}
					
					case 1887802717: {
						return new global::haxe.lang.Closure(this, "notifyPerkChanged", 1887802717);
					}
					
					case 1344609698: {
						return new global::haxe.lang.Closure(this, "getPerksValue", 1344609698);
					}
					
					case 817987687: {
						return new global::haxe.lang.Closure(this, "getPerksValueFromOwner", 817987687);
					}
					
					case 1453106648: {
						return new global::haxe.lang.Closure(this, "getPerksValueFromSelf", 1453106648);
					}
					
					case 1017663190: {
						return new global::haxe.lang.Closure(this, "getPerksValueFromSet", 1017663190);
					}
					
					case 703635074: {
						return new global::haxe.lang.Closure(this, "getCurrentPerks", 703635074);
					}
					
					case 1256527677: {
						return new global::haxe.lang.Closure(this, "removeAll", 1256527677);
					}
					
					case 76061764: {
						return new global::haxe.lang.Closure(this, "remove", 76061764);
					}
					
					case 4846113: {
						return new global::haxe.lang.Closure(this, "add", 4846113);
					}
					
					case 427267567: {
						return this.context;
					}
					
					default: {
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Arguments are taken from dynargs by position, and string parameters are converted with
		/// Runtime.toString. Flag arguments are passed as they are, so a null still means true.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, global::haxe.root.Array dynargs) {
			unchecked {
				switch (hash) {
					case 218139932: {
						return this.getAllPerksValues(dynargs.__get(0));
					}
					
					case 1887802717: {
						this.notifyPerkChanged(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
						break;
					}
					
					case 1344609698: {
						return this.getPerksValue(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), dynargs.__get(2));
					}
					
					case 817987687: {
						return this.getPerksValueFromOwner(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), dynargs.__get(2));
					}
					
					case 1453106648: {
						return this.getPerksValueFromSelf(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), dynargs.__get(2));
					}
					
					case 1017663190: {
						return this.getPerksValueFromSet(dynargs.__get(0), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toString(dynargs.__get(2)), dynargs.__get(3));
					}
					
					case 703635074: {
						return this.getCurrentPerks(dynargs.__get(0), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toString(dynargs.__get(2)));
					}
					
					case 1256527677: {
						this.removeAll();
						break;
					}
					
					case 76061764: {
						this.remove(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
						break;
					}
					
					case 4846113: {
						this.add(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
						break;
					}
					
					default: {
						return base.__hx_invokeField(@field, hash, dynargs);
					}
					
				}
				
			}
			// Cases for void methods break out of the switch and end here, returning null.
			return default(object);
		}
		
		
		/// <summary>
		/// Only context is reported as an instance field. Methods are not listed, and base fields
		/// are added after it.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				baseArr.push("context");
				{
					base.__hx_getFields(baseArr);
				}
			}
		}
		
		
	}
}
