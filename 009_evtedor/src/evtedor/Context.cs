using haxe.lang;
using haxe.root;

namespace evtedor
{
	/// <summary>
	/// The game's context: the state and defs storages of the base class, the game's commands and
	/// service handlers, every module, the map view of the state and the events one command
	/// raises. The client makes one, loads defs and state into it and runs each command through
	/// execute; the result's changes are what the client applies to its own copy of the state.
	/// </summary>
	public class Context : global::elravan.core.Context
	{
		public Context(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY)
		{
		}
		
		
		public Context(global::System.Action<string> traceCallback) : base(haxe.lang.EmptyObject.EMPTY)
		{
			global::evtedor.Context.__hx_ctor_evtedor_Context(this, traceCallback);
		}
		
		
		/// <summary>
		/// The base setup makes the storages, the commands and the services. The map view and the
		/// event list come before the modules, because modules register map listeners and raise
		/// events from their constructors on.
		/// </summary>
		public static   void __hx_ctor_evtedor_Context(global::evtedor.Context __hx_this, global::System.Action<string> traceCallback)
		{
			global::elravan.core.Context.__hx_ctor_elravan_core_Context(__hx_this, traceCallback);
			__hx_this.commandEvents = new global::evtedor.CommandEvents();
			__hx_this.mapStorage = new global::evtedor.interfaces.MapStorage(__hx_this);
			__hx_this.modules = new global::evtedor.modules.Modules();
			__hx_this.modules.init(__hx_this);
			__hx_this.validateStorageModification = true;
			__hx_this.storage.validateModification = new haxe.lang.Closure(__hx_this, "validatePath", 508683611);
		}
		
		
		public  global::evtedor.modules.Modules modules;
		
		public  global::evtedor.CommandEvents commandEvents;
		
		public  global::evtedor.interfaces.MapStorage mapStorage;
		
		/// <summary>
		/// While on, commands may not write the state of another player (owner) whose map is on
		/// view; service handlers that must touch it switch it off around the write.
		/// </summary>
		public  bool validateStorageModification;
		
