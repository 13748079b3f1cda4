using haxe.lang;
using haxe.root;

namespace evtedor.interfaces
{
	/// <summary>
	/// The map on view (state "map"): its items and their life cycle. An item is
	/// {itemId, defId, level, coords, state, slotId?}, its state {stateId, startTime, endTime}
	/// with stateId "building", "idle" or "upgrade". Every write goes through the context's
	/// storage, so it is part of the command's changes; listeners hear of every item added,
	/// removed, levelled or changing state.
	/// </summary>
	public class MapStorage : haxe.lang.HxObject
	{
		public MapStorage(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public MapStorage(global::evtedor.Context context)
		{
			global::evtedor.interfaces.MapStorage.__hx_ctor_evtedor_interfaces_MapStorage(this, context);
		}
		
		
		public static   void __hx_ctor_evtedor_interfaces_MapStorage(global::evtedor.interfaces.MapStorage __hx_this, global::evtedor.Context context)
		{
			__hx_this.context = context;
			__hx_this.listeners = new global::haxe.root.Array(new object[]{});
		}
		
		
		public  global::evtedor.Context context;
		
		public  global::haxe.root.Array listeners;
		
		/// <summary>
		/// What tells the listeners of map changes: this storage, which passes each change (and a
		/// rebuild) on to every listener.
		/// </summary>
		public  global::evtedor.interfaces.MapStorage changeHandler
		{
			get
			{
				return this;
			}
		}
		
		
		public virtual   void addChangeListener(global::evtedor.modules.IMapChangeListener listener)
		{
			this.listeners.push(listener);
		}
		
		
		/// <summary>
		/// Reads a path under the map, e.g. ["items", "3"] reads map.items.3.
		/// </summary>
		public virtual   object _get(global::haxe.root.Array path)
		{
			return this.context.storage._get(this.mapPath(path));
		}
		
		
		public virtual   void _set(global::haxe.root.Array path, object @value)
		{
			this.context.storage._set(this.mapPath(path), @value);
		}
		
		
		public virtual   global::haxe.root.Array mapPath(global::haxe.root.Array path)
		{
			global::haxe.root.Array result = new global::haxe.root.Array(new object[]{"map"});
			for (int i = 0; i < path.length; i++) {
				result.push(path[i]);
			}
			
			return result;
		}
		
		
		public virtual   object getItem(int itemId)
		{
			object item = this._get(new global::haxe.root.Array(new object[]{"items", global::haxe.root.Std.@string(((object) (itemId) ))}));
			if (( item == null )) {
				throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("No map item ", global::haxe.root.Std.@string(((object) (itemId) ))));
			}
			
			return item;
		}
		
		
		public virtual   object getItemDef(object item)
		{
			string defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true));
			object itemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", defId}));
			if (( itemDef == null )) {
				throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("No map item def ", defId));
			}
			
			return itemDef;
		}
		
		
		public virtual   string getStateId(object item)
		{
			return global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true));
		}
		
		
		/// <summary>
		/// Ids grow from the last one given out (map.lastItemId), or from the highest id on the map
		/// when the map has none stored.
		/// </summary>
		public virtual   int getNextItemId()
		{
			object last = this._get(new global::haxe.root.Array(new object[]{"lastItemId"}));
			int id = 0;
			if (( last != null )) {
				id = global::haxe.lang.Runtime.toInt(last);
			}
			else {
				object items = this._get(new global::haxe.root.Array(new object[]{"items"}));
				if (( items != null )) {
					global::haxe.root.Array keys = global::haxe.root.Reflect.fields(items);
					for (int i = 0; i < keys.length; i++) {
						int key = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(keys[i])));
						if (( key > id )) {
							id = key;
						}
						
					}
					
				}
				
			}
			
			id++;
			this._set(new global::haxe.root.Array(new object[]{"lastItemId"}), ((object) (id) ));
			return id;
		}
		
		
		public virtual   void addItem(int itemId, object item)
		{
			this._set(new global::haxe.root.Array(new object[]{"items", global::haxe.root.Std.@string(((object) (itemId) ))}), item);
			for (int i = 0; i < this.listeners.length; i++) {
				((global::evtedor.modules.IMapChangeListener) (this.listeners[i]) ).itemAdded(item);
			}
			
		}
		
		
		public virtual   void deleteItem(int itemId)
		{
			object item = this.getItem(itemId);
			this.context.storage._delete(this.mapPath(new global::haxe.root.Array(new object[]{"items", global::haxe.root.Std.@string(((object) (itemId) ))})));
			for (int i = 0; i < this.listeners.length; i++) {
				((global::evtedor.modules.IMapChangeListener) (this.listeners[i]) ).itemRemoved(item);
			}
			
		}
		
		
		public virtual   void setMapItemState(object item, object state)
		{
			object oldState = global::haxe.lang.Runtime.getField(item, "state", 67859985, true);
			this._set(new global::haxe.root.Array(new object[]{"items", global::haxe.root.Std.@string(global::haxe.lang.Runtime.getField(item, "itemId", 151629774, true)), "state"}), state);
			global::haxe.root.Reflect.setField(item, "state", state);
			for (int i = 0; i < this.listeners.length; i++) {
				((global::evtedor.modules.IMapChangeListener) (this.listeners[i]) ).itemStateChanged(item, oldState);
			}
			
		}
		
		
		public virtual   void changeItemLevel(object item, int level)
		{
			int oldLevel = ((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) );
			this._set(new global::haxe.root.Array(new object[]{"items", global::haxe.root.Std.@string(global::haxe.lang.Runtime.getField(item, "itemId", 151629774, true)), "level"}), ((object) (level) ));
			global::haxe.root.Reflect.setField(item, "level", level);
			for (int i = 0; i < this.listeners.length; i++) {
				((global::evtedor.modules.IMapChangeListener) (this.listeners[i]) ).itemLevelChanged(item, oldLevel);
			}
			
		}
		
		
		/// <summary>
		/// Lets every listener recompute from the whole map, after the map was replaced.
		/// </summary>
		public virtual   void rebuild()
		{
			if (( this._get(new global::haxe.root.Array(new object[]{"items"})) == null )) {
				return;
			}
			
			for (int i = 0; i < this.listeners.length; i++) {
				((global::evtedor.modules.IMapChangeListener) (this.listeners[i]) ).rebuild();
			}
			
		}
		
		
		public virtual   bool isPrimaryOwnedMap()
		{
			string mapId = global::haxe.lang.Runtime.toString(this._get(new global::haxe.root.Array(new object[]{"id"})));
			string primaryMap = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "primaryMap"})));
			return ( ( mapId != null ) && string.Equals(mapId, primaryMap) );
		}
		
		
		/// <summary>
		/// The first headquarters on the map, or null.
		/// </summary>
		public virtual   object getHeadquarters()
		{
			object items = this._get(new global::haxe.root.Array(new object[]{"items"}));
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
			for (int i = 0; i < keys.length; i++) {
				object item = global::haxe.root.Reflect.field(items, global::haxe.lang.Runtime.toString(keys[i]));
				// The carrier's headquarters is the clan map's.
				string type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.getItemDef(item), "type", 1292432058, true));
				if (string.Equals(type, "headquarters") || string.Equals(type, "clanHeadquarters")) {
					return item;
				}
				
			}
			
			return null;
		}
		
		
		public virtual   int countItemsByType(string type)
		{
			object items = this._get(new global::haxe.root.Array(new object[]{"items"}));
			global::haxe.root.Array keys = global::haxe.root.Reflect.fields(items);
			int count = 0;
			for (int i = 0; i < keys.length; i++) {
				object item = global::haxe.root.Reflect.field(items, global::haxe.lang.Runtime.toString(keys[i]));
				if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.getItemDef(item), "type", 1292432058, true)), type)) {
					count++;
				}
				
			}
			
			return count;
		}
		
		
		/// <summary>
		/// How many items of a type the headquarters' level allows (its mapItemsAmount). Without a
		/// headquarters, or a type its level doesn't name, nothing may be built.
		/// </summary>
		public virtual   int getMapItemLimit(string type)
		{
			object hq = this.getHeadquarters();
			if (( hq == null )) {
				return 0;
			}
			
			object levelDef = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(this.getItemDef(hq), "levels", 609205871, true)) )[((int) (global::haxe.lang.Runtime.getField_f(hq, "level", 1919096196, true)) )];
			object amounts = global::haxe.lang.Runtime.getField(levelDef, "mapItemsAmount", 1109118140, false);
			object limit = ( (( amounts != null )) ? (global::haxe.root.Reflect.field(amounts, type)) : (null) );
			return ( (( limit != null )) ? (global::haxe.lang.Runtime.toInt(limit)) : (0) );
		}
		
		
		/// <summary>
		/// Builds and upgrades take a builder each while they run; map.builders (set by the
		/// builders' base) caps them. A map without it has no cap.
		/// </summary>
		public virtual   void ensureFreeBuilder()
		{
			object builders = this._get(new global::haxe.root.Array(new object[]{"builders"}));
			if (( builders == null )) {
				return;
			}
			
			object items = this._get(new global::haxe.root.Array(new object[]{"items"}));
			global::haxe.root.Array keys = global::haxe.root.Reflect.fields(items);
			int busy = 0;
			for (int i = 0; i < keys.length; i++) {
				string stateId = this.getStateId(global::haxe.root.Reflect.field(items, global::haxe.lang.Runtime.toString(keys[i])));
				if (( string.Equals(stateId, "building") || string.Equals(stateId, "upgrade") )) {
					busy++;
				}
				
			}
			
			if (( busy >= global::haxe.lang.Runtime.toInt(builders) )) {
				throw haxe.lang.HaxeException.wrap("No free builders");
			}
			
		}
		
		
		/// <summary>
		/// Buys a new item: checks the def's restriction, the headquarters' limit for its type, the
		/// slot (free and of the def's slot type) or the place (free of other items), and a free
		/// builder; pays the build cost; then places it, building until buildDuration has passed
		/// (idle at once when the def has none).
		/// </summary>
		public virtual   void createItem(double time, string defId, int x, int y, object buildCost, bool spendReal, global::haxe.lang.Function spendCost, global::haxe.lang.Function ensureRestrictionsMet, int level, string slotId)
		{
			object itemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", defId}));
			if (( itemDef == null )) {
				throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("No map item def ", defId));
			}
			
			if (global::haxe.root.Reflect.hasField(itemDef, "restriction")) {
				ensureRestrictionsMet.__hx_invokeDynamic(new global::haxe.root.Array(new object[]{global::haxe.lang.Runtime.getField(itemDef, "restriction", 996864012, true)}));
			}
			
			string type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(itemDef, "type", 1292432058, true));
			if (( this.countItemsByType(type) >= this.getMapItemLimit(type) )) {
				throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Map item limit reached: ", type));
			}
			
			if (( slotId != null )) {
				this.ensureSlotFree(slotId, itemDef, ensureRestrictionsMet);
			}
			else {
				this.ensurePlaceFree(x, y, ((int) (global::haxe.lang.Runtime.getField_f(itemDef, "size", 1280549057, true)) ));
			}
			
			object buildDuration = global::haxe.lang.Runtime.getField(itemDef, "buildDuration", 257852578, false);
			int duration = ( (( buildDuration != null )) ? (global::haxe.lang.Runtime.toInt(buildDuration)) : (0) );
			if (( duration > 0 )) {
				this.ensureFreeBuilder();
			}
			
			spendCost.__hx_invokeDynamic(new global::haxe.root.Array(new object[]{buildCost, global::evtedor.ResourceChangeReason.MapItemBuildStart(defId), duration, false, spendReal}));
			int itemId = this.getNextItemId();
			object state = ( (( duration > 0 )) ? (this.makeState("building", time, ( time + duration ))) : (this.makeState("idle", time, 0.0)) );
			object item = new haxe.lang.DynamicObject(new int[]{67859985, 1216652318, 1461859584}, new object[]{state, new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{((double) (x) ), ((double) (y) )}), defId}, new int[]{151629774, 1919096196}, new double[]{((double) (itemId) ), ((double) (level) )});
			if (( slotId != null )) {
				global::haxe.root.Reflect.setField(item, "slotId", slotId);
			}
			
			this.addItem(itemId, item);
			// A training ground comes with its squad, empty, of the defs' first unit: the client
			// reads a squad of a unit for every ground.
			if (string.Equals(type, "trainingGround")) {
				object unitId = global::haxe.root.Reflect.fields(this.context.defs._get(new global::haxe.root.Array(new object[]{"units"}))).__get(0);
				this.context.modules.units.setUnits(global::haxe.root.Std.@string(itemId), unitId, 0, 0);
			}
			
			if (( duration <= 0 )) {
				this.completeBuilding(item, itemDef);
			}
			
		}
		
		
		public virtual   void ensureSlotFree(string slotId, object itemDef, global::haxe.lang.Function ensureRestrictionsMet)
		{
			object slotDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapSlots", slotId}));
			if (( slotDef == null )) {
				throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("No map slot ", slotId));
			}
			
			if ( ! (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(slotDef, "type", 1292432058, true)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(itemDef, "slotType", 548525016, false)))) ) {
				throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Wrong slot type for ", slotId));
			}
			
			if (global::haxe.root.Reflect.hasField(slotDef, "restriction")) {
				ensureRestrictionsMet.__hx_invokeDynamic(new global::haxe.root.Array(new object[]{global::haxe.lang.Runtime.getField(slotDef, "restriction", 996864012, true)}));
			}
			
			object items = this._get(new global::haxe.root.Array(new object[]{"items"}));
			global::haxe.root.Array keys = global::haxe.root.Reflect.fields(items);
			for (int i = 0; i < keys.length; i++) {
				object other = global::haxe.root.Reflect.field(items, global::haxe.lang.Runtime.toString(keys[i]));
				if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(other, "slotId", 1946687865, false)), slotId)) {
					throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Slot is occupied: ", slotId));
				}
				
			}
			
		}
		
		
		/// <summary>
		/// The square x..x+size, y..y+size must not overlap another item's square (slot items and
		/// items of size 0 take no place).
		/// </summary>
		public virtual   void ensurePlaceFree(int x, int y, int size)
		{
			object items = this._get(new global::haxe.root.Array(new object[]{"items"}));
			global::haxe.root.Array keys = global::haxe.root.Reflect.fields(items);
			for (int i = 0; i < keys.length; i++) {
				object other = global::haxe.root.Reflect.field(items, global::haxe.lang.Runtime.toString(keys[i]));
				if (global::haxe.root.Reflect.hasField(other, "slotId")) {
					continue;
				}
				
				int otherSize = ((int) (global::haxe.lang.Runtime.getField_f(this.getItemDef(other), "size", 1280549057, true)) );
				object coords = global::haxe.lang.Runtime.getField(other, "coords", 1216652318, true);
				int ox = ((int) (global::haxe.lang.Runtime.getField_f(coords, "x", 120, true)) );
				int oy = ((int) (global::haxe.lang.Runtime.getField_f(coords, "y", 121, true)) );
				if (( ( ( ( ( size > 0 ) && ( otherSize > 0 ) ) && ( x < ( ox + otherSize ) ) ) && ( ox < ( x + size ) ) ) && ( ( y < ( oy + otherSize ) ) && ( oy < ( y + size ) ) ) )) {
					throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Place is occupied by ", global::haxe.lang.Runtime.toString(keys[i])));
				}
				
			}
			
		}
		
		
		public virtual   void createHeroPlace(double time, int itemId, string heroDefId, int x, int y)
		{
			object item = new haxe.lang.DynamicObject(new int[]{67859985, 138734197, 1216652318, 1461859584}, new object[]{this.makeState("idle", time, 0.0), heroDefId, new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{((double) (x) ), ((double) (y) )}), "heroPlace"}, new int[]{151629774, 1919096196}, new double[]{((double) (itemId) ), ((double) (0) )});
			this.addItem(itemId, item);
		}
		
		
		/// <summary>
		/// Ends a build: when its time has come, or at once when speedUp pays for the time left in
		/// real (nothing for the last free minutes).
		/// </summary>
		public virtual   void finishCreateItem(double time, int itemId, bool speedUp)
		{
			object item = this.getItem(itemId);
			if ( ! (string.Equals(this.getStateId(item), "building")) ) {
				throw haxe.lang.HaxeException.wrap("not in building state");
			}
			
			string defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true));
			this.finishTimer(time, item, speedUp, global::evtedor.ResourceChangeReason.MapItemBuildSpeedup(defId));
			this.setMapItemState(item, this.makeState("idle", time, 0.0));
			this.completeBuilding(item, this.getItemDef(item));
		}
		
		
		public virtual   void completeBuilding(object item, object itemDef)
		{
			string defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true));
			this.context.modules.player.addExp(((int) (global::haxe.lang.Runtime.getField_f(itemDef, "buildExp", 1403820559, true)) ), global::evtedor.ResourceChangeReason.MapItemBuildComplete(defId));
			this.context.commandEvents.events.push(global::evtedor.Event.BuildMapItem(defId));
		}
		
		
		/// <summary>
		/// Stops a build before its end: half the build cost comes back and the item goes.
		/// </summary>
		public virtual   void abortCreateItem(double time, int itemId)
		{
			object item = this.getItem(itemId);
			if ( ! (string.Equals(this.getStateId(item), "building")) ) {
				throw haxe.lang.HaxeException.wrap("not in building state");
			}
			
			string defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true));
			this.context.modules.player.addResources(global::evtedor.ResourceTools.mul(global::haxe.lang.Runtime.getField(this.getItemDef(item), "buildCost", 1644229787, true), 0.5), global::evtedor.ResourceChangeReason.MapItemBuildAbort(defId));
			this.deleteItem(itemId);
		}
		
		
		/// <summary>
		/// Starts the upgrade of an idle item to its next level: checks the level's upgrade
		/// restriction and a free builder, collects what a generator holds, pays the cost (or the
		/// cost and time in real when instantly) and sets the item upgrading until the duration has
		/// passed (done at once when instantly).
		/// </summary>
		public virtual   void setUpgradeState(double time, int itemId, bool instantly, bool spendReal, global::haxe.lang.Function spendCost, global::haxe.lang.Function collectResource, global::haxe.lang.Function ensureRestrictionsMet)
		{
			object item = this.getItem(itemId);
			if ( ! (string.Equals(this.getStateId(item), "idle")) ) {
				throw haxe.lang.HaxeException.wrap("not in idle state");
			}
			
			object upgrade = this.getUpgradeDef(item);
			if (global::haxe.root.Reflect.hasField(upgrade, "restriction")) {
				ensureRestrictionsMet.__hx_invokeDynamic(new global::haxe.root.Array(new object[]{global::haxe.lang.Runtime.getField(upgrade, "restriction", 996864012, true)}));
			}
			
			if ( ! (instantly) ) {
				this.ensureFreeBuilder();
			}
			
			collectResource.__hx_invokeDynamic(new global::haxe.root.Array(new object[]{time, itemId}));
			string defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true));
			int duration = ((int) (global::haxe.lang.Runtime.getField_f(upgrade, "duration", 344854356, true)) );
			spendCost.__hx_invokeDynamic(new global::haxe.root.Array(new object[]{global::haxe.lang.Runtime.getField(upgrade, "cost", 1103412813, true), ( (instantly) ? (global::evtedor.ResourceChangeReason.MapItemUpgradeInstant(defId)) : (global::evtedor.ResourceChangeReason.MapItemUpgradeStart(defId)) ), duration, instantly, spendReal}));
			if (instantly) {
				this.completeUpgrade(time, item, upgrade);
			}
			else {
				this.setMapItemState(item, this.makeState("upgrade", time, ( time + duration )));
			}
			
		}
		
		
		/// <summary>
		/// Ends an upgrade when its time has come, or at once when speedUp pays for the time left.
		/// </summary>
		public virtual   void finishUpgrade(double time, int itemId, bool speedUp)
		{
			object item = this.getItem(itemId);
			if ( ! (string.Equals(this.getStateId(item), "upgrade")) ) {
				throw haxe.lang.HaxeException.wrap("not in upgrade state");
			}
			
			object upgrade = this.getUpgradeDef(item);
			this.finishTimer(time, item, speedUp, global::evtedor.ResourceChangeReason.MapItemUpgradeSpeedup(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))));
			this.completeUpgrade(time, item, upgrade);
		}
		
		
		public virtual   void completeUpgrade(double time, object item, object upgrade)
		{
			string defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true));
			int level = ( ((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ) + 1 );
			this.changeItemLevel(item, level);
			this.setMapItemState(item, this.makeState("idle", time, 0.0));
			this.context.modules.player.addExp(((int) (global::haxe.lang.Runtime.getField_f(upgrade, "exp", 5049501, true)) ), global::evtedor.ResourceChangeReason.MapItemUpgradeComplete(defId));
			this.context.commandEvents.events.push(global::evtedor.Event.UpgradeMapItem(defId, level));
		}
		
		
		/// <summary>
		/// The upgrade to the level after the item's one; the last level has none.
		/// </summary>
		public virtual   object getUpgradeDef(object item)
		{
			global::haxe.root.Array levels = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(this.getItemDef(item), "levels", 609205871, true)) );
			int level = ((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) );
			object upgrade = ( (( level < levels.length )) ? (global::haxe.lang.Runtime.getField(levels[level], "upgrade", 1664201884, false)) : (null) );
			if (( upgrade == null )) {
				throw haxe.lang.HaxeException.wrap("max level reached");
			}
			
			return upgrade;
		}
		
		
		/// <summary>
		/// A timer ends when its end time has come. Before that only speedUp ends it, paying the
		/// time left in real; the last free minutes cost nothing.
		/// </summary>
		public virtual   void finishTimer(double time, object item, bool speedUp, global::evtedor.ResourceChangeReason reason)
		{
			object state = global::haxe.lang.Runtime.getField(item, "state", 67859985, true);
			double endTime = global::haxe.lang.Runtime.getField_f(state, "endTime", 790726024, true);
			if (( time >= endTime )) {
				return;
			}
			
			if ( ! (speedUp) ) {
				throw haxe.lang.HaxeException.wrap("not finished yet");
			}
			
			int remain = ((int) (( endTime - time )) );
			if (( remain <= this.context.modules.resourceExchange.getFreeSpeedUpDuration() )) {
				return;
			}
			
			int duration = ((int) (( endTime - global::haxe.lang.Runtime.getField_f(state, "startTime", 99632527, true) )) );
			int cost = this.context.modules.resourceExchange.exchangeTime(remain, duration);
			this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (cost) )), reason, null);
		}
		
		
		public virtual   object makeState(string stateId, double startTime, double endTime)
		{
			return new haxe.lang.DynamicObject(new int[]{912399436}, new object[]{stateId}, new int[]{99632527, 790726024}, new double[]{startTime, endTime});
		}
		
		
	}
}
