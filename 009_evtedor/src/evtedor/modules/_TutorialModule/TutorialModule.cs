/*
 * Decides which tutorial stages to start when a battle ends, a globe-map cell is captured, a map
 * item changes level or state, or the player's level changes. Each listener keeps only the Context
 * passed to its constructor. Player state is read from and written to context.storage, static
 * definitions come from context.defs, and stages are checked and started through
 * context.modules.tutorial. Battle results go through battleEnd and cellCaptured, which share the
 * squad, captured-cell and open-global-map helpers. Headquarters level changes run a chain of
 * unit-unlock checks through a small function object, and the __hx_ members let the runtime reach
 * fields and methods by name hash.
 */
using global::System.Collections.Generic;
#pragma warning disable CS0109

namespace evtedor.modules._TutorialModule {
	
	public class TutorialBattleListener : global::haxe.lang.HxObject, global::haxe.lang.IHxObject, IBattleResultChangeListener {
		
		/// <summary>
		/// Leaves context null until it is assigned later, for example through __hx_setField.
		/// </summary>
		public TutorialBattleListener(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public TutorialBattleListener(global::evtedor.Context ctx) {
			global::evtedor.modules._TutorialModule.TutorialBattleListener.__hx_ctor_evtedor_modules__TutorialModule_TutorialBattleListener(this, ctx);
		}
		
		
		public static void __hx_ctor_evtedor_modules__TutorialModule_TutorialBattleListener(global::evtedor.modules._TutorialModule.TutorialBattleListener __hx_this, global::evtedor.Context ctx) {
			__hx_this.context = ctx;
		}
		
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// Handles one battle result. A null cellId skips both cell checks, but the squad check
		/// still runs. A lost battle on a zone cell without an NPC map can start loseRealPlayer0,
		/// and any battle on a city cell marks attackPedro0 as done.
		/// </summary>
		public virtual void battleEnd(string cellId, bool win) {
			// Starts empty so that attackPedro0 can still be recorded when no done-list has been
			// stored yet.
			global::haxe.root.Array a = new global::haxe.root.Array(new object[]{});
			if (((global::haxe.root.Array) (this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone"}))) ) != null) {
				global::haxe.root.Array b = ((global::haxe.root.Array) (this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone"}))) );
				if (b == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:795: characters 36-87)");
				}
				
				a = ((global::haxe.root.Array) (global::elravan.core.CopyObject.copyObjectDynamic(b)) );
			}
			
			// Runs for every result, won or lost, before the cell checks. It throws if the squads
			// entry is missing, which ends battleEnd early.
			this.tryStartStrengthenSquadTutor();
			// True when the open-cell entry carries an npcMapId. Such cells are left out of the
			// lose tutorial.
			bool c = !(global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "npcMapId"}))) == null);
			// All four conditions must hold: the stage is not done, a cell is given, the cell has
			// no NPC map, and the battle was lost.
			if (((!(this.context.modules.tutorial.isTutorDone("loseRealPlayer0")) && !(cellId == null)) && !(c)) && !(win)) {
				object d = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (d == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:804: characters 26-74)");
				}
				
				// Only zone cells qualify. Other cell types leave storage untouched.
				if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(d, "type", 1292432058, true)) == "zone")) {
					// The cell id is stored before the stage is set, so the stage can find the
					// cell it refers to.
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialCapturedCellId"}), ((object) (cellId) ));
					this.context.modules.tutorial.setTutorStage("loseRealPlayer0");
					object e = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}));
					if (e == null) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:809: characters 45-105)");
					}
					
					// The time field is reset to 0 on the object returned here, which is then
					// written back to the same openCells path.
					object f = global::elravan.core.CopyObject.copyObjectDynamic(e);
					global::haxe.lang.Runtime.setField(f, "time", 1291635725, ((object) (0) ));
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}), f);
				}
			}
			
			// Checked on wins and losses alike. A city cell marks the stage done by appending to
			// the stored done-list directly instead of starting it as a stage.
			if (((!(this.context.modules.tutorial.isTutorDone("attackPedro0")) && !(cellId == null)))) {
				object h = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (h == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:817: characters 26-74)");
				}
				
				if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(h, "type", 1292432058, true)) == "city")) {
					a.push("attackPedro0");
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone"}), ((object) (a) ));
				}
			}
			
		}
		
		
		/// <summary>
		/// Starts strengthenSquad0 when any stored squad has fewer than 4 units. For example,
		/// squads {s1: count 5, s2: count 3} trigger it at s2. An empty squads object starts
		/// nothing, and a missing squads entry throws.
		/// </summary>
		public virtual void tryStartStrengthenSquadTutor() {
			if (!(this.context.modules.tutorial.isTutorDone("strengthenSquad0"))) {
				bool a = false;
				object b = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "squads"}));
				if (b == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:833: characters 25-64)");
				}
				
				int c = 0;
				global::haxe.root.Array d = global::haxe.root.Reflect.fields(b);
				while (((c < d.length))) {
					string e = global::haxe.lang.Runtime.toString(d.__get(c));
					c++;
					object f = ((object) (global::haxe.root.Reflect.@field(b, e)) );
					object h = default(object);
					// Every squad visited must have a units field. A missing one throws instead of
					// being skipped.
					if (global::haxe.root.Reflect.hasField(f, "units")) {
						h = global::haxe.lang.Runtime.getField(f, "units", 652700015, true);
					} else {
						throw global::haxe.lang.HaxeException.wrap("Field \"" + "units" + "\" is missing");
					}
					
					// Stops at the first squad below 4. A count of exactly 4 does not count as
					// weak.
					if ((global::haxe.lang.Runtime.compare(((int) (global::haxe.lang.Runtime.getField_f(h, "count", 1248019663, true)) ), 4) < 0)) {
						a = true;
						break;
					}
					
				}
				
				if (a) {
					this.context.modules.tutorial.setTutorStage("strengthenSquad0");
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Records which cell the capture stage refers to and starts that stage, but only while the
		/// stage is not yet done. Otherwise storage is left unchanged.
		/// </summary>
		public virtual void tryStartCaptureCellTutor(string captureTutor, string cellId) {
			if (!(this.context.modules.tutorial.isTutorDone(captureTutor))) {
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialCapturedCellId"}), ((object) (cellId) ));
				this.context.modules.tutorial.setTutorStage(captureTutor);
			}
			
		}
		
		
		/// <summary>
		/// Requires stage9 to be done and openGlobalMap0 not done. The stage starts only if every
		/// open zone cell is either owned by this user or has neither playerId nor npcMapId.
		/// </summary>
		public virtual void tryStartOpenGlobalMapTutor() {
			if ((!(this.context.modules.tutorial.isTutorDone("openGlobalMap0")) && this.context.modules.tutorial.isTutorDone("stage9"))) {
				object a = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (a == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:861: characters 28-80)");
				}
				
				int b = 0;
				// Cells are visited in orderedKeys order, and the first disqualifying zone cell
				// returns without starting anything. Each open cell id must have a cell def, or
				// the loop throws.
				global::haxe.root.Array c = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(a);
				while (((b < c.length))) {
					string d = global::haxe.lang.Runtime.toString(c.__get(b));
					b++;
					object e = ((object) (global::haxe.root.Reflect.@field(a, d)) );
					object f = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", d}));
					if (f == null) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:864: characters 30-80)");
					}
					
					// Non-zone cells never block the tutorial.
					if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(f, "type", 1292432058, true)) == "zone")) {
						if (global::haxe.root.Reflect.hasField(e, "playerId")) {
							string h = default(string);
							if (global::haxe.root.Reflect.hasField(e, "playerId")) {
								h = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(e, "playerId", 1213433244, true));
							} else {
								throw global::haxe.lang.HaxeException.wrap("Field \"" + "playerId" + "\" is missing");
							}
							
							// The own userId is read only when a zone cell has a playerId. A
							// missing userId throws at that point.
							string i = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
							if (i == null) {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:868: characters 55-94)");
							}
							
							// For example, a zone cell held by another player id ends the check at
							// once.
							if (!(h == i)) {
								return ;
							}
							
						} else if (global::haxe.root.Reflect.hasField(e, "npcMapId")) {
							// A zone cell with no owner but an NPC map also blocks the tutorial.
							return ;
						}
						
					}
					
				}
				
				// Also reached when there are no open cells or none of them is a zone.
				this.context.modules.tutorial.tryStartTutorStage("openGlobalMap0");
			}
			
		}
		
		
		/// <summary>
		/// Picks a capture stage from the captured cell's def type, then runs the open-global-map
		/// check, then tries the story def's own capture stage. All three may apply to one capture
		/// and store the same cell id.
		/// </summary>
		public virtual void cellCaptured(string cellId) {
			global::evtedor.modules._TutorialModule.TutorialBattleListener _gthis = this;
			object a = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
			if (a == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:883: characters 22-70)");
			}
			
			object b = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone"}));
			// city maps to captureCity0 and key maps to captureKey0. A mine maps to captureMine0
			// only if heroLimit is above 0. Any other type starts no type-based stage.
			switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(a, "type", 1292432058, true))) {
				case "city":
				{
					this.tryStartCaptureCellTutor("captureCity0", cellId);
					break;
				}
				
				
				case "key":
				{
					this.tryStartCaptureCellTutor("captureKey0", cellId);
					break;
				}
				
				
				case "mine":
				{
					// A heroLimit of 0 or less starts no mine tutorial.
					int c = ((int) (global::haxe.lang.Runtime.getField_f(CastTools.to_GlobalMapCellMineDef(a), "heroLimit", 827600097, true)) );
					if ((global::haxe.lang.Runtime.compare(c, 0) > 0)) {
						this.tryStartCaptureCellTutor("captureMine0", cellId);
					}
					
					break;
				}
				
				
				default:
				{
					break;
				}
				
			}
			
			// Runs for every cell type, after any type-based stage has been tried.
			this.tryStartOpenGlobalMapTutor();
			// A non-null result means the def is a story cell. Its captureTutorialStage, when
			// present, goes through the same not-done guard.
			object d = CastTools.as_GlobalMapCellStoryDef(a);
			if (((d != null) && global::haxe.root.Reflect.hasField(d, "captureTutorialStage"))) {
				_gthis.tryStartCaptureCellTutor(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(d, "captureTutorialStage", 903221722, true)), cellId);
			}
			
		}
		
		
		/// <summary>
		/// Sets fields by name hash. Only context is handled here, and any other hash goes to the
		/// base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 427267567:
				{
					this.context = ((global::evtedor.Context) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Reads members by name hash. Methods come back as closures bound to this instance, and
		/// context comes back as the field value.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 2080437472:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("cellCaptured"), 2080437472);
				}
				
				
				case 75048046:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("tryStartOpenGlobalMapTutor"), 75048046);
				}
				
				
				case 809539733:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("tryStartCaptureCellTutor"), 809539733);
				}
				
				
				case 288333613:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("tryStartStrengthenSquadTutor"), 288333613);
				}
				
				
				case 400886147:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("battleEnd"), 400886147);
				}
				
				
				case 427267567:
				{
					return this.context;
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Calls methods by name hash, converting the dynamic arguments to the declared types.
		/// Methods without a result return null.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, global::haxe.root.Array dynargs) {
			switch (hash) {
				case 2080437472:
				{
					this.cellCaptured(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					break;
				}
				
				
				case 75048046:
				{
					this.tryStartOpenGlobalMapTutor();
					break;
				}
				
				
				case 809539733:
				{
					this.tryStartCaptureCellTutor(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)));
					break;
				}
				
				
				case 288333613:
				{
					this.tryStartStrengthenSquadTutor();
					break;
				}
				
				
				case 400886147:
				{
					this.battleEnd(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toBool(dynargs.__get(1)));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Adds context to the field list before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			{
				baseArr.push("context");
			}
			
			base.__hx_getFields(baseArr);
		}
		
	}
	
	
	/// <summary>
	/// Reacts to map item changes. Only level changes of a headquarters and state changes of a
	/// mercenary center do anything.
	/// </summary>
	public class TutorialListener : global::haxe.lang.HxObject, global::haxe.lang.IHxObject, IMapChangeListener {
		
		public TutorialListener(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public TutorialListener(global::evtedor.Context ctx) {
			global::evtedor.modules._TutorialModule.TutorialListener.__hx_ctor_evtedor_modules__TutorialModule_TutorialListener(this, ctx);
		}
		
		
		public static void __hx_ctor_evtedor_modules__TutorialModule_TutorialListener(global::evtedor.modules._TutorialModule.TutorialListener __hx_this, global::evtedor.Context ctx) {
			__hx_this.context = ctx;
		}
		
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// No action is needed when an item is added.
		/// </summary>
		public virtual void itemAdded(object item) {
		}
		
		
		public virtual void itemRemoved(object item) {
		}
		
		
		/// <summary>
		/// For a headquarters item, it starts stages tied to the new level. Items of any other kind
		/// are ignored.
		/// </summary>
		public virtual void itemLevelChanged(object item, int oldLevel) {
			global::evtedor.modules._TutorialModule.TutorialListener _gthis = this;
			object a = ((object) (CastTools.as_Headquarters(item)) );
			if (a != default(object)) {
				object b = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(a, "defId", 1461859584, true))}));
				if (b == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:923: characters 24-67)");
				}
				
				// Levels are indexed by the current level, so an item now at level 3 reads
				// levels[3].mapItemsAmount.
				object c = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(CastTools.to_HeadquartersDef(b), "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(a, "level", 1919096196, true)) )), "mapItemsAmount", 1109118140, true);
				// The attack and defender stages apply only on the primary owned map. The unit
				// checks below run on any map.
				if (this.context.modules.map.isPrimaryOwnedMap()) {
					// An old level of 0 means the headquarters has just reached its first level.
					if ((oldLevel == 0)) {
						this.context.modules.tutorial.AddSessionListener("attackPedro0");
					}
					
					// The defenders stage starts when the new level gives at least one heroPlace.
					if ((global::haxe.root.Reflect.hasField(c, "heroPlace") && (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(c, "heroPlace")) > 0))) {
						this.context.modules.tutorial.setTutorStage("defenders0");
					}
					
				}
				
				// The function object keeps the headquarters so each unit check can compare
				// against its level.
				global::haxe.lang.Function e = ((global::haxe.lang.Function) (new global::evtedor.modules._TutorialModule.TutorialListener_itemLevelChanged_938__Fun(a, _gthis)) );
				// getUnit0 to getUnit4 are tried in order, and the chain stops at the first check
				// that starts a stage. For example, if getUnit1 starts its stage, getUnit2 to
				// getUnit4 are skipped until the next level change.
				bool f = global::haxe.lang.Runtime.toBool(e.__hx_invoke1_o(((double) (0) ), "getUnit0"));
				if (!(f)) {
					f = global::haxe.lang.Runtime.toBool(e.__hx_invoke1_o(((double) (0) ), "getUnit1"));
				}
				
				if (!(f)) {
					f = global::haxe.lang.Runtime.toBool(e.__hx_invoke1_o(((double) (0) ), "getUnit2"));
				}
				
				if (!(f)) {
					f = global::haxe.lang.Runtime.toBool(e.__hx_invoke1_o(((double) (0) ), "getUnit3"));
				}
				
				if (!(f)) {
					f = global::haxe.lang.Runtime.toBool(e.__hx_invoke1_o(((double) (0) ), "getUnit4"));
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Starts boost0 and adds the boostReminder0 session listener when a mercenary center
		/// leaves the building state.
		/// </summary>
		public virtual void itemStateChanged(object item, object oldState) {
			if ((CastTools.as_MercenaryCenter(item) != default(object))) {
				// The old state is compared, so this fires on the change out of building, not on
				// entering it.
				if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(oldState, "stateId", 912399436, true)) == "building")) {
					this.context.modules.tutorial.setTutorStage("boost0");
					this.context.modules.tutorial.AddSessionListener("boostReminder0");
				}
				
			}
			
		}
		
		
		/// <summary>
		/// No rebuild work is needed for this listener.
		/// </summary>
		public virtual void rebuild() {
		}
		
		
		/// <summary>
		/// Only context is settable by hash here. Any other hash goes to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 427267567:
				{
					this.context = ((global::evtedor.Context) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Methods come back as bound closures, and context as its value. Any other hash is
		/// resolved by the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 562376347:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("rebuild"), 562376347);
				}
				
				
				case 144021654:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("itemStateChanged"), 144021654);
				}
				
				
				case 698948995:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("itemLevelChanged"), 698948995);
				}
				
				
				case 1359125197:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("itemRemoved"), 1359125197);
				}
				
				
				case 472857261:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("itemAdded"), 472857261);
				}
				
				
				case 427267567:
				{
					return this.context;
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Converts the dynamic arguments, including the int old level. Void calls return null.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, global::haxe.root.Array dynargs) {
			switch (hash) {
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
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			{
				baseArr.push("context");
			}
			
			base.__hx_getFields(baseArr);
		}
		
	}
	
	
	/// <summary>
	/// Checks one unit-unlock tutorial stage against the headquarters level it was created with.
	/// </summary>
	public class TutorialListener_itemLevelChanged_938__Fun : global::haxe.lang.Function {
		
		public TutorialListener_itemLevelChanged_938__Fun(object hq, global::evtedor.modules._TutorialModule.TutorialListener _gthis) : base(1, 0) {
			this.hq = hq;
			this._gthis = _gthis;
		}
		
		
		public object hq;
		
		public global::evtedor.modules._TutorialModule.TutorialListener _gthis;
		
		/// <summary>
		/// Returns true only when the stage is not done, its def has args whose first field is
		/// unit, that unit's def has restriction.headquarterLevel, and the headquarters level is at
		/// least that value. In that case it also starts the stage.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// When no string argument is passed, the number argument is used as the stage name
			// instead. itemLevelChanged always passes a name.
			string a = ( (global::haxe.lang.Runtime.undefined == __fn_dyn1) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			bool b = false;
			// A stage that is already done returns false, so the chain moves on to the next stage.
			if (!(this._gthis.context.modules.tutorial.isTutorDone(a))) {
				object c = this._gthis.context.defs._get(new global::haxe.root.Array(new object[]{"tutorial", a}));
				// Every stage name tried must have a tutorial def, or the call throws.
				if (c == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:943: characters 35-84)");
				}
				
				if (global::haxe.root.Reflect.hasField(c, "args")) {
					object d = global::haxe.lang.Runtime.getField(c, "args", 1081380189, true);
					// Only the first field of args is looked at. Anything other than unit throws,
					// which also ends the chain in itemLevelChanged.
					if ((global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(d).__get(0)) == "unit")) {
						object e = this._gthis.context.defs._get(new global::haxe.root.Array(new object[]{"units", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(d, "unit", 1302973060, true))}));
						if (e == null) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:947: characters 22-63)");
						}
						
						if (global::haxe.root.Reflect.hasField(e, "restriction")) {
							object f = global::haxe.lang.Runtime.getField(e, "restriction", 996864012, true);
							// For example, a restriction of headquarterLevel 3 passes at
							// headquarters level 3 or 4 and fails at level 2. A unit without a
							// headquarterLevel restriction never starts its stage.
							if ((global::haxe.root.Reflect.hasField(f, "headquarterLevel") && (global::haxe.lang.Runtime.compare(((int) (global::haxe.lang.Runtime.getField_f(this.hq, "level", 1919096196, true)) ), global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(f, "headquarterLevel", 1504061144, true))) >= 0))) {
								this._gthis.context.modules.tutorial.setTutorStage(a);
								b = true;
							}
							
						}
						
					} else {
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
					
				}
				
			}
			
			return b;
		}
		
	}
	
	
	/// <summary>
	/// Reacts to changes of the player's level.
	/// </summary>
	public class PlayerLevelTutorialListener : global::haxe.lang.HxObject, global::haxe.lang.IHxObject, IPlayerChangeListener {
		
		public PlayerLevelTutorialListener(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public PlayerLevelTutorialListener(global::evtedor.Context ctx) {
			global::evtedor.modules._TutorialModule.PlayerLevelTutorialListener.__hx_ctor_evtedor_modules__TutorialModule_PlayerLevelTutorialListener(this, ctx);
		}
		
		
		public static void __hx_ctor_evtedor_modules__TutorialModule_PlayerLevelTutorialListener(global::evtedor.modules._TutorialModule.PlayerLevelTutorialListener __hx_this, global::evtedor.Context ctx) {
			__hx_this.context = ctx;
		}
		
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// Calls setTutorStage for enterName0 on every change to level 4 or above, for example at 4
		/// and again at 5. Lower levels do nothing.
		/// </summary>
		public virtual void levelChanged(int level) {
			if ((level >= 4)) {
				this.context.modules.tutorial.setTutorStage("enterName0");
			}
			
		}
		
		
		/// <summary>
		/// Only context is settable by hash. Any other hash goes to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 427267567:
				{
					this.context = ((global::evtedor.Context) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 729430992:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("levelChanged"), 729430992);
				}
				
				
				case 427267567:
				{
					return this.context;
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Converts the single dynamic argument to int before calling levelChanged.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, global::haxe.root.Array dynargs) {
			switch (hash) {
				case 729430992:
				{
					this.levelChanged(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			{
				baseArr.push("context");
			}
			
			base.__hx_getFields(baseArr);
		}
		
	}
}