		/// <summary>
		/// Server commands a command asks for go into the same change list as its state changes,
		/// so the client sees them in the command's result.
		/// </summary>
		public  global::elravan.core.DataStorage serverCommands
		{
			get
			{
				return this.storage;
			}
		}
		
		
		public override   global::elravan.core.ICommands initCommands()
		{
			return new global::evtedor.Commands(this);
		}
		
		
		public override   global::elravan.core.Services initServices()
		{
			return new global::evtedor.Services(this);
		}
		
		
		/// <summary>
		/// Loads state, defs and pending services, then, on the player's own map (a state with no
		/// owner, as switchRoom), lets the map listeners recompute what they derive from the map
		/// (resource limits, levels...). Those writes are the state's own, so they are kept and not
		/// reported as changes. The defs' _defIdToDef table tells the casts which def class each
		/// def id has.
		/// </summary>
		public override   void init(object stateData, object defData, global::haxe.root.Array services)
		{
			global::evtedor.CastTools.defTypeRegistry = global::haxe.root.Reflect.field(defData, "_defIdToDef");
			base.init(stateData, defData, services);
			if (( global::haxe.root.Reflect.field(stateData, "owner") == null )) {
				this.mapStorage.rebuild();
			}
			
			this.storage.commit();
		}
		
		
		/// <summary>
		/// The storage's check of each write path (see validateStorageModification).
		/// </summary>
		public virtual   void validatePath(global::haxe.root.Array path)
		{
			if (( this.validateStorageModification && ( path.length > 0 ) && string.Equals(global::haxe.lang.Runtime.toString(path[0]), "owner") )) {
				throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("The owner's state is read-only: ", path.join(".")));
			}
			
		}
		
		
		/// <summary>
		/// Called by the sessionStart command: stores the player's time zone, counts the session
		/// and moves the daily session on when a new local day has begun.
		/// </summary>
		public virtual   void initializeSession(double time, int tzOffset)
		{
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "tzOffset"}), ((object) (tzOffset) ));
			object sessionNumber = this.storage._get(new global::haxe.root.Array(new object[]{"self", "sessionNumber"}));
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "sessionNumber"}), ((object) (( (( sessionNumber != null )) ? ( global::haxe.lang.Runtime.toInt(sessionNumber) + 1 ) : 1 )) ));
			if (( this.storage._get(new global::haxe.root.Array(new object[]{"self", "sessionStartTime"})) == null )) {
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "sessionStartTime"}), ((object) (time) ));
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "dailySession"}), ((object) (1) ));
			}
			else {
				this.modules.timeZone.updateDailySession(time);
			}
			
		}
		
		
		/// <summary>
		/// The analytics record of a resource change. Without a tracking id there is nobody to
		/// report to, and null tells the modules to skip the record.
		/// </summary>
		public virtual   object createResourceChangeStat(global::evtedor.modules.ResourceChangeType type, global::evtedor.ResourceChangeReason reason)
		{
			string distinctId = global::haxe.lang.Runtime.toString(this.storage._get(new global::haxe.root.Array(new object[]{"self", "mellanoDistinctId"})));
			if (( distinctId == null )) {
				return null;
			}
			
			return global::evtedor.modules._Stats.ResourceChangeStat_Impl_._new(distinctId, this, type, reason);
		}
		
		
		/// <summary>
		/// Back on the player's own base: the map on view becomes the player's own (state.map) and
		/// no other player owns it. The player's own state stays as the commands left it. Returns
		/// the changes for the client.
		/// </summary>
		public virtual   global::haxe.root.Array switchToSelf(object state)
		{
			return this.switchRoom(global::haxe.root.Reflect.field(state, "map"), null);
		}
		
		
		/// <summary>
		/// On another player's map (or an NPC's): the map on view is theirs and its owner's state
		/// (state.owner, or the state's own self) is kept as "owner". The player's own state stays.
		/// </summary>
		public virtual   global::haxe.root.Array switchToOther(object state)
		{
			object owner = global::haxe.root.Reflect.field(state, "owner");
			return this.switchRoom(global::haxe.root.Reflect.field(state, "map"), ( (( owner != null )) ? (owner) : (global::haxe.root.Reflect.field(state, "self")) ));
		}
		
		
		/// <summary>
		/// Replaces the map on view and its owner (none removes it; the owner's state is written
		/// past the write check, which guards it from commands). Back on the own map, the map
		/// listeners recompute what the player's state derives from it. Returns the changes.
		/// </summary>
		public virtual   global::haxe.root.Array switchRoom(object map, object owner)
		{
			this.validateStorageModification = false;
			try {
				if (( owner != null )) {
					this.storage._set(new global::haxe.root.Array(new object[]{"owner"}), owner);
				}
				else {
					this.storage._delete(new global::haxe.root.Array(new object[]{"owner"}));
				}
				
				this.storage._set(new global::haxe.root.Array(new object[]{"map"}), map);
			}
			finally {
				this.validateStorageModification = true;
			}
			
			if (( owner == null )) {
				this.mapStorage.rebuild();
			}
			
			return this.storage.commit();
		}
		
		
		/// <summary>
		/// Applies changes the server made to the state. Each entry is {path, value}; an entry
		/// without a value deletes the path. Returns them as Set/Delete changes for the client.
		/// </summary>
		public virtual   global::haxe.root.Array applyChanges(global::haxe.root.Array changes)
		{
			global::haxe.root.Array result = new global::haxe.root.Array(new object[]{});
			for (int i = 0; i < changes.length; i++) {
				object change = changes[i];
				global::haxe.root.Array path = ((global::haxe.root.Array) (global::haxe.root.Reflect.field(change, "path")) );
				object @value = global::haxe.root.Reflect.field(change, "value");
				result.push(( (( @value != null )) ? (global::elravan.core.Change.Set(path, @value, null)) : (global::elravan.core.Change.Delete(path, null)) ));
			}
			
			this.storage.applyChanges(result);
			this.storage.commit();
			return result;
		}
		
		
		/// <summary>
		/// The battle's defs for the map on view: its location, its items and the player's squads.
		/// </summary>
		public virtual   global::evtedor.battle.Defs convertDefs()
		{
			return global::evtedor.BattleConverter.doConvertDefs(this, this.getMapItems(), global::evtedor.BattleConverter.getCurrentLocation(this), this.getSquads());
		}
		
		
		/// <summary>
		/// The battle's starting state for the map on view, with the damage its items carry.
		/// </summary>
		public virtual   global::evtedor.battle.InitState convertState()
		{
			object mapItems = this.getMapItems();
			global::haxe.lang.Function getHeroes = new global::evtedor.BattleConverter_convertBattleReplay_106__Fun(mapItems, this);
			return global::evtedor.BattleConverter.doConvertState(this, mapItems, getHeroes, global::evtedor.BattleConverter.getCurrentLocation(this), this.getSquads(), true);
		}
		
		
		public virtual   global::evtedor.battle.skills.SkillDef getBattleHeroSkillDef(string skillId)
		{
			object skillDef = this.defs._get(new global::haxe.root.Array(new object[]{"heroSkills", skillId}));
			if (( skillDef == null )) {
				throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Unknown hero skill ", skillId));
			}
			
			return global::evtedor.BattleConverter.convertHeroSkillDef(skillDef);
		}
		
		
		public virtual   object getMapItems()
		{
			object mapItems = this.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
			if (( mapItems == null )) {
				throw haxe.lang.HaxeException.wrap("Value is null! (map.items)");
			}
			
			return mapItems;
		}
		
		
		public virtual   object getSquads()
		{
			object squads = this.storage._get(new global::haxe.root.Array(new object[]{"self", "squads"}));
			if (( squads == null )) {
				throw haxe.lang.HaxeException.wrap("Value is null! (self.squads)");
			}
			
			return squads;
		}
		
		
	}
}
